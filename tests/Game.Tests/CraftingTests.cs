/*
 * Drives the running game through GameTest's commands and the game's singletons to check crafting,
 * placing builds, skills and bonus loot. Each test calls StartPlaying and gives items with
 * LootTheItem (third argument true). It then either clicks UI objects by name and advances frames,
 * or calls the controllers directly. It asserts on backpack counts, row colours, quest checks and
 * placed builds. The helpers read singletons directly, so a value set by hand in a test (maxSize,
 * playerLVL, the mission number) stays in force for that test's later assertions until the test
 * sets it back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftingTests : GameTest
{
	static RecipeDetails Details => RecipeDetails.Instance;
	static SkillController Skill => SkillController.Instance;
	static int Count(ItemType type) => InventoryBackpack.Instance.GetItemCount(type);
	static void Give(ItemType type, int count) => Game.LootTheItem(type, count, true);
	/// <summary>
	/// Matches the start of the row's label, so "Knife" finds "Knife LVL 0"; the " LVL" suffix
	/// keeps a short name from matching a longer one that begins with it. No match gives null, and
	/// the caller's .image then throws.
	/// </summary>
	static RecipeItem Row(string name) => RecipesWindow.Instance.recipeItems.Find(r => r.text.text.StartsWith(name + " LVL"));
	/// <summary>
	/// Indexes the mission list by position and takes its first sub-mission for the quest; a
	/// mission without that quest throws rather than returning 0.
	/// </summary>
	static int Checks(int mission, Quest quest) => Game.missionController.missions[mission].subMissions.Find(s => s.quest == quest).doneChecks;
	/// <summary>
	/// The tests read this object's position as the build preview's position, and its Creator
	/// component's obj as the preview object itself.
	/// </summary>
	static Transform Preview => Find("Creator").transform;
	/// <summary>
	/// Tolerance is 0.001 in straight-line distance; the failure message prints both vectors with
	/// two decimals.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " != " + actual);
	/// <summary>
	/// Takes the last build of the type in BuildSaver's list, so after placing two of a kind it
	/// returns the newer one.
	/// </summary>
	static Transform Placed(ItemType type) => BuildSaver.Instance.builds.Last(b => b.type == type).transform;

	[Fact]
	public void TheCraftWindowListsRecipesAndCraftsAKnife()
	{
		StartPlaying();
		// Looting Supplies stocks the backpack; the later "Count: 20/2" row shows it gave 20
		// stone.
		Run("goto Supplies", "click ButtonLoot", "frames 100");
		string shown = Run("click ButtonCraft", "show RecipeGrid");
		Assert.Contains("Knife LVL 0", shown);
		Assert.Contains("Obsidian Axe LVL 5", shown);
		// White marks a row that can be crafted now and gray one that cannot; Hammer is gray here
		// because it needs level 2 (see CheckCanCraftSaysWhyACraftIsBlocked).
		Assert.Equal(Color.white, Row("Knife").image.color);
		Assert.Equal(Color.gray, Row("Hammer").image.color);

		// The list opened last comes back with the window.
		Run("click ButtonArmor", "click ButtonCloseCraft", "click ButtonCraft");
		Assert.Equal(RecipeList.Armor, Player.recList);
		Assert.Contains("Grass Hat LVL 1", Run("show RecipeGrid"));

		// A row's object name is its label followed by "RecipeRow(Clone)". Picking Axe and
		// switching lists away and back leaves Axe as the selected recipe.
		Run("click ButtonTools", "click Axe LVL 0RecipeRow(Clone)", "click ButtonArmor", "click ButtonTools");
		Assert.Equal(ItemType.Axe, Details.recipe.result);
		shown = Run("click Knife LVL 0RecipeRow(Clone)", "show RecipeDetails");
		Assert.Contains("RecipeName: Knife", shown);
		// Carriage returns are stripped so the check holds whatever newline the writer emits; 20/2
		// is stone held over stone needed.
		Assert.Contains("Name: Stone\n  Count: 20/2", shown.Replace("\r", ""));
		Assert.Equal(Color.green, Find("Ingredient0").GetComponent<Image>().color);

		int scores = Player.scores;
		// The knife is not ready after 50 frames but is after 130. Stone goes from 20 to 18,
		// matching the 2 shown as needed.
		Run("click ButtonCraftItem", "frames 50");
		Assert.Equal(0, Count(ItemType.Knife));
		Run("frames 80");
		Assert.Equal(1, Count(ItemType.Knife));
		Assert.Equal(18, Count(ItemType.Stone));
		Assert.Equal(19, Count(ItemType.Wood));
		Assert.Equal(2, Skill.GetSkill(Skills.Crafting).steps);
		Assert.Equal(scores + 5, Player.scores);
		Assert.Equal(1, Checks(1, Quest.CraftKnife));
	}

	[Fact]
	public void BuildItemsArePlacedOnTheGroundAndOnFloorsAndComeBack()
	{
		StartPlaying();
		Give(ItemType.BFloor, 1);
		Give(ItemType.BWall, 1);
		Give(ItemType.BRoof, 1);
		// Mission 4 is made current so its build quests count the placements below.
		Game.missionController.currentMissionNumber = 4;
		// Two steps of the horizontal slider turn it by 90°, one of the vertical lowers it by 0.4.
		Run("click ButtonInventory", "click Inventory_BFloor", "slide SliderHorizontal 2", "slide SliderVertical 1", "frames 2");
		Assert.True(Find("ButtonCreate").activeSelf);
		// Without the vertical step the preview rests at y 2.7 (as in
		// ThePreviewSnapsToTheGridAndBoatsNeedTheSea); one step of 0.4 brings it to 2.3.
		Near(new Vector3(0, 2.3f, 3), Preview.position);
		Run("click ButtonCreate", "frames 1");
		var floor = Placed(ItemType.BFloor);
		Near(new Vector3(0, 2.3f, 3), floor.position);
		Assert.Equal(90f, floor.eulerAngles.y, 3);
		Assert.Equal(0, Count(ItemType.BFloor));
		// The floor counts for CraftFoundation only; CraftRoof stays at 0 until the roof is
		// placed.
		Assert.Equal((1, 0), (Checks(4, Quest.CraftFoundation), Checks(4, Quest.CraftRoof)));

		// A wall shows no confirm button until its preview touches a spot of the floor.
		var player = Find("FPSController").transform;
		// At x 5 the wall preview is too far from the floor at x 0; at x 1 it reaches it and lands
		// half a unit right of and above the floor.
		player.position = new Vector3(5, 2, 0);
		Run("click ButtonInventory", "click Inventory_BWall", "frames 2");
		Assert.False(Find("ButtonCreate").activeSelf);
		player.position = new Vector3(1, 2, 0);
		Run("frames 2", "click ButtonCreate", "frames 1");
		Near(floor.position + new Vector3(0.5f, 0.5f, 0), Placed(ItemType.BWall).position);
		Assert.Equal(1, Checks(4, Quest.CraftWall));

		player.position = new Vector3(0, 2, 0);
		Run("click ButtonInventory", "click Inventory_BRoof", "frames 2", "click ButtonCreate", "frames 1");
		// The roof sits exactly one unit above the floor.
		Near(floor.position + Vector3.up, Placed(ItemType.BRoof).position);
		Assert.Equal(1, Checks(4, Quest.CraftRoof));

		// The campfire's fire is hidden while it is a preview, shown once placed and when loaded.
		GameObject Fire(Transform t) => t.GetComponentInChildren<SetOff>().setObject;
		Give(ItemType.Campfire, 1);
		player.position = new Vector3(0, 2, -10);
		Run("click ButtonInventory", "click Inventory_Campfire", "frames 2");
		Assert.False(Fire(Preview.GetComponent<Creator>().obj.transform).activeSelf);
		Run("click ButtonCreate", "frames 1");
		Assert.True(Fire(Placed(ItemType.Campfire)).activeSelf);

		// Restarts the game from this test's save folder. The builds come back in the order they
		// were placed, with the roof in the same place and the campfire lit.
		Start();
		Assert.Equal(new[] { ItemType.BFloor, ItemType.BWall, ItemType.BRoof, ItemType.Campfire }, BuildSaver.Instance.builds.Select(b => b.type));
		Near(floor.position + Vector3.up, Placed(ItemType.BRoof).position);
		Assert.True(Fire(Placed(ItemType.Campfire)).activeSelf);
	}

	[Fact]
	public void CheckCanCraftSaysWhyACraftIsBlocked()
	{
		StartPlaying();
		Run("click ButtonCraft");
		CraftingRecipe Recipe(ItemType t) => ItemsSetup.Instance.GetRecipe(t);
		string Button() => Details.CraftButtonText.text;

		// The level message leaves AttText off; the full-backpack message below turns it on.
		Details.Set(Recipe(ItemType.Hammer));
		Assert.False(Details.CheckCanCraft());
		Assert.Equal("Level 2 is required", Button());
		Assert.False(Details.AttText.enabled);

		Details.Set(Recipe(ItemType.Knife));
		// With neither ingredient held the earn button stays hidden. Once the stone suffices, only
		// wood is missing, so the earn text names Wood with a needed count of 1.
		Assert.False(Find("EarnButton").activeSelf);
		Give(ItemType.Stone, 2);
		Details.Set(Recipe(ItemType.Knife));
		Assert.False(Details.CheckCanCraft());
		Assert.Equal("Craft", Button());
		Assert.Equal("Earn Wood", Find("EarnText").GetComponent<Text>().text);
		Assert.Equal(1, Game.neededItemCount);
		Give(ItemType.Wood, 1);
		Assert.True(Details.CheckCanCraft());

		// A full backpack blocks a result it does not hold yet.
		var backpack = InventoryBackpack.Instance;
		// Stone and wood fill the 2 slots, so the knife, not yet held, has no room. With 3 slots
		// and a knife already held, crafting is allowed again.
		backpack.maxSize = 2;
		Assert.False(Details.CheckCanCraft());
		Assert.Equal("Inventory    is full", Button());
		Assert.True(Details.AttText.enabled);
		backpack.maxSize = 3;
		Give(ItemType.Knife, 1);
		Assert.True(Details.CheckCanCraft());
		// Restored so the gives below are not refused.
		backpack.maxSize = 24;

		// A tool counts when held or placed near the player.
		Give(ItemType.Fiber, 3);
		Give(ItemType.Wood, 1);
		Details.Set(Recipe(ItemType.FishingPole));
		// The fishing pole shows a third ingredient row, the knife as tool; after the knife is
		// consumed the craft is blocked, yet the button still reads Craft.
		Assert.True(Find("Ingredient2").activeSelf);
		Assert.True(Details.CheckCanCraft());
		Game.ConsumeItem(ItemType.Knife);
		Assert.False(Details.CheckCanCraft());
		Assert.Equal("Craft", Button());
		Player.playerLVL = 3;
		Give(ItemType.Iron, 3);
		Details.Set(Recipe(ItemType.MetalAxe));
		Assert.False(Details.CheckCanCraft());
		// The metal axe is craftable at level 3 only once a BTableW is placed 4 units away and
		// UpdateCount has been called.
		PlaceNear(ItemType.BTableW, 4);
		Details.UpdateCount();
		Assert.True(Details.CheckCanCraft());

		// Food needs a campfire in reach, whatever else is there.
		Give(ItemType.Meat, 1);
		Give(ItemType.Campfire, 1);
		Details.Set(Recipe(ItemType.FriedMeat));
		// The campfire in the backpack does not satisfy the recipe; a placed one 4 units away does
		// after one frame.
		Assert.False(Details.CheckCanCraft());
		Assert.Equal("Campfire is required", Button());
		PlaceNear(ItemType.Campfire, 4);
		Run("frames 1");
		Assert.True(Details.CheckCanCraft());
	}

	/// <summary>
	/// Places a bare object named after the type, distance units along x from the player, and
	/// registers it with BuildSaver; it has no mesh or collider.
	/// </summary>
	static void PlaceNear(ItemType type, float distance)
	{
		var go = new GameObject(type.ToString());
		go.transform.position = Find("FPSController").transform.position + new Vector3(distance, 0, 0);
		BuildSaver.Instance.AddBuild(type, go.transform);
	}

	[Fact]
	public void ToolsCountHeldOrPlacedAndTheSewingSetWears()
	{
		StartPlaying();
		Run("click ButtonCraft");
		Give(ItemType.Wood, 4);
		Give(ItemType.Fiber, 5);
		Assert.Equal(Color.gray, Row("Fishing Pole").image.color);
		Give(ItemType.Knife, 1);
		Assert.Equal(Color.white, Row("Fishing Pole").image.color);
		Player.playerLVL = 0;
		// Recolours the rows by hand after the level change; at level 0 the fishing pole is gray
		// even with the knife held.
		RecipesWindow.Instance.UpdateAvailability();
		Assert.Equal(Color.gray, Row("Fishing Pole").image.color);
		Player.playerLVL = 1;

		// A campfire in the backpack is no tool; a placed one is, while the player is near it.
		Run("click ButtonMaterials");
		Give(ItemType.Campfire, 1);
		Assert.Equal(Color.gray, Row("Charcoal").image.color);
		PlaceNear(ItemType.Campfire, 4);
		RecipesWindow.Instance.UpdateAvailability();
		Assert.Equal(Color.white, Row("Charcoal").image.color);
		// Moving 2 units further away puts the campfire 6 units off, out of reach, where 4 was in
		// reach.
		Find("FPSController").transform.position += new Vector3(-2, 0, 0);
		RecipesWindow.Instance.UpdateAvailability();
		Assert.Equal(Color.gray, Row("Charcoal").image.color);

		// Crafting with a sewing set wears it; at 0 one is used up and the next starts whole.
		Give(ItemType.SewingSet, 1);
		var sewing = WeaponController.Instance.GetWeapon(WeaponController.Instance.GetNumber(ItemType.SewingSet));
		// One Grass Hat (item YHat) takes 190 frames and wears the set from 100 to 95, so a craft
		// costs 5. With 3 left the set is used up and the remaining set reads 100 again.
		Run("click ButtonArmor", "click Grass Hat LVL 1RecipeRow(Clone)", "click ButtonCraftItem", "frames 190");
		Assert.Equal(1, Count(ItemType.YHat));
		Assert.Equal(95f, sewing.durability, 3);
		Assert.Equal(2, Skill.GetSkill(Skills.Clothier).steps);
		sewing.durability = 3;
		Run("click ButtonCraftItem", "frames 190");
		Assert.Equal(2, Count(ItemType.YHat));
		Assert.Equal(0, Count(ItemType.SewingSet));
		Assert.Equal(100f, sewing.durability);
	}

	[Fact]
	public void ThePreviewSnapsToTheGridAndBoatsNeedTheSea()
	{
		StartPlaying();
		Give(ItemType.BFloor, 1);
		Give(ItemType.Boat, 1);
		var player = Find("FPSController").transform;
		// Both previews fit the player's x, and z plus 3, rounded to whole units: 0.4 gives 0 and
		// 3.3 gives 3; 0.6 gives 1 and 4.6 gives 5.
		player.position = new Vector3(0.4f, 2, 0.3f);
		Run("click ButtonInventory", "click Inventory_BFloor", "frames 1");
		// The ground is at 1; the preview rests 1.2 and half its mesh above it.
		Near(new Vector3(0, 2.7f, 3), Preview.position);
		player.position = new Vector3(0.6f, 2, 1.6f);
		Run("frames 1");
		Near(new Vector3(1, 2.7f, 5), Preview.position);

		var preview = Game.creator.obj;
		// Cancelling removes the preview, returns the floor to the backpack, hides the cancel
		// button and leaves no BoxCollider on Creator.
		Run("click ButtonCreateCancel", "frames 1");
		Assert.True(preview == null);
		Assert.Equal(1, Count(ItemType.BFloor));
		Assert.False(Find("ButtonCreateCancel").activeSelf);
		Assert.Empty(Preview.GetComponents<BoxCollider>());

		// On land by the start the boat is not placed, so the count stays 1.
		Run("click ButtonInventory", "click Inventory_Boat", "frames 2", "click ButtonCreate", "frames 1");
		Assert.Equal(1, Count(ItemType.Boat));
		// Passing through the bush's trigger leaves the boat blocked on land.
		player.position = new Vector3(4, 2, 4);
		Run("frames 2");
		player.position = new Vector3(0.4f, 2, 0.3f);
		Run("frames 2", "click ButtonCreate", "frames 1");
		Assert.Equal(1, Count(ItemType.Boat));
		// At x 110, with mission 5 current, the boat is placed at y 0 and the boat quest counts.
		player.position = new Vector3(110, 2, 0);
		Game.missionController.currentMissionNumber = 5;
		Run("frames 2", "click ButtonCreate", "frames 1");
		Assert.Equal(0, Count(ItemType.Boat));
		Near(new Vector3(110, 0, 3), Placed(ItemType.Boat).position);
		Assert.Equal(1, Checks(5, Quest.CraftBoat));
		Assert.Empty(Preview.GetComponents<BoxCollider>());
	}

	[Fact]
	public void TheSkillWindowShowsEachSkillAndSpendsAFreePoint()
	{
		StartPlaying();
		// Exactly the XP for one level gives one free skill point.
		Player.PlayerXPAdd(Player.playerXPtogetLVL);
		Run("click ButtonSkills");
		Assert.Equal(13, EngineHost.AllObjects.Count(g => g.name == "SkillRow(Clone)" && g.activeInHierarchy));
		Assert.Contains("FreeSkills: Skill points: 1", Run("show SkillWindow"));
		// The second click finds no point left, so Crafting ends at level 1 with 0 steps and no
		// points remain.
		Run("click SkillRow(Clone)#3", "click SkillRow(Clone)#3");
		var crafting = Skill.GetSkill(Skills.Crafting);
		Assert.Equal((1, 0), (crafting.level, crafting.steps));
		Assert.Equal(0, Skill.availibleSkills);
		Assert.Contains("Level: 1\n  Text: 0/15", Run("show SkillWindow").Replace("\r", ""));

		// Each of these calls lifts its maximum from 100 to 110; the window shows the health stat
		// as 100/110 after reopening.
		Skill.AddHealth(0.3f);
		Skill.AddEnergy(1);
		Skill.AddStarve(0.25f);
		Assert.Equal((110f, 110f, 110f), (Player.healthMax, Player.energyMax, Player.fulnessMax));
		Assert.Equal(5, Skill.GetSkill(Skills.Health).steps);
		Assert.Contains("HealthStat: 100/110", Run("click ButtonCloseSkills", "click ButtonSkills", "show SkillWindow"));
	}

	[Fact]
	public void StepsLevelUpOnceACallWithCarryOverUpToTen()
	{
		StartPlaying();
		var cooking = Skill.GetSkill(Skills.Cooking);
		cooking.level = 2;
		cooking.steps = 20;
		// 20 + 10 = 30 steps at level 2 give level 3 with 5 left, so that level cost 25. Adding
		// 100 gives 105, one level up only, leaving 65. At level 10 steps only pile up: 65 + 300 =
		// 365.
		Skill.AddStep(Skills.Cooking, 10);
		Assert.Equal((3, 5), (cooking.level, cooking.steps));
		Skill.AddStep(Skills.Cooking, 100);
		Assert.Equal((4, 65), (cooking.level, cooking.steps));
		cooking.level = 10;
		Skill.AddStep(Skills.Cooking, 300);
		Assert.Equal((10, 365), (cooking.level, cooking.steps));
	}

	[Fact]
	public void BonusLootIsMergedPerItemAndGrowsWithTheSkill()
	{
		StartPlaying();
		var loot = new List<Loot> { new Loot { item = ItemType.Wood, minCount = 3, maxCount = 3 }, new Loot { item = ItemType.Stone, minCount = 2, maxCount = 2 } };
		// At skill level 0 no bonus is ever rolled.
		for (int i = 0; i < 20; i++)
			Assert.Empty(Skill.ReturnLoot(loot, Skills.Lumbering));

		Skill.GetSkill(Skills.Lumbering).level = 7;
		int most = 0;
		for (int i = 0; i < 100; i++)
		{
			var bonus = Skill.ReturnLoot(loot, Skills.Lumbering);
			// At level 7 each bonus lists an item at most once, with a fixed count, and totals no
			// more than 7. Over 100 rolls some total exceeds 2, and the input loot is left as it
			// was.
			Assert.Equal(bonus.Count, bonus.Select(l => l.item).Distinct().Count());
			Assert.All(bonus, l => Assert.Equal(l.minCount, l.maxCount));
			int total = bonus.Sum(l => l.minCount);
			Assert.InRange(total, 0, 7);
			most = Mathf.Max(most, total);
		}
		Assert.True(most > 2);
		Assert.Equal((3, 2), (loot[0].minCount, loot[1].maxCount));
	}
}
