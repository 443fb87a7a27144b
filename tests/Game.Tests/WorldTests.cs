/*
 * World tests for vehicles, island zones, button triggers, the ladder, the portal and regrowing
 * resources, the tutorial and helper scripts, the market, the sound manager, loot generation, shop
 * balance, analytics logging, and the sdk scene's fog painting. The helpers find objects by name,
 * compare positions to within 0.01, and fetch the single instance of a component type; each test
 * drives the game through Run and asserts on object state.
 */
using System.Collections.Generic;
using System.Linq;
using Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
	static Transform PlayerT => Find("FPSController").transform;
	static Vector3 At(string name) => Find(name).transform.position;
	/// <summary>
	/// Fails with both positions in the message if they are 0.01 or more apart.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " " + actual);
	static T One<T>() where T : Object => Object.FindObjectOfType<T>();

	[Fact]
	public void TheBoatCarAndHelicopterMove()
	{
		StartPlaying();
		Run("goto Boat");
		Assert.True(Find("ButtonBoard").activeSelf);
		Run("click ButtonBoard", "frames 1");
		Near(At("BoatSeat"), PlayerT.position);
		Assert.Contains("Only for Obsidian boat", Run("screen"));
		Assert.True(Find("BoatFlare").GetComponent<ParticleSystem>().isPlaying);
		float x = At("Boat").x;
		Run("axis Vertical 0.5", "frames 20");
		// Half throttle for 20 frames does not move the boat at all.
		Assert.Equal(x, At("Boat").x);
		Run("axis Vertical 1", "frames 50", "axis Vertical 0");
		// Full throttle for 50 frames moves it more than 2 units on x, with the player kept on the
		// seat.
		Assert.True(At("Boat").x > x + 2);
		Near(At("BoatSeat"), PlayerT.position);
		Run("click ButtonLeaveBoat");
		Near(At("BoatDeck"), PlayerT.position);
		Assert.True(Find("FPSController").GetComponent<CharacterController>().enabled);
		Assert.True(Find("ButtonBoard").activeSelf);

		var car = One<VehicleCar>();
		float z = At("Car").z;
		// Walking into the car boards it, and throttle then drives it forward on z.
		Run("goto Car", "axis Vertical 1", "frames 50", "axis Vertical 0");
		Assert.True(car.inCar);
		Assert.True(At("Car").z > z + 2);
		Near(At("CarSeat"), PlayerT.position);
		Run("click ButtonExitFromVehicle");
		Assert.False(car.inCar);

		var heli = One<helicmove>();
		var rotor = heli.transform.Find("Rotor").localRotation;
		var turret = heli.transform.Find("Turret").localRotation;
		bool reached = false;
		// Polls in steps of 10 frames, up to 1500 frames, until the helicopter is within 5 units
		// of any waypoint.
		for (int i = 0; i < 150 && !reached; i++)
		{
			Run("frames 10");
			reached = heli.WP.Any(wp => Vector3.Distance(wp.transform.position, heli.transform.position) < 5);
		}
		Assert.True(reached);
		Assert.NotEqual(rotor, heli.transform.Find("Rotor").localRotation);
		Assert.NotEqual(turret, heli.transform.Find("Turret").localRotation);
	}

	[Fact]
	public void LeavingACarOrAirplaneBlocksBoardingForFiveSeconds()
	{
		StartPlaying();
		var car = One<VehicleCar>();
		// Going straight back to the car right after leaving it does not board it again.
		Run("goto Car", "click ButtonExitFromVehicle", "goto Portal", "goto Car");
		Assert.False(car.inCar);

		// After 250 frames away, boarding works again.
		Run("goto Portal", "frames 250");
		var plane = One<VehicleAirplane>();
		Run("goto Airplane");
		Assert.True(plane.inAirplane);
		Run("axis Vertical 1", "frames 25", "axis Vertical 0");
		Assert.NotEqual(Quaternion.identity, plane.transform.rotation);
		// The player's collider comes back inside the trigger, which does not seat them again.
		Run("click ButtonExitFromVehicle", "frames 1");
		Assert.False(plane.inAirplane);
		var before = PlayerT.position;
		// After 210 frames in total away, the plane still does not take the player.
		Run("axis Vertical 1", "frames 10", "axis Vertical 0", "goto Portal", "frames 200", "goto Airplane");
		Assert.NotEqual(before, PlayerT.position);
		Assert.False(plane.inAirplane);
		// Another 50 frames, 260 in total, and boarding works again.
		Run("goto Portal", "frames 50", "goto Airplane");
		Assert.True(plane.inAirplane);

		// The propeller keeps turning about 11.5 degrees a second.
		var propeller = Find("Propeller").transform;
		double Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		var from = propeller.localRotation;
		Run("frames 50");
		var to = propeller.localRotation;
		// The normalised dot product of two quaternions is the cosine of half the angle between
		// them, so 2·acos of it in degrees is the turn over the 50 frames.
		Assert.InRange(2 * System.Math.Acos(Dot(from, to) / System.Math.Sqrt(Dot(from, from) * Dot(to, to))) * 180 / System.Math.PI, 11, 12);
	}

	[Fact]
	public void CheckZonesWarnsNearZonesOfAnotherTypeAndSwitchesTheirColliders()
	{
		StartPlaying();
		var boat = One<VehicleBoat>();
		var ice = Find("IceIsland");
		var green = Find("GreenIsland");
		// A zone is on only when both its own sphere collider and its first child's sphere
		// collider are enabled.
		bool On(GameObject zone) => zone.GetComponent<SphereCollider>().enabled && zone.transform.GetChild(0).GetComponent<SphereCollider>().enabled;
		ice.transform.position = PlayerT.position + new Vector3(231, 0, 0);
		green.transform.position = PlayerT.position + new Vector3(10, 0, 0);
		// Ice at 231 units gives no warning and stays on; green at 10 units is switched off.
		boat.CheckZones();
		Assert.DoesNotContain("Only for", Run("screen"));
		Assert.True(On(ice));
		Assert.False(On(green));

		// Moved to 229 units and with its type changed, the ice zone triggers a warning.
		ice.transform.position = PlayerT.position + new Vector3(229, 0, 0);
		ice.GetComponent<IslandZone>().type = IslandZoneType.Desert;
		boat.CheckZones();
		Assert.Contains("Only for Ice boat", Run("screen"));
		// CloseZones switches the ice zone's colliders off.
		boat.CloseZones();
		Assert.False(On(ice));
	}

	[Fact]
	public void ButtonTriggerHidesItsButtonOnlyWhenThePlayerLeavesTheLastOverlap()
	{
		StartPlaying();
		var bottom = Find("LadderBottom");
		// A second trigger box is added 2 units along x, so the player can be inside one, both or
		// neither collider.
		var second = bottom.AddComponent<BoxCollider>();
		second.isTrigger = true;
		second.size = new Vector3(2, 2, 2);
		second.center = new Vector3(2, 0, 0);
		int taps = 0;
		bottom.GetComponent<ButtonTrigger>().tapEvent.AddListener(() => taps++);
		void MoveTo(float x) { PlayerT.position = new Vector3(x, 2, -30); Run("frames 1"); }

		MoveTo(-29);
		Assert.True(Find("ButtonClimb").activeSelf);
		// Inside the added box the button stays shown.
		MoveTo(-27.4f);
		Assert.True(Find("ButtonClimb").activeSelf);
		// Outside both boxes the button hides; back in the first box, one click fires the tap
		// event once.
		MoveTo(-24);
		Assert.False(Find("ButtonClimb").activeSelf);
		MoveTo(-29);
		Run("click ButtonClimb");
		Assert.Equal(1, taps);
	}

	[Fact]
	public void LadderPortalAndResourcesComeAndGo()
	{
		StartPlaying();
		Assert.False(Find("FarTree").activeSelf);
		Run("goto IceIsland", "frames 1");
		// Visiting IceIsland activates the far tree.
		Assert.True(Find("FarTree").activeSelf);
		Assert.Contains("Only for Obsidian boat", Run("screen"));

		Run("goto LadderBottom");
		Assert.Contains("FloatedLine(Clone): Tap to climb", Run("screen"));
		Run("click ButtonClimb", "frames 50");
		// Halfway through the climb the player is between 6.5 and 7.5 high; 55 frames later they
		// are at LadderTop and the hint line is gone.
		Assert.InRange(PlayerT.position.y, 6.5f, 7.5f);
		Run("frames 55");
		Near(At("LadderTop"), PlayerT.position);
		Assert.True(Find("ButtonClimb").activeSelf);
		Assert.Null(Find("FloatedLine(Clone)"));

		Run("goto WildBush", "click ButtonLoot", "frames 100");
		Assert.Null(Find("WildBush"));
		// Teleporting closes the portal menu, plays the effect and shows the flash.
		Run("click ButtonPortals", "click ButtonTeleport", "frames 1");
		Assert.False(Find("PortalMenu").activeSelf);
		Assert.True(Find("PortalEffect").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(Find("PortalFlash").GetComponent<Image>().color.a > 0.9f);
		Run("frames 90");
		// The flash has faded after 90 frames; 20 more frames place the player at the portal, with
		// new clones replacing the harvested resources and the tree spawner gone.
		Assert.Equal(0, Find("PortalFlash").GetComponent<Image>().color.a);
		Assert.Null(Find("WildBush(Clone)"));
		Run("frames 20");
		Near(At("Portal"), PlayerT.position);
		Assert.NotNull(Find("WildBush(Clone)"));
		Assert.NotNull(Find("WildTree(Clone)"));
		Assert.Null(Find("Tree spawner"));
		Assert.False(Find("PortalEffect").GetComponent<ParticleSystem>().isPlaying);
		// Without a deactivateAfter the effect plays on.
		Find("PortalEffect").GetComponent<StartParticleOnEnable>().deactivateAfter = -1;
		Run("click ButtonPortals", "click ButtonTeleport", "frames 150");
		Assert.True(Find("PortalEffect").GetComponent<ParticleSystem>().isPlaying);

		Run("goto Berries", "click ButtonLoot", "frames 100");
		Assert.False(Find("Berries").activeSelf);
		Run("frames 500");
		// The berries regrow within 500 frames with a single loot entry.
		Assert.True(Find("Berries").activeSelf);
		Assert.Single(Find("Berries").GetComponent<LootItem>().loot);
	}

	[Fact]
	public void TheTutorialOpensOnceAndTheHelperScreensRun()
	{
		Assert.True(Find("ButtonSite").activeSelf);
		StartPlaying();
		// The site button shows only before play starts.
		Assert.False(Find("ButtonSite").activeSelf);
		Run("click ButtonTutor");
		Assert.True(Find("Tutorial").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// The tutorial pauses the game and hides the joystick canvas until it closes.
		Assert.False(Find("Joystick").GetComponent<Canvas>().enabled);
		Run("click ButtonNextSlide");
		Assert.True(Find("Slide2").activeSelf);
		Run("click ButtonNextSlide", "click ButtonTutor");
		Assert.False(Find("Tutorial").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("Joystick").GetComponent<Canvas>().enabled);
		// Shown again once its key is gone (as a replay deletes it), it starts from one slide.
		PlayerPrefs.DeleteKey("tutor");
		Run("click ButtonTutor");
		Assert.Single(Find("Tutorial").GetComponentsInChildren<Text>());
		Run("click ButtonNextSlide", "click ButtonNextSlide");

		Run("click ButtonInventory", "frames 1");
		// With an empty inventory the scrollbar size is 0.
		Assert.Equal(0f, Find("InventoryScroll").GetComponent<Scrollbar>().size);
		var inv = One<InvTest>();
		inv.go = true;
		Run("frames 1", "click ButtonCloseInventory");
		Assert.Same(Find("InventoryPanel").GetComponent<InventoryPanel>(), inv.ipBase);
		Assert.NotNull(inv.ipBack);
		Assert.True(Find("PlayingPanel").activeSelf);

		PlayerT.rotation = Quaternion.Euler(0, 30, 0);
		Run("frames 1");
		// At a player yaw of 30, the pointer arrow turns to 330, the opposite way.
		Assert.Equal(330f, Find("PointerArrow").transform.rotation.eulerAngles.y, 2);
		Assert.Contains(Find("Boulder").GetComponent<MeshFilter>().sharedMesh.name, new[] { "Boulder1", "Boulder2" });
		// Exactly one of the two wrecks is active.
		Assert.Single(new[] { "WreckBoat", "WreckPlane" }, n => Find(n).activeSelf);
		Assert.StartsWith("Shirt", Find("CastawayBody").GetComponent<SkinnedMeshRenderer>().material.name);
		One<ChangeObjectToPrefab>().doIt = true;
		Run("frames 1");
		Assert.All(Find("OldTrees").GetComponentsInChildren<TreeController>(), t => Assert.Equal("WildTree", t.name));
		// ChangeObjectToPrefab replaces the old trees with two WildTree objects.
		Assert.Equal(2, Find("OldTrees").transform.childCount);

		var particles = Object.Instantiate(Game.deathParticlePrefab);
		Run("frames 500");
		Assert.False(Find("Tip").activeSelf);
		// Within 500 frames the tip hides and the death particles destroy themselves.
		Assert.True(particles == null);
	}

	[Fact]
	public void TheMarketFollowsTheMoneyAndTheSoundManagerPlays()
	{
		StartPlaying();
		Run("click ButtonMarket");
		Button Row(int i) => Find("MarketPanel").GetComponentsInChildren<Button>()[i];
		// With no money the first market row cannot be bought; 40 money enables row 0 but not row
		// 1.
		Assert.False(Row(0).interactable);
		Game.GimmeMoney(40);
		Assert.True(Row(0).interactable);
		Assert.False(Row(1).interactable);

		var sounds = SoundManager.Instance;
		sounds.PlaySound("Wind");
		var wind = Find("Wind").GetComponent<AudioSource>();
		Assert.True(wind.isPlaying && wind.loop);
		// PlaySound starts the named source looping at volume 0.5, SetVolume changes it, and
		// passing false stops it.
		Assert.Equal(0.5f, wind.volume);
		sounds.SetVolume("Wind", 0.2f);
		Assert.Equal(0.2f, wind.volume);
		sounds.PlaySound("Wind", false);
		Assert.False(wind.isPlaying);
		sounds.PlaySoundAt("SoundPortal", Find("Sounds").transform);
		Assert.True(Game.soundPortal.isPlaying);
	}

	[Fact]
	public void GenerateLootRollsEachTierWithinItsRange()
	{
		itemsGrade Tier(Loot l) => ItemsSetup.Instance.GetStats(l.item).Grade;
		// Per grade: the fewest and most low entries, the most normal and the most rare entries.
		var slots = new Dictionary<itemsGrade, int[]>
		{
			[itemsGrade.Map] = new[] { 0, 1, 1, 1 }, [itemsGrade.Low] = new[] { 2, 2, 1, 0 },
			[itemsGrade.Normal] = new[] { 2, 2, 1, 1 }, [itemsGrade.Rare] = new[] { 2, 2, 2, 1 },
		};
		var counts = new HashSet<(itemsGrade, int)>();
		// The None grade produces no loot.
		Assert.Empty(GradeGenerator.Instance.GenerateLoot(itemsGrade.None));
		foreach (var s in slots)
			for (int i = 0; i < 300; i++)
			{
				var loot = GradeGenerator.Instance.GenerateLoot(s.Key);
				// In each of 300 rolls per grade, the low, normal and rare counts stay within that
				// grade's slot table.
				Assert.InRange(loot.Count(l => Tier(l) == itemsGrade.Low), s.Value[0], s.Value[1]);
				Assert.InRange(loot.Count(l => Tier(l) == itemsGrade.Normal), 0, s.Value[2]);
				Assert.InRange(loot.Count(l => Tier(l) == itemsGrade.Rare), 0, s.Value[3]);
				foreach (var l in loot)
				{
					// Every entry has a fixed count, and those counts are collected per tier.
					Assert.Equal(l.minCount, l.maxCount);
					counts.Add((Tier(l), l.minCount));
				}
			}
		// Over all rolls, low counts cover 2 to 8 (Range(2, 7)) and rare counts cover 1 to 2.
		Assert.Equal(Enumerable.Range(2, 7), counts.Where(c => c.Item1 == itemsGrade.Low).Select(c => c.Item2).OrderBy(n => n));
		Assert.Equal(new[] { 1, 2 }, counts.Where(c => c.Item1 == itemsGrade.Rare).Select(c => c.Item2).OrderBy(n => n));
	}

	[Fact]
	public void ShopBalanceKeepsTheFirstItemOfAName()
	{
		ShopItemBalance Item(string name, int price) => new ShopItemBalance { name = name, price = price };
		var shop = new ShopBalance(new[] { Item("Axe", 50), Item("Axe", 99) });
		shop.AddItem(Item("Axe", 10));
		// A duplicate name in the constructor and a later AddItem under the same name both leave
		// the first Axe at 50; an unknown name returns null.
		Assert.Equal(50, shop.GetItem("Axe").price);
		Assert.Null(shop.GetItem("Sword"));
	}

	[Fact]
	public void FlurryLogsTheGameAndTheSdkSceneLoadsAndPaintsTheFog()
	{
		StartPlaying();
		Run("goto WildBush", "click ButtonLoot", "frames 100");
		// Adding exactly the XP needed levels up, which logs the end of level 1's timed event and
		// the start of level 2's.
		Player.PlayerXPAdd(Player.playerXPtogetLVL);
		var log = MonoSingleton<Flurry>.Instance.Records;
		Assert.Contains("event event {Harvest Item=Stick}", log);
		Assert.Contains("end Timed-Event Level 1", log);
		Assert.Contains("begin Timed-Event Level 2", log);

		Find("ScreenWin").SetActive(true);
		Run("click ButtonNextScene", "frames 1");
		// The next scene button loads build index 1 from the win screen.
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Run("load sdk", "frames 1");
		Assert.Contains("LoadingText: Loading...", Run("screen"));
		Assert.Contains("CharText: Загрузка данных", Run("screen"));
		Run("frames 50");
		// After 50 frames the loading panel hides and the list shows its entry.
		Assert.False(Find("LoadingPanel").activeSelf);
		Assert.Contains("1 - Hunter (27)", Run("screen"));

		var fog = TerrainFoW.Current;
		// A click at (10, 20) explores that point, a right click at (30, 20) paints it red, and
		// the same clicks at (200, 200) and (201, 201) change nothing.
		Run("mouse 0 10 20", "frames 1", "mouse 1 30 20", "frames 1", "mouse 0 200 200", "frames 1", "mouse 1 201 201", "frames 1");
		Assert.True(fog.IsExplored(10, 20));
		Assert.Equal(Cor.RED, fog.PaintAt(30, 20));
		Assert.False(fog.IsExplored(200, 200));
		Assert.Null(fog.PaintAt(201, 201));
		Run("mouse -1 0 0", "frames 1", "click ButtonBack", "frames 1");
		// The back button returns to a scene that has a GameController.
		Assert.NotNull(Find("GameController"));
	}
}
