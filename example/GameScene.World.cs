// Vehicles, world objects, helper screens, the shop, and the scene "sdk" with the SDKs' test screens.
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
	/// <summary>
	/// Prefabs made once by RegisterWorld and used by every later build. BuildWorld copies the bush
	/// and tree prefabs through Place and puts them in GameController's resource arrays; the
	/// helicopter goes to InitWorld's list and the managers go to Initializer's list in
	/// BuildHelpers.
	/// </summary>
	static GameObject bushPrefab, treePrefab, rockPrefab, spawnerPrefab, heliPrefab, managersPrefab, linePrefab, deathPrefab;

	/// <summary>
	/// Runs at registration, before any scene is built, so these prefabs exist for each build of
	/// "game". It also registers the separate scene "sdk", built by BuildSdk.
	/// </summary>
	static partial void RegisterWorld()
	{
		EngineHost.RegisterScene("sdk", BuildSdk);
		// These calls go to the three-argument Resource of this file, which takes a ResourceType;
		// the Resource in GameScene.Weapons.cs takes a position and a skill instead.
		bushPrefab = Resource("WildBush", ResourceType.Bush, ItemType.Stick);
		treePrefab = Resource("WildTree", ResourceType.Tree, ItemType.Wood);
		rockPrefab = Resource("WildRock", ResourceType.Stone, ItemType.Stone);
		(spawnerPrefab = EngineHost.CreatePrefab("Spawner")).AddComponent<ResourceSpawner>();

		var heli = (heliPrefab = EngineHost.CreatePrefab("Helicopter")).transform;
		// Set on the prefab itself, so a copy that keeps the prefab's transform starts 40 units
		// up.
		heli.position = Vector3.up * 40;
		heliPrefab.AddComponent<Rigidbody>().drag = 0.5f;
		Box(heliPrefab, new Vector3(2, 2, 4));
		heliPrefab.AddComponent<helicmove>().isActive = true;
		Obj("Rotor", heli, Vector3.up).AddComponent<rotateHelic>();
		var turret = Obj("Turret", heli, Vector3.down);
		// A kinematic body is not moved by forces or collisions, so only its script turns the
		// turret.
		turret.AddComponent<Rigidbody>().isKinematic = true;
		turret.AddComponent<rotateTurrel>().isActive = true;

		var sm = (managersPrefab = EngineHost.CreatePrefab("Managers")).AddComponent<SoundManager>();
		managersPrefab.AddComponent<GradeGenerator>();
		// SoundManager's clip entries are of its non-public nested type "Sound", so the single
		// entry is built by reflection. Array.CreateInstance makes a one-element array of that
		// type. Make fills the entry's name, loop and volume fields, and Set writes the array into
		// the field "clips". If the nested type were renamed, GetNestedType would return null and
		// CreateInstance would throw.
		var sound = typeof(SoundManager).GetNestedType("Sound", BindingFlags.NonPublic);
		var clips = Array.CreateInstance(sound, 1);
		clips.SetValue(Make(sound, ("name", "Wind"), ("loop", true), ("volume", 50f)), 0);
		Set(sm, "clips", clips);

		(linePrefab = EngineHost.CreatePrefab("FloatedLine")).AddComponent<Text>();
		linePrefab.AddComponent<FloatedTextItem>();
		(deathPrefab = EngineHost.CreatePrefab("DeathParticles")).AddComponent<ParticleSystem>();
		deathPrefab.AddComponent<DestroyMeAfter>().timer = 2;
	}

	/// <summary>
	/// Builds a wild resource prefab by its type. A Bush is a pickup: a 2×2×2 trigger box and a
	/// LootItem under Squirrel, and it returns early. Every other type is a solid 1×4×1 box tagged
	/// "Tree" with a TreeController. Both kinds loot two of the given item (min and max both 2).
	/// </summary>
	static GameObject Resource(string name, ResourceType type, ItemType item)
	{
		var go = EngineHost.CreatePrefab(name);
		go.AddComponent<ResourceListener>().type = type;
		var loot = Loots((item, 2, 2));
		if (type == ResourceType.Bush)
		{
			Box(go, Vector3.one * 2, true);
			var li = go.AddComponent<LootItem>();
			li.loot = loot;
			li.skill = Skills.Squirrel;
			return go;
		}
		go.tag = "Tree";
		Box(go, new Vector3(1, 4, 1));
		var tree = go.AddComponent<TreeController>();
		tree.loot = loot;
		// Only Stone sets a skill; a Tree keeps whatever skill TreeController holds by default.
		if (type == ResourceType.Stone) tree.skill = Skills.Mining;
		// Both armor classes are 1 for every non-bush type. These are the same values
		// GameScene.Weapons.cs gives its Tree and Rock one at a time.
		tree.ArmorClassWood = tree.ArmorClassStone = 1;
		return go;
	}

	/// <summary>
	/// Instantiate would add "(Clone)" to the name, so the copy is renamed; objects are found by
	/// name, as Commands' goto does. The position is set after parenting, so it is a world
	/// position.
	/// </summary>
	static GameObject Place(GameObject prefab, string name, Vector3 at)
	{
		var go = UnityEngine.Object.Instantiate(prefab, world);
		go.name = name;
		go.transform.position = at;
		return go;
	}

	// A trigger box with a ButtonTrigger showing the touch button.
	static ButtonTrigger Trigger(GameObject go, EventTrigger button, float size)
	{
		// The cube's side is the given size; the boat's trigger, for example, is 6×6×6.
		Box(go, Vector3.one * size, true);
		var bt = go.AddComponent<ButtonTrigger>();
		bt.button = button;
		// The three events are created here because callers add listeners right away through On; a
		// null event there would fail.
		bt.enterTriggerEvent = new UnityEvent();
		bt.exitTriggerEvent = new UnityEvent();
		bt.tapEvent = new UnityEvent();
		return bt;
	}

	static partial void BuildWorld()
	{
		// Boarding turns the boat's trigger off (it would miss the exit of the seated player, whose
		// collider is off) and leaving turns it on.
		var boat = Obj("Boat", world, new Vector3(110, 0.5f, 0)).transform;
		// Turned a quarter turn about Y, so the boat's forward axis points along world X.
		boat.rotation = Quaternion.Euler(0, 90, 0);
		boat.gameObject.AddComponent<Rigidbody>().drag = 1;
		var vb = boat.gameObject.AddComponent<VehicleBoat>();
		vb.boatType = IslandZoneType.Green;
		vb.speed = 8;
		vb.speedRot = 1;
		vb.inVehiclePosition = Obj("BoatSeat", boat, Vector3.up).transform;
		vb.outVehiclePosition = Obj("BoatDeck", boat, new Vector3(0, 1, -2)).transform;
		var flare = Obj("BoatFlare", boat).AddComponent<FireFlare>();
		var board = TriggerBtn("ButtonBoard", hud, false);
		var bt = Trigger(boat.gameObject, board, 6);
		// The tap runs these in order: board, check the zones, turn off the ButtonTrigger
		// component, then show the flare.
		On(bt.tapEvent, vb.Enter, vb.CheckZones, () => bt.enabled = false, flare.Show);
		vb.enterButton = board.gameObject;
		(vb.exitButton = Btn("ButtonLeaveBoat", hud, vb.Exit, vb.CloseZones, () => bt.enabled = true)).SetActive(false);
		// Each zone's info sphere is 10 wider than the zone: IceIsland's 40 gives 50. The ice zone
		// at x 320 lies in the sea and holds FarTree.
		Zone("IceIsland", IslandZoneType.Ice, new Vector3(320, 0, 0), 40);
		Zone("GreenIsland", IslandZoneType.Green, new Vector3(150, 0, 150), 30);

		var car = Ride<VehicleCar>("Car", new Vector3(20, 1.5f, 20), 10, 1);
		// Car: speed 10, turn speed 1. Airplane: speed 20, turn speed 50.
		var plane = Ride<VehicleAirplane>("Airplane", new Vector3(-40, 1.5f, 35), 20, 50);
		Obj("Propeller", plane.transform, Vector3.forward).AddComponent<rotate>();
		// Both find it by name in Awake, so it stays active; they hide it by its scale.
		Btn("ButtonExitFromVehicle", hud, car.SetInCarFalse, plane.SetInCarFalse).transform.localScale = Vector3.zero;
		// Three "WP" trigger cubes, 10 on a side, 120° apart on a circle of radius 70 at height
		// 40. For example, i = 0 gives (0, 40, 70) and i = 1 gives about (60.6, 40, −35).
		for (int i = 0; i < 3; i++)
		{
			var wp = Obj("WP" + i, world, Quaternion.Euler(0, 120 * i, 0) * new Vector3(0, 40, 70));
			wp.tag = "WP";
			Box(wp, Vector3.one * 10, true);
		}
		Obj("InitWorld", world).AddComponent<InitWorld>().prefabs = new[] { heliPrefab };

		var floated = UI("FloatedText", canvas).AddComponent<FloatedText>();
		floated.textPrefab = linePrefab;
		var ladder = Obj("Ladder", world, new Vector3(-30, 2, -30)).AddComponent<Ladder>();
		ladder.travelTime = 2;
		ladder.downPoint = Obj("LadderBottom", ladder.transform).transform;
		ladder.upPoint = Obj("LadderTop", ladder.transform, Vector3.up * 10).transform;
		var climb = TriggerBtn("ButtonClimb", hud, false);
		// Both ladder ends share the climb button. The bottom sits at the ladder's origin and the
		// top 10 units above it; a tap at the bottom calls StartTravel(false), and a tap at the
		// top calls StartTravel(true).
		var bottom = Trigger(ladder.downPoint.gameObject, climb, 2);
		On(bottom.tapEvent, () => ladder.StartTravel(false));
		On(bottom.enterTriggerEvent, () => floated.PrintText("Tap to climb"));
		On(Trigger(ladder.upPoint.gameObject, climb, 2).tapEvent, () => ladder.StartTravel(true));

		// The portal, reached from the drop-down menu's window.
		var portal = Obj("Portal", world, new Vector3(60, 2, -60)).AddComponent<Portal>();
		var effect = Obj("PortalEffect", portal.transform).AddComponent<StartParticleOnEnable>();
		effect.deactivateAfter = 2;
		var flash = Img("PortalFlash", canvas).gameObject.AddComponent<FaderAlphaEffect>();
		var menu = UI("DropDownMenu", hud).AddComponent<DropDownMenu>();
		// The portal window starts hidden and ButtonPortals opens it. Teleport then calls the
		// portal, the screen flash and the particle effect, in that order.
		var window = menu.window = UI("PortalMenu", menu.transform, false);
		Btn("ButtonTeleport", window.transform, portal.PrepareTeleport, flash.StartFade, effect.Play);
		Btn("ButtonPortals", hud, () => window.SetActive(true));
		var arrow = UI("PointerArrow", hud).AddComponent<CameraPointer>();
		// One Pointer object is both GameController's pointer and the transform the on-screen
		// arrow follows.
		arrow.pointer = (gc.pointer = Obj("Pointer", world).AddComponent<Pointer>()).transform;
		arrow.cameraPointer = UI("PointerMark", hud).transform;

		gc.spawner = spawnerPrefab;
		// Each assignment shares a single array among its fields. The five rock kinds all hold the
		// same one-element array, so iron, ice, obsidian and crystal all use the rock prefab, and
		// a write to one array element shows in every field.
		gc.bushes = gc.smallBushes = new[] { bushPrefab };
		gc.trees = gc.palms = new[] { treePrefab };
		gc.rocks = gc.irons = gc.ices = gc.obsidians = gc.crystals = new[] { rockPrefab };
		// Only fills the death particles when GameController has none assigned already.
		if (gc.deathParticlePrefab == null) gc.deathParticlePrefab = deathPrefab;
		Place(bushPrefab, "WildBush", new Vector3(15, 1.5f, 15));
		// This spawner is a plain object given the Tree type; it is not a copy of spawnerPrefab.
		Obj("Tree spawner", world, new Vector3(25, 1, -15)).AddComponent<ResourceSpawner>().type = ResourceType.Tree;
		Place(treePrefab, "FarTree", new Vector3(320, 1, 0));
		var opt = Obj("TreeOptimizer", player.transform).AddComponent<TreeOptimizer>();
		// dist holds 22500, written as 150 squared.
		opt.dist = 150 * 150;
		opt.steps = 10;

		// Berries that grow back 10 s after they are picked.
		var spot = Obj("BerrySpot", world).AddComponent<SpawnItems>();
		// itemGO is the placed bush copy itself.
		spot.itemGO = Place(bushPrefab, "Berries", new Vector3(-15, 1.5f, 15));
		spot.respawnTimerBase = 10;
		spot.randomModifier = 2;

		var castaway = Obj("Castaway", world, new Vector3(5, 1.5f, 5)).AddComponent<RandomMaterial>();
		(castaway.target = Obj("CastawayBody", castaway.transform)).AddComponent<SkinnedMeshRenderer>();
		castaway.mats = new[] { new Material("ShirtRed"), new Material("ShirtBlue") };
		var boulder = Obj("Boulder", world, new Vector3(-8, 1.5f, 8)).AddComponent<RandomMesh>();
		(boulder.target = boulder.gameObject).AddComponent<MeshFilter>();
		boulder.array = new[] { new Mesh { name = "Boulder1" }, new Mesh { name = "Boulder2" } };
		var wreck = Obj("Wreck", world, new Vector3(90, 1, -40)).transform;
		wreck.gameObject.AddComponent<RandomObject>().objs = new[] { Obj("WreckBoat", wreck), Obj("WreckPlane", wreck) };
		var old = Obj("OldTrees", world, new Vector3(-60, 1, 60));
		// Two Tree-marked children at x offsets 0 and 4. Their parent gets ChangeObjectToPrefab
		// with the wild tree prefab.
		for (int i = 0; i < 2; i++) Obj("OldTree", old.transform, Vector3.right * 4 * i).AddComponent<Tree>();
		old.AddComponent<ChangeObjectToPrefab>().prefab = treePrefab;
		BuildHelpers();
	}

	/// <summary>
	/// Sets the radius of the SphereCollider found on the zone object. The child ZoneInfo sphere is
	/// made a trigger 10 units wider.
	/// </summary>
	static void Zone(string name, IslandZoneType type, Vector3 at, float radius)
	{
		var zone = Obj(name, world, at).AddComponent<IslandZone>();
		zone.type = type;
		zone.GetComponent<SphereCollider>().radius = radius;
		var info = Obj(name + "Info", zone.transform).AddComponent<ZoneInfo>().GetComponent<SphereCollider>();
		info.radius = radius + 10;
		info.isTrigger = true;
	}

	/// <summary>
	/// Fills fields by name through Set, so VehicleCar and VehicleAirplane need no shared base
	/// beyond MonoBehaviour. The wheel sits 0.4 below and the seat 0.5 above the 4×2×4 trigger.
	/// </summary>
	static T Ride<T>(string name, Vector3 at, float speed, float speedRot) where T : MonoBehaviour
	{
		var go = Obj(name, world, at);
		go.AddComponent<Rigidbody>().drag = 1;
		Box(go, new Vector3(4, 2, 4), true);
		var v = go.AddComponent<T>();
		Set(v, "wheel", Obj(name + "Wheel", go.transform, Vector3.down * 0.4f).transform);
		Set(v, "playerPlace", Obj(name + "Seat", go.transform, Vector3.up * 0.5f).transform);
		Set(v, "speed", speed);
		Set(v, "speedRot", speedRot);
		return v;
	}

	/// <summary>
	/// Called last in BuildWorld; GameController's panels and screens already exist, since Build
	/// runs BuildGameController before BuildParts.
	/// </summary>
	static void BuildHelpers()
	{
		Label("Tip", hud, "Find the boat").gameObject.AddComponent<HideByTimer>().timer = 10;
		var scroll = UI("InventoryScroll", gc.inventoryPanel.transform).AddComponent<Scrollbar>();
		scroll.size = 1;
		scroll.gameObject.AddComponent<LateUpdateScale>();
		var urls = UI("Urls", canvas).AddComponent<ShowHideUrls>();
		urls.menu = new[] { gc.missionWindow, gc.ScreenWin, gc.ScreenLose };
		urls.btn1 = Btn("ButtonSite", canvas);
		urls.btn2 = Btn("ButtonRate", canvas);
		var clock = UI("ReloadClock", hud).AddComponent<ClockWiseFillArea>();
		clock.fillArea = Img("ReloadFill", clock.transform);
		Btn("ButtonNextScene", gc.ScreenWin.transform, gc.ScreenWin.AddComponent<SceneSwaper>().NextScene);
		gc.inventoryPanel.AddComponent<InventoryPanel>();
		gc.inventoryPanel.AddComponent<InventoryEquipped>();
		Obj("InvTest", world).AddComponent<InvTest>();
		Obj("Initializer", world).AddComponent<Initializer>().prefabs = new[] { managersPrefab };

		// The shop: its prices come from the balance book's "shop" sheet.
		var shop = new ShopBalance(LANRIDORCloud.ReadSheet<ShopItemBalance>("balance", "shop"));
		// hud.parent is GameGUI, so the market sits beside the playing panel rather than inside
		// it, and it starts hidden.
		var market = UI("MarketPanel", hud.parent, false).AddComponent<MarketContainer>();
		market.rows = new List<MarketContainer.Row>();
		foreach (var name in new[] { "Knife", "Axe", "Sword" })
		{
			var row = Btn("MarketRow", market.transform);
			// Each of the three rows reads its item by name from the sheet and labels itself with
			// that item's name and price.
			var item = shop.GetItem(name);
			Label("Text", row.transform, item.name + " " + item.price);
			market.rows.Add(new MarketContainer.Row { item = item, button = row.GetComponent<Button>(), image = row.GetComponent<Image>() });
		}
		var panel = market.gameObject;
		Btn("ButtonMarket", hud, () => panel.SetActive(true));
		Btn("ButtonCloseMarket", panel.transform, () => panel.SetActive(false));
	}

	// The scene "sdk": the ads and balance test screen, and the fog-of-war test.
	static void BuildSdk()
	{
		// "sdk" is built from nothing: it has its own camera tagged MainCamera and its own canvas,
		// and shares no objects with "game".
		Obj("Camera").AddComponent<Camera>().tag = "MainCamera";
		var screen = UI("AdsTest", UI("Canvas", null).transform).transform;
		var ads = screen.gameObject.AddComponent<TestAds>();
		var loading = UI("LoadingPanel", screen);
		Label("LoadingText", loading.transform, "Loading...");
		Set(ads, "loadingPanel", loading);
		Set(ads, "charText", Label("CharText", screen));
		// The book id "balance" matches the book SdkStart loads and the shop reads.
		Set(ads, "bookId", "balance");
		Btn("ButtonRestart", screen, ads.Restart);
		var loader = screen.gameObject.AddComponent<LevelLoader>();
		// The back button returns to the scene "game".
		Btn("ButtonBack", screen, () => loader.LoadLevel("game"));
		Obj("TerrainFoW").AddComponent<TerrainFoW>();
		Obj("FogTest").AddComponent<Test>();
		// The swatch has no parent and sits at (200, 200, 5).
		var swatch = Obj("SwatchRed", null, new Vector3(200, 200, 5));
		Box(swatch, new Vector3(20, 20, 1));
		swatch.AddComponent<GuiAux>().cor = Cor.RED;
		Obj("Sdk").AddComponent<SdkStart>();
	}

	// The SDKs' own start, a second after the scene loads.
	class SdkStart : MonoBehaviour
	{
		/// <summary>
		/// Unity runs an IEnumerator Start as a coroutine, so the loads wait until the one-second
		/// wait has finished.
		/// </summary>
		IEnumerator Start()
		{
			yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
			GBNHZinit.Load();
			LANRIDORCloud.Load("balance");
		}
	}
}
