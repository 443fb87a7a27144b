/*
 * Tests for saving and loading game state through PlayerPrefs and the fog texture file. Each test
 * drives the game with scripted Run commands ("frames", "goto", "click", "show"), sets values
 * directly on the player, skills and controllers, calls SaveAll, then calls Start to load a new
 * game and compares the values. Other tests check autosave timing, exit to menu, replay, mission
 * counting, map tiles and stars, encounters, and mission object respawn. The Missions, Skills and
 * Star helpers are evaluated on every access, so after a Start they read whatever instances then
 * exist.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SavingTests : GameTest
{
	static MissionController Missions => GameController.Instance.missionController;
	static SkillController Skills => SkillController.Instance;
	/// <summary>
	/// Looks the star up by name each call, so Star(1) finds FlyingStar1 even after a restart.
	/// </summary>
	static MapaPoint Star(int i) => Find("FlyingStar" + i).GetComponent<MapaPoint>();

	[Fact]
	public void AutosaveFillsTheBarAndTheMenuButtonSavesTheGold()
	{
		StartPlaying();
		// With the key gone first, HasKey below can only be true if autosave wrote it during these
		// 55 frames.
		PlayerPrefs.DeleteKey("PPX");
		// A period of 1 makes a save fire inside the next 55 frames, and the saving bar is visible
		// when it is checked.
		Game.saver.saveEvery = 1;
		Assert.StartsWith("SavingBar active", Run("frames 55", "show SavingBar"));
		Assert.True(PlayerPrefs.HasKey("PPX"));
		// Restoring the long period means no save falls in the next 60 frames, so the bar has gone
		// inactive by then.
		Game.saver.saveEvery = 180;
		Assert.StartsWith("SavingBar inactive", Run("frames 60", "show SavingBar"));

		// The gold earned by looting is what exit to menu saves; the menu scene then replaces the game.
		string gold = Run("goto Bush", "click ButtonLoot", "frames 100", "show TextGold");
		// At zero health the game loses within the two frames that follow, and the menu button is
		// pressed from that state; the asserts then see no ScreenLose, the "menu" scene active and
		// the time scale back at 1.
		Player.healthCurrent = 0;
		Run("frames 2", "click ButtonMenu", "frames 1");
		// The gold text taken before leaving must match the money that exit to menu stored, which
		// the next line pins at 5.
		Assert.Contains("TextGold: " + PlayerPrefs.GetInt("money"), gold);
		Assert.Equal(5, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("ADS_EXITTOMENU"));
		Assert.Null(Find("ScreenLose"));
		Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SaveAllThenLoadAllGivesBackEveryValue()
	{
		StartPlaying();
		Game.LootTheItem(ItemType.Stone, 3);
		Game.LootTheItem(ItemType.Wood, 3);
		foreach (var t in new[] { ItemType.Knife, ItemType.YBody, ItemType.YHat })
			Game.LootTheItem(t, 1);
		// Worn out of slot order; the hot bar then takes the next two looted types, not Meat.
		Game.Wear(ItemType.YBody);
		Game.Wear(ItemType.YHat);
		foreach (var t in new[] { ItemType.Coconut, ItemType.Banana, ItemType.Meat })
			Game.LootTheItem(t, 1);
		// Visiting FlyingStar1 marks that star full; star 0 is never visited and must load back
		// empty.
		Run("goto FlyingStar1");
		Game.clothController.weared[Slot.body].Durability = 10;
		Game.clothController.weared[Slot.head].Durability = 20;
		// A local function rather than a variable, so after Start it reads the knife from the
		// reloaded weapons array.
		Weapon Knife() => Game.weaponController.weapons[Game.weaponController.GetNumber(ItemType.Knife)];
		Knife().durability = 42;
		Knife().isEnchanted = true;
		// With the Health key asserted as 50 below, half the max is stored as the int 50.
		Player.healthCurrent = Player.healthMax / 2;
		Player.fulnessCurrent = 44;
		Player.warmcurrent = 33;
		Player.warm2Current = 5;
		Player.maxEnergyCurrent = 80;
		Player.playerXP = 150;
		Player.playerLVL = 2;
		Player.scores = 123;
		Skills.skills[2].level = 3;
		Skills.skills[2].steps = 4;
		Skills.availibleSkills = 5;
		Skills.starveCounter = 0.2f;
		// Hot bar key order and backpack counts per type are snapshotted before saving; both must
		// come back equal after the restart.
		var hotBar = InventoryHotPanel.Instance.itemsDictionary.Keys.ToList();
		var items = InventoryBackpack.Instance.itemsDictionary.ToDictionary(p => p.Key, p => p.Value.count);
		Game.saver.SaveAll();
		Assert.Equal(50, PlayerPrefs.GetInt("Health"));
		Assert.Equal("YBody", PlayerPrefs.GetString("body"));
		// ClothDurability0 holds 20, the value set on the head slot, not the body's 10.
		Assert.Equal(20f, PlayerPrefs.GetFloat("ClothDurability0"));

		// Start loads a new game from the keys SaveAll just wrote.
		Start();
		Assert.Equal(items, InventoryBackpack.Instance.itemsDictionary.ToDictionary(p => p.Key, p => p.Value.count));
		Assert.Equal(hotBar, InventoryHotPanel.Instance.itemsDictionary.Keys);
		Assert.Equal(10f, Game.clothController.weared[Slot.body].Durability);
		Assert.Equal(20f, Game.clothController.weared[Slot.head].Durability);
		Assert.Equal((42f, true), (Knife().durability, Knife().isEnchanted));
		// Each drained stat may come back up to 0.1 below the saved value but never above it.
		Assert.InRange(Player.healthCurrent, Player.healthMax / 2 - 0.1f, Player.healthMax / 2);
		Assert.InRange(Player.fulnessCurrent, 43.9f, 44);
		Assert.InRange(Player.warmcurrent, 32.9f, 33);
		Assert.InRange(Player.warm2Current, 4.9f, 5);
		Assert.InRange(Player.maxEnergyCurrent, 79.9f, 80);
		Assert.Equal((150, 2, 123), (Player.playerXP, Player.playerLVL, Player.scores));
		Assert.Equal((3, 4, 5), (Skills.skills[2].level, Skills.skills[2].steps, Skills.availibleSkills));
		// The starve counter may rise by up to 0.01 between loading and this check.
		Assert.InRange(Skills.starveCounter, 0.2f, 0.21f);
		// Wood 3 of 5 and stone 3 of 3: one submission done, the mission not.
		Assert.Equal((3, 3, 1, false), (Missions.missions[0].subMissions[0].doneChecks, Missions.missions[0].subMissions[1].doneChecks,
			Missions.missions[0].doneSubmissions, Missions.missions[0].done));
		Assert.Equal(MapPointHolder.MapPointType.BigStar_Full, Star(1).type);
		Assert.Equal(MapPointHolder.MapPointType.BigStar_Empty, Star(0).type);
	}

	[Fact]
	public void ReplayKeepsScoreXpLevelAndSkillsAndShowsTheAdOnce()
	{
		StartPlaying();
		Player.scores = 500;
		Player.playerXP = 150;
		Player.playerLVL = 2;
		Skills.skills[1].level = 2;
		Skills.healthCounter = 0.2f;
		Game.LootTheItem(ItemType.Stone, 3);
		Run("goto FlyingStar0");
		// The save comes before death so the replay has saved score, XP, level and skills to keep.
		Game.saver.SaveAll();

		Player.healthCurrent = 0;
		// The replay button is pressed on the lose state; 40 frames later the mission window is
		// open again.
		Run("frames 2", "click ButtonReplayAds", "frames 40");
		Assert.True(Find("MissionWindow").activeSelf);
		Assert.Equal("missiontrigger1", GBNHZshow.Instance.LastPlacement);
		// Score, XP, level and skill values survive the replay, while the looted stone, the stone
		// submission count, the visited star and the fog below are reset.
		Assert.Equal((500, 150, 2), (Player.scores, Player.playerXP, Player.playerLVL));
		Assert.Equal((2, 0.2f), (Skills.skills[1].level, Skills.healthCounter));
		Assert.False(InventoryBackpack.Instance.HaveItem(ItemType.Stone));
		Assert.Equal(0, Missions.missions[0].subMissions[1].doneChecks);
		Assert.Equal(MapPointHolder.MapPointType.BigStar_Empty, Star(0).type);
		// Cleared at the star, fogged again.
		Assert.Equal(Color.black, Game.fog.mask.GetPixel(67, 67));

		Start();
		// The ad placement is recorded only in the run that replayed; a new start leaves it null.
		Assert.Null(GBNHZshow.Instance.LastPlacement);
	}

	[Fact]
	public void MissionsCountIntoTheWindowAndFreeMissionsOpenTheSmallPointWindow()
	{
		// Before the window is closed, mission 0's first line reads wood 0 of 5.
		Assert.Contains("MissionProgress0: Collect wood 0/5", Run("show MissionWindow"));
		StartPlaying();
		// Five wood and three stone complete both submissions of mission 0, which adds 30 XP and
		// 10 score and moves the window to the next mission.
		Game.LootTheItem(ItemType.Wood, 5);
		Game.LootTheItem(ItemType.Stone, 3);
		Assert.Contains("MissionWinText: Castaway", Run("show MissionWinWindow"));
		Assert.Equal((30, 10), (Player.playerXP, Player.scores));
		var window = Run("show MissionWindow");
		Assert.Contains("MissionTitle: First tools", window);
		Assert.Contains("MissionProgress0: Craft a knife 0/1", window);

		// Three stars finish the free mission "Star hunter": 100 XP and 50 money, paused.
		Run("goto FlyingStar0", "goto FlyingStar1", "goto FlyingStar2", "frames 1");
		var small = Run("show SmallPointWindow");
		Assert.Contains("SmallPointXp: 100", small);
		Assert.Contains("SmallPointMoney: 50", small);
		// 30 + 100 = 130 XP and 10 + 50 = 60 score, with the game paused while the small window is
		// open.
		Assert.Equal((130, 60, 0f), (Player.playerXP, Player.scores, Time.timeScale));
		Run("click ButtonCloseSmallPoint");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SubmissionIsDoneOnlyAtExactlyItsNeedChecks()
	{
		// Wood is set to 6, above its need of 5, and stone to 3, exactly its need; only the stone
		// submission counts as done, giving 1 done and the mission not done.
		PlayerPrefs.SetInt("Mission0_sm0", 6);
		PlayerPrefs.SetInt("Mission0_sm1", 3);
		PlayerPrefs.SetInt("FreeMission2_sm0", 1);
		Start();
		Assert.Equal((1, false), (Missions.missions[0].doneSubmissions, Missions.missions[0].done));
		Assert.True(Missions.freeMissions[2].done);
		// Loaded items are no new events; new ones stop at needChecks.
		Assert.Equal(0, Player.playerXP);
		Game.LootTheItem(ItemType.Stone, 2);
		Game.LootTheItem(ItemType.Wood, 2);
		// The new loot leaves wood at 6 and stone at 3, so counts neither grow past need nor reach
		// need by being raised.
		Assert.Equal((6, 3, false), (Missions.missions[0].subMissions[0].doneChecks, Missions.missions[0].subMissions[1].doneChecks, Missions.missions[0].done));
	}

	[Fact]
	public void MapClearsTilesAndFogWhereThePlayerWalksAndCollectsStars()
	{
		StartPlaying();
		Run("click ButtonMap");
		// The marker's starting position on the map.
		Assert.Equal(new Vector3(-88, 43.5f, 0), Find("MapMarker").transform.localPosition);
		Run("frames 100");
		// The query is deferred, so it is re-evaluated at each later assert and sees the tiles as
		// they are then.
		var tiles = Enumerable.Range(0, 16).Where(i => !Find("MapTile" + i).GetComponent<Image>().enabled);
		Assert.Equal(new[] { 5, 6, 9, 10 }, tiles);
		// The fog flag for tile 6 is written to PlayerPrefs while the game runs, not only by
		// SaveAll.
		Assert.Equal(1, PlayerPrefs.GetInt("MapaFog6"));

		Run("goto FlyingStar2", "frames 100");
		Assert.Contains(1, tiles);
		// After FlyingStar2 the marker has moved 20 × -0.54473686 on x and -50 × 0.54210526 on y
		// from its start.
		Assert.Equal(new Vector3(20 * -0.54473686f - 88, -50 * 0.54210526f + 43.5f, 0), Find("MapMarker").transform.localPosition);
		// The fog is clear near the star while the corner pixel (0, 0) stays black.
		Assert.Equal(0f, Game.fog.mask.GetPixel(66, 57).a);
		Assert.Equal(Color.black, Game.fog.mask.GetPixel(0, 0));
		Assert.Equal(MapPointHolder.MapPointType.BigStar_Full, Star(2).type);
		Assert.False(Find("FlyingStar2").transform.Find("star").gameObject.activeSelf);

		Game.saver.SaveAll();
		Start();
		Run("click ButtonMap", "frames 1");
		// Tile 1, uncovered on the way to the star, is still uncovered after the reload, together
		// with the first four.
		Assert.Equal(new[] { 1, 5, 6, 9, 10 }, tiles);
		Assert.Equal(0f, Game.fog.mask.GetPixel(66, 57).a);
		Assert.False(Find("FlyingStar2").transform.Find("star").gameObject.activeSelf);
	}

	[Fact]
	public void StarCountsTakeBigStarsOnly()
	{
		StartPlaying();
		Run("goto FlyingStar0");
		Game.saver.SaveAll();
		// StarPoints is 3 while a fourth entry, StarPoint3, is saved with the SmallStar type, so
		// only big stars are counted.
		Assert.Equal(3, PlayerPrefs.GetInt("StarPoints"));
		Assert.Equal((int)MapPointHolder.MapPointType.SmallStar, PlayerPrefs.GetInt("StarPoint3"));

		// One of three big stars collected: one on, two off, the last two slots hidden.
		Run("click ButtonMap");
		// Reads the active flags of the five slots name0 to name4.
		bool[] Shown(string name) => Enumerable.Range(0, 5).Select(i => Find(name + i).activeSelf).ToArray();
		Assert.Equal(new[] { true, false, false, false, false }, Shown("StarOn"));
		Assert.Equal(new[] { false, true, true, false, false }, Shown("StarOff"));
	}

	[Fact]
	public void FogMaskRoundTripsThroughItsPngFile()
	{
		StartPlaying();
		Run("goto FlyingStar0", "goto MissionTrigger1");
		var mask = Game.fog.mask.GetPixels();
		// At least one clear pixel makes the comparison after reload meaningful, since the mask is
		// not all fog.
		Assert.Contains(Color.clear, mask);
		Game.saver.SaveAll();
		Start();
		Assert.Equal(mask, Game.fog.mask.GetPixels());

		// No file: a new mask, all fog.
		Game.DeleteFileAt("fogOfWar");
		// Once the file is deleted, loading returns null, and LoadMask(null) must build a full fog
		// mask.
		Assert.Null(Game.LoadTextureFromFile("fogOfWar"));
		Game.fog.LoadMask(null);
		Assert.All(Game.fog.mask.GetPixels(), c => Assert.Equal(Color.black, c));
	}

	[Fact]
	public void EncountersWinTheLevelAndTheBossComesOnce()
	{
		StartPlaying();
		var check = MissionCheck.Instance;
		// The second line of the Run output is the result of "show"; the claim button appears at
		// the trigger.
		Assert.StartsWith("ButtonClaim active", Run("goto MissionTrigger0", "show ButtonClaim").Split('\n')[1]);
		Run("click ButtonClaim");
		// One claim increments the encounter counter and writes the Encounter and Missions0 keys.
		Assert.Equal((1, 1, 1), (check.encounters, PlayerPrefs.GetInt("Encounter"), PlayerPrefs.GetInt("Missions0")));
		Assert.True(Find("ClaimedStar").activeSelf);
		Assert.False(Find("ButtonClaim").activeSelf);

		// Claiming all three triggers and reaching PartOfMap0 wins the level: 5000 score, level 2,
		// paused.
		Run("goto MissionTrigger1", "click ButtonClaim", "goto MissionTrigger2", "click ButtonClaim", "goto PartOfMap0");
		Assert.True(Find("ScreenWin").activeSelf);
		Assert.Equal((5000, 2, 0f), (Player.scores, check.GameLvl, Time.timeScale));
		Run("click ButtonNextLevel");
		// The next level button saves GameLVL 2 and resumes the game.
		Assert.Equal((2, 1f), (PlayerPrefs.GetInt("GameLVL"), Time.timeScale));

		// Away from the boss location the button only changes the mission text and shows the
		// warning; no boss spawns.
		Run("click ButtonBoss");
		Assert.Equal("Find the treasure", check.missionText.text);
		Assert.True(Find("BossWarning").activeSelf);
		Assert.Null(Find("Boss(Clone)"));
		Run("goto BossLocation", "click ButtonBoss", "click ButtonBoss");
		// Two clicks at the location leave exactly one boss clone.
		Assert.Single(EngineHost.AllObjects, g => g.name == "Boss(Clone)");
		Assert.False(Find("TreasureLock").activeSelf);
		Run("goto Treasure");
		// The treasure raises the score from 5000 to 10000 and the level to 3.
		Assert.Equal((10000, 3), (Player.scores, check.GameLvl));

		// A new start does not win again.
		Start();
		Assert.False(Find("ScreenWin").activeSelf);
		Assert.True(Find("MissionTrigger0").transform.Find("ClaimedStar").gameObject.activeSelf);
	}

	[Fact]
	public void RespawnPutsEachMissionObjectAtAPointOfItsOwnGroup()
	{
		var check = MissionCheck.Instance;
		// Each spawn object index g may only land on the spawn points listed in groups[g]; objects
		// 0 and 2 have two choices, objects 1 and 3 one.
		var groups = new[] { new[] { 0, 1 }, new[] { 2 }, new[] { 3, 4 }, new[] { 5 } };
		var used = new HashSet<Vector3>();
		for (int run = 0; run < 20; run++)
		{
			check.RespawnMissionObj();
			for (int g = 0; g < groups.Length; g++)
			{
				var at = check.spawnobjects[g].transform.position;
				Assert.Contains(at, groups[g].Select(p => check.spawnPoints[p].transform.position));
				used.Add(at);
			}
		}
		// Over 20 random rounds, all six points have each been used at least once.
		Assert.Equal(6, used.Count);
	}
}
