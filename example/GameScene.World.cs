// The scene's vehicles, world objects, helper screens and shop, and the scene "sdk" with the test
// screens of the ad, cloud and fog-of-war SDKs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Kit;

public static partial class GameScene
{
	static GameObject bushPrefab, treePrefab, rockPrefab, spawnerPrefab, heliPrefab, soundPrefab, gradePrefab, linePrefab, deathPrefab;

	static partial void RegisterWorld()
	{
		EngineHost.RegisterScene("sdk", BuildSdk);
		bushPrefab = Resource("Bush", ResourceType.Bush, ItemType.Stick, Skills.Squirrel);
		treePrefab = Resource("Tree", ResourceType.Tree, ItemType.Wood, Skills.Lumbering);
		rockPrefab = Resource("Rock", ResourceType.Stone, ItemType.Stone, Skills.Mining);
		spawnerPrefab = EngineHost.CreatePrefab("Spawner");
		spawnerPrefab.AddComponent<ResourceSpawner>();

		// The helicopter flies between the WP waypoints with a spinning rotor and a swinging turret.
		heliPrefab = EngineHost.CreatePrefab("Helicopter");
		heliPrefab.transform.position = new Vector3(0, 40, 0);
		heliPrefab.AddComponent<Rigidbody>().drag = 0.5f;
		Box(heliPrefab, new Vector3(2, 2, 4));
		heliPrefab.AddComponent<helicmove>().isActive = true;
		Obj("Rotor", heliPrefab.transform, new Vector3(0, 1, 0)).AddComponent<rotateHelic>();
		var turret = Obj("Turret", heliPrefab.transform, new Vector3(0, -1, 1));
		turret.AddComponent<Rigidbody>().isKinematic = true;
		turret.AddComponent<rotateTurrel>().isActive = true;
		Obj("Engine", heliPrefab.transform).AddComponent<AudioSource>();

		var sm = (soundPrefab = EngineHost.CreatePrefab("SoundManager")).AddComponent<SoundManager>();
		var sound = typeof(SoundManager).GetNestedType("Sound", BindingFlags.NonPublic);
		var clips = Array.CreateInstance(sound, 2);
		clips.SetValue(Make(sound, ("name", "Wind"), ("loop", true), ("volume", 50f)), 0);
		clips.SetValue(Make(sound, ("name", "Waves"), ("volume", 100f)), 1);
		Set(sm, "clips", clips);
		(gradePrefab = EngineHost.CreatePrefab("GradeGenerator")).AddComponent<GradeGenerator>();

		linePrefab = EngineHost.CreatePrefab("FloatedLine");
		linePrefab.AddComponent<Text>();
		linePrefab.AddComponent<FloatedTextItem>();
		deathPrefab = EngineHost.CreatePrefab("DeathParticles");
		deathPrefab.AddComponent<ParticleSystem>();
		deathPrefab.AddComponent<DestroyMeAfter>().timer = 2;
	}

	// A resource that the portal respawns: a pickup (bush) or a tree or rock to cut.
	static GameObject Resource(string name, ResourceType type, ItemType item, Skills skill)
	{
		var go = EngineHost.CreatePrefab(name);
		go.AddComponent<ResourceListener>().type = type;
		var loot = new List<Loot> { new Loot { item = item, minCount = 2, maxCount = 2, name = item.ToString() } };
		if (type == ResourceType.Bush)
		{
			Box(go, new Vector3(2, 2, 2), true);
			var li = go.AddComponent<LootItem>();
			li.loot = loot;
			li.skill = skill;
			return go;
		}
		go.tag = "Tree";
		Box(go, new Vector3(1, 4, 1));
		var tree = go.AddComponent<TreeController>();
		tree.health = 30;
		tree.loot = loot;
		tree.skill = skill;
		tree.ArmorClassWood = tree.ArmorClassStone = 1;
		return go;
	}

	static GameObject Place(GameObject prefab, string name, Vector3 at)
	{
		var go = UnityEngine.Object.Instantiate(prefab, world);
		go.name = name;
		go.transform.position = at;
		return go;
	}

	static void On(UnityEvent ev, params UnityAction[] calls)
	{
		foreach (var call in calls) EngineHost.AddPersistentListener(ev, call);
	}

	// A ButtonTrigger with a trigger box on go, showing the touch button while the player is inside.
	static ButtonTrigger Trigger(GameObject go, EventTrigger button, Vector3 size)
	{
		Box(go, size, true);
		var bt = go.AddComponent<ButtonTrigger>();
		bt.button = button;
		bt.enterTriggerEvent = new UnityEvent();
		bt.exitTriggerEvent = new UnityEvent();
		bt.tapEvent = new UnityEvent();
		return bt;
	}

	static partial void BuildWorld()
	{
		var floated = UI("FloatedText", canvas).AddComponent<FloatedText>();
		floated.textPrefab = linePrefab;
		BuildVehicles();
		BuildPlaces(floated);
		BuildHelpers();
	}

	static void BuildVehicles()
	{
		// The boat at the east shore. Boarding turns the trigger off (the seated player's collider
		// is off, so it would miss the exit) and leaving turns it on again.
		var boat = Obj("Boat", world, new Vector3(110, 0.5f, 0));
		boat.transform.rotation = Quaternion.Euler(0, 90, 0);
		boat.AddComponent<Rigidbody>().drag = 1;
		var vb = boat.AddComponent<VehicleBoat>();
		vb.boatType = IslandZoneType.Green;
		vb.speed = 8;
		vb.speedRot = 1;
		vb.inVehiclePosition = Obj("BoatSeat", boat.transform, new Vector3(0, 1, 0)).transform;
		vb.outVehiclePosition = Obj("BoatDeck", boat.transform, new Vector3(0, 1, -2)).transform;
		var flare = Obj("BoatFlare", boat.transform).AddComponent<FireFlare>();
		var board = TriggerBtn("ButtonBoard", hud, false);
		var bt = Trigger(boat, board, new Vector3(6, 3, 6));
		On(bt.tapEvent, vb.Enter, vb.CheckZones, () => bt.enabled = false, flare.Show);
		vb.enterButton = board.gameObject;
		vb.exitButton = Btn("ButtonLeaveBoat", hud, vb.Exit, vb.CloseZones, () => bt.enabled = true);
		vb.exitButton.SetActive(false);
		Zone("IceIsland", IslandZoneType.Ice, new Vector3(320, 0, 0), 40);
		Zone("GreenIsland", IslandZoneType.Green, new Vector3(150, 0, 150), 30);

		var car = Ride<VehicleCar>("Car", new Vector3(20, 1.5f, 20), 10, 1);
		var plane = Ride<VehicleAirplane>("Airplane", new Vector3(-20, 1.5f, 20), 20, 50);
		Obj("Propeller", plane.transform, new Vector3(0, 0, 2)).AddComponent<rotate>();
		// Both find it by name in Awake, so it stays active; they hide it by its scale.
		Btn("ButtonExitFromVehicle", hud, car.SetInCarFalse, plane.SetInCarFalse).transform.localScale = Vector3.zero;

		int i = 0;
		foreach (var at in new[] { new Vector3(60, 40, 60), new Vector3(-60, 40, 60), new Vector3(0, 40, -60) })
		{
			var wp = Obj("WP" + ++i, world, at);
			wp.tag = "WP";
			Box(wp, new Vector3(10, 10, 10), true);
		}
		Obj("InitWorld", world).AddComponent<InitWorld>().prefabs = new UnityEngine.Object[] { heliPrefab };
	}

	static void Zone(string name, IslandZoneType type, Vector3 at, float radius)
	{
		var zone = Obj(name, world, at).AddComponent<IslandZone>();
		zone.type = type;
		zone.GetComponent<SphereCollider>().radius = radius;
		var info = Obj(name + "Info", zone.transform).AddComponent<ZoneInfo>().GetComponent<SphereCollider>();
		info.radius = radius + 10;
		info.isTrigger = true;
	}

	// A car or airplane: entering its trigger seats the player; the wheel's ray finds the ground.
	static T Ride<T>(string name, Vector3 at, float speed, float speedRot) where T : MonoBehaviour
	{
		var go = Obj(name, world, at);
		go.AddComponent<Rigidbody>().drag = 1;
		Box(go, new Vector3(4, 2, 4), true);
		var v = go.AddComponent<T>();
		Set(v, "wheel", Obj(name + "Wheel", go.transform, new Vector3(0, -0.4f, 0)).transform);
		Set(v, "playerPlace", Obj(name + "Seat", go.transform, new Vector3(0, 0.5f, 0)).transform);
		Set(v, "speed", speed);
		Set(v, "speedRot", speedRot);
		return v;
	}

	static void BuildPlaces(FloatedText floated)
	{
		// A ladder up a lookout: a trigger at each end shows the climb button.
		var ladder = Obj("Ladder", world, new Vector3(-30, 2, -30)).AddComponent<Ladder>();
		ladder.travelTime = 2;
		ladder.downPoint = Obj("LadderBottom", ladder.transform).transform;
		ladder.upPoint = Obj("LadderTop", ladder.transform, new Vector3(0, 10, 0)).transform;
		var climb = TriggerBtn("ButtonClimb", hud, false);
		var bottom = Trigger(ladder.downPoint.gameObject, climb, new Vector3(2, 2, 2));
		On(bottom.tapEvent, () => ladder.StartTravel(false));
		On(bottom.enterTriggerEvent, () => floated.PrintText("Tap to climb"));
		On(Trigger(ladder.upPoint.gameObject, climb, new Vector3(2, 2, 2)).tapEvent, () => ladder.StartTravel(true));

		// The portal, reached from the portal menu (the drop-down menu's window).
		var portal = Obj("Portal", world, new Vector3(60, 2, -60)).AddComponent<Portal>();
		var effect = Obj("PortalEffect", portal.transform).AddComponent<StartParticleOnEnable>();
		effect.deactivateAfter = 2;
		var flash = Img("PortalFlash", canvas).gameObject.AddComponent<FaderAlphaEffect>();
		var menu = UI("DropDownMenu", hud).AddComponent<DropDownMenu>();
		var window = menu.window = UI("PortalMenu", menu.transform, false);
		Btn("ButtonTeleport", window.transform, portal.PrepareTeleport, flash.StartFade, effect.Play);
		Btn("ButtonPortals", hud, () => window.SetActive(true));
		Obj("Pointer", world, portal.transform.position).AddComponent<Pointer>().transform.rotation = Quaternion.Euler(0, 45, 0);

		gc.spawner = spawnerPrefab;
		gc.bushes = gc.smallBushes = new[] { bushPrefab };
		gc.trees = gc.palms = new[] { treePrefab };
		gc.rocks = gc.irons = gc.ices = gc.obsidians = gc.crystals = new[] { rockPrefab };
		if (gc.deathParticlePrefab == null) gc.deathParticlePrefab = deathPrefab;
		Place(bushPrefab, "Bush", new Vector3(15, 1.5f, 15));
		Place(spawnerPrefab, "Tree spawner", new Vector3(25, 1, -15)).GetComponent<ResourceSpawner>().type = ResourceType.Tree;
		Place(treePrefab, "FarTree", new Vector3(320, 1, 0));
		var opt = Obj("TreeOptimizer", player.transform).AddComponent<TreeOptimizer>();
		opt.dist = 150 * 150;
		opt.steps = 10;

		// A shell on the beach that comes back 10 s after it is taken.
		var spot = Obj("ShellSpot", world, new Vector3(-15, 1.5f, 15)).AddComponent<SpawnItems>();
		spot.itemGO = Obj("Shell", spot.transform);
		Box(spot.itemGO, new Vector3(2, 2, 2), true);
		var shell = spot.itemGO.AddComponent<LootItem>();
		shell.skill = Skills.Squirrel;
		shell.loot.Add(new Loot { item = ItemType.Flint, minCount = 1, maxCount = 1, name = "Flint" });
		spot.respawnTimerBase = 10;
		spot.randomModifier = 2;

		var castaway = Obj("Castaway", world, new Vector3(5, 1.5f, 5));
		var look = castaway.AddComponent<RandomMaterial>();
		look.target = Obj("CastawayBody", castaway.transform);
		look.target.AddComponent<SkinnedMeshRenderer>();
		look.mats = new[] { new Material("ShirtRed"), new Material("ShirtBlue") };
		var boulder = Obj("Boulder", world, new Vector3(-8, 1.5f, 8));
		boulder.AddComponent<MeshFilter>();
		var shape = boulder.AddComponent<RandomMesh>();
		shape.target = boulder;
		shape.array = new[] { new Mesh { name = "Boulder1" }, new Mesh { name = "Boulder2" } };
		var wreck = Obj("Wreck", world, new Vector3(90, 1, -40));
		wreck.AddComponent<RandomObject>().objs = new[] { Obj("WreckBoat", wreck.transform), Obj("WreckPlane", wreck.transform) };
		var old = Obj("OldTrees", world, new Vector3(-60, 1, 60));
		for (int i = 0; i < 2; i++) Obj("OldTree", old.transform, new Vector3(i * 4, 0, 0)).AddComponent<Tree>();
		old.AddComponent<ChangeObjectToPrefab>().prefab = treePrefab;
	}

	static void BuildHelpers()
	{
		var gui = hud.parent;
		Label("Tip", hud, "The boat waits at the east shore").gameObject.AddComponent<HideByTimer>().timer = 10;
		var arrow = UI("PointerArrow", hud).AddComponent<CameraPointer>();
		arrow.pointer = EngineHost.FindAny("Pointer").transform;
		arrow.cameraPointer = UI("PointerMark", hud).transform;
		var scroll = UI("InventoryScroll", gc.inventoryPanel.transform).AddComponent<Scrollbar>();
		scroll.size = 1;
		scroll.gameObject.AddComponent<LateUpdateScale>();
		var urls = UI("Urls", canvas).AddComponent<ShowHideUrls>();
		urls.menu = new[] { gc.missionWindow, gc.ScreenWin, gc.ScreenLose };
		urls.btn1 = Btn("ButtonSite", canvas);
		urls.btn2 = Btn("ButtonRate", canvas);
		var clock = UI("ReloadClock", hud).AddComponent<ClockWiseFillArea>();
		clock.fillArea = Img("ReloadFill", clock.transform);
		clock.parent = clock.gameObject;
		var swap = gc.ScreenWin.AddComponent<SceneSwaper>();
		Btn("ButtonNextScene", gc.ScreenWin.transform, swap.NextScene);
		gc.inventoryPanel.AddComponent<InventoryPanel>();
		gc.inventoryPanel.AddComponent<InventoryEquipped>();
		Obj("InvTest", world).AddComponent<InvTest>();
		Obj("Initializer", world).AddComponent<Initializer>().prefabs = new UnityEngine.Object[] { soundPrefab, gradePrefab };

		// The shop: its prices come from the balance book's "shop" sheet.
		var shop = new ShopBalance(LANRIDORCloud.ReadSheet<ShopItemBalance>("balance", "shop"));
		var market = UI("MarketPanel", gui, false).AddComponent<MarketContainer>();
		market.rows = new List<MarketContainer.Row>();
		foreach (var name in new[] { "Knife", "Axe", "Sword" })
		{
			var row = Btn("MarketRow", market.transform);
			var item = shop.GetItem(name);
			Label("Text", row.transform, item.name + " " + item.price);
			market.rows.Add(new MarketContainer.Row { item = item, button = row.GetComponent<Button>(), image = row.GetComponent<Image>() });
		}
		var panel = market.gameObject;
		Btn("ButtonMarket", hud, () => panel.SetActive(true));
		Btn("ButtonCloseMarket", panel.transform, () => panel.SetActive(false));
	}

	// The scene "sdk": the ads and balance test screen, and the fog-of-war test (clicks explore,
	// right clicks paint, unless over the red swatch).
	static void BuildSdk()
	{
		var camera = Obj("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var screen = UI("AdsTest", UI("Canvas", null).transform).transform;
		var ads = screen.gameObject.AddComponent<TestAds>();
		var loading = UI("LoadingPanel", screen);
		Label("LoadingText", loading.transform, "Loading...");
		Set(ads, "loadingPanel", loading);
		Set(ads, "charText", Label("CharText", screen));
		Set(ads, "bookId", "balance");
		Btn("ButtonReward", screen, ads.Reward);
		Btn("ButtonRestart", screen, ads.Restart);
		var loader = screen.gameObject.AddComponent<LevelLoader>();
		Btn("ButtonBack", screen, () => loader.LoadLevel("game"));
		Obj("TerrainFoW").AddComponent<TerrainFoW>();
		Obj("FogTest").AddComponent<Test>();
		var swatch = Obj("SwatchRed", null, new Vector3(200, 200, 5));
		Box(swatch, new Vector3(20, 20, 1));
		swatch.AddComponent<GuiAux>().cor = Cor.RED;
		Obj("Sdk").AddComponent<SdkStart>();
	}

	// The SDKs' own start: a second after the scene loads, the ads load, then the balance book.
	class SdkStart : MonoBehaviour
	{
		IEnumerator Start()
		{
			yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
			GBNHZinit.Load();
			LANRIDORCloud.Load("balance");
		}
	}
}
