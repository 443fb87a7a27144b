// The host's part of the scene "game": it builds in code the objects and Inspector values that the
// Unity scene held. Missing art is a blank placeholder (null sprites and clips, named meshes and
// materials). The parts each job needs beyond the core live in the GameScene.*.cs files.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;
using Analytics;
using static Kit;

public static partial class GameScene
{
	// The objects the parts of the scene share while it is built.
	static GameController gc;
	/// <summary>
	/// Shared roots set by Build before any builder runs. Objects are parented to world, UI goes on
	/// canvas, and hud is the PlayingPanel set in BuildHud.
	/// </summary>
	static Transform canvas, hud, world;
	/// <summary>
	/// Set by BuildPlayer; BuildHud, BuildWindows, BuildGameController and the parts read them
	/// afterwards.
	/// </summary>
	static GameObject player, cam;
	// The game's item table, for the parts of the scene made per item (weapons, build prefabs).
	static readonly ItemsSetup.Tables items = JsonUtility.FromJson<ItemsSetup.Tables>(Resources.Load<TextAsset>("items").text);

	/// <summary>
	/// Build prefabs are registered before the parts. RegisterCrafting, RegisterSurvival and
	/// RegisterWeapons load "Prefabs/BFloor", "Prefabs/BBed" and "Prefabs/BMetalTrap", and
	/// RegisterCrafting reads their ReferenceOnMeshFilter; RegisterBuildPrefabs adds that component
	/// and registers each prefab under that path.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("game", Build);
		// The game's main menu is no part of these scripts: the scene stands for it and holds nothing.
		EngineHost.RegisterScene("menu", () => { });
		RegisterBuildPrefabs();
		RegisterParts();
	}

	// The parts of the scene that the jobs add, one file each (GameScene.<Part>.cs): prefabs are
	// registered once, the objects are built with the scene after the core.
	static void RegisterParts()
	{
		RegisterGathering(); RegisterCrafting(); RegisterSurvival(); RegisterWeapons(); RegisterSaving(); RegisterWorld();
	}

	static void BuildParts()
	{
		// Runs after BuildGameController, because the parts use gc's screens and panels:
		// BuildSaving uses ScreenLose and ScreenWin, and BuildHelpers uses inventoryPanel and
		// missionWindow.
		BuildGathering(); BuildCrafting(); BuildSurvival(); BuildWeapons(); BuildSaving(); BuildWorld();
	}

	/// <summary>
	/// C# removes a call to a partial void method that has no implementing declaration. A part file
	/// left out of the build therefore drops its calls here without an error.
	/// </summary>
	static partial void RegisterGathering();
	static partial void BuildGathering();
	static partial void RegisterCrafting();
	static partial void BuildCrafting();
	static partial void RegisterSurvival();
	static partial void BuildSurvival();
	static partial void RegisterWeapons();
	static partial void BuildWeapons();
	static partial void RegisterSaving();
	static partial void BuildSaving();
	static partial void RegisterWorld();
	static partial void BuildWorld();

	// Each build item of the table gets a placeable prefab: a mesh for Creator's preview, a solid box,
	// and the Tree tag on layer 8 that Creator checks so two builds do not stand in one spot.
	static void RegisterBuildPrefabs()
	{
		// Every table item except those with buildMode None gets a prefab; the loop adds nothing
		// else.
		foreach (var stats in items.items)
		{
			if (stats.buildMode == buildMode.None) continue;
			var go = EngineHost.CreatePrefab(stats.type.ToString());
			go.tag = "Tree";
			go.layer = 8;
			var model = Obj("Model", go.transform);
			// The mesh takes the item type's name. RegisterCrafting reads these meshes back
			// through ReferenceOnMeshFilter and picks roofs by the prefix "BRoof".
			model.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = stats.type.ToString() };
			model.AddComponent<MeshRenderer>();
			var reference = go.AddComponent<ReferenceOnMeshFilter>();
			reference.Mesh = model.GetComponent<MeshFilter>();
			reference.offsetScale = Vector3.one;
			Box(go, Vector3.one);
			// The campfire's fire is hidden while it is a preview (SetOff).
			if (stats.type == ItemType.Campfire)
				go.AddComponent<SetOff>().setObject = Obj("Fire", go.transform);
			// Registered under "Prefabs/" plus the type name, for example "Prefabs/BFloor", the
			// path the parts load from.
			EngineHost.RegisterPrefab("Prefabs/" + stats.type, go);
		}
	}

	static void Build()
	{
		// Every builder parents to world or canvas, so these two come first.
		world = Obj("World").transform;
		canvas = UI("Canvas", null).transform;
		// The order keeps lookups by name working. BuildPlayer looks for WaterProDaytime from
		// BuildSystems; BuildHud finds DayNightSurvival and the player's WeaponController and
		// SwimmingController; BuildPanels finds GameGUI from BuildHud; BuildWindows finds
		// CraftWindow, SkillWindow and InventoryPanel; BuildGameController finds Statuses and the
		// panels.
		BuildSystems();
		BuildPlayer();
		BuildHud();
		BuildPanels();
		BuildWindows();
		BuildGameController();
		BuildParts();
	}

	// Ground, water, day and night, and the managers that other scripts find by type.
	static void BuildSystems()
	{
		// The island's box is centred at y −25 and is 52 high, so its top is at y 1, just under
		// the player's start at y 2. It spans x −100 to 100.
		Box(Obj("Island", world, new Vector3(0, -25, 0)), new Vector3(200, 52, 200));
		var sea = Obj("Sea", world, new Vector3(250, -25, 0));
		sea.layer = LayerMask.NameToLayer("Water");
		sea.tag = "Water";
		// The sea trigger is 50 high, so its top is at y 0. It spans x 100 to 400, beginning where
		// the island ends; the boat at x 110 and the ice zone at x 320 lie inside it.
		Box(sea, new Vector3(300, 50, 200), true);
		// An empty marker that BuildPlayer looks up by name for the underwater camera.
		Obj("WaterProDaytime", world);

		var dayNight = Obj("DayNightSurvival", world);
		var dn = dayNight.AddComponent<DayNightSurvival>();
		dn.sun = Obj("Sun", dayNight.transform).AddComponent<Light>();
		dn.skybox = new Material("Skybox");
		dn.speed = 1;
		dn.updateTimeEvery = 0.5f;
		dn.colorDay = new Color(1, 0.95f, 0.85f);
		dn.colorNight = new Color(0.2f, 0.25f, 0.45f);
		dn.colorAmbDay = new Color(0.6f, 0.6f, 0.6f);
		dn.colorAmbNight = new Color(0.1f, 0.1f, 0.2f);
		dn.fogDayColor = new Color(0.7f, 0.8f, 0.9f);
		dn.fogNightColor = new Color(0.05f, 0.05f, 0.1f);
		dn.startFogCurve = new AnimationCurve(new Keyframe(0, 60), new Keyframe(1, 10));
		dn.endFogCurve = new AnimationCurve(new Keyframe(0, 400), new Keyframe(1, 80));

		Obj("ItemsSetup", world).AddComponent<ItemsSetup>();
		var flurry = Obj("Flurry", world);
		flurry.AddComponent<Flurry>();
		flurry.AddComponent<LANRIDORFlurry>();
		Obj("FogOfWar", world).AddComponent<FogOfWar>().worldMin = new Vector2(-500, -500);
		Obj("BuildSaver", world).AddComponent<BuildSaver>();
		Obj("ClothController", world).AddComponent<ClothController>();
	}

	// The player "FPSController" with its camera, weapons and melee trigger.
	static void BuildPlayer()
	{
		// Placed at the root under the name FPSController; Commands' goto finds the player by that
		// name.
		player = Obj("FPSController", null, new Vector3(0, 2, 0));
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>().isKinematic = true;
		player.AddComponent<AudioSource>();
		player.AddComponent<FirstPersonController>();
		player.AddComponent<SwimmingController>();
		// fps points at the player object itself.
		player.AddComponent<PlayerController>().fps = player;

		// The camera sits 0.8 above the player's origin.
		cam = Obj("FirstPersonCharacter", player.transform, new Vector3(0, 0.8f, 0));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		var under = cam.AddComponent<UnderwaterCamera>();
		under.fogColorUnder = new Color(0.1f, 0.3f, 0.4f);
		// GameObject.Find returns only active objects, so FindAny is tried when Find returns
		// nothing.
		under.WaterUp = GameObject.Find("WaterProDaytime") ?? EngineHost.FindAny("WaterProDaytime");
		under.WaterDown = Obj("WaterDown", cam.transform, default(Vector3), false);
		// The events are created so later listeners and invocations do not meet null.
		under.onDown = new UnityEvent();
		under.onUp = new UnityEvent();

		var wc = player.AddComponent<WeaponController>();
		var melee = Obj("MeleeTrigger", cam.transform, new Vector3(0, 0, 1));
		// The melee trigger is a 1×2×2 box one unit in front of the camera.
		wc.meleeTrigger = Box(melee, new Vector3(1, 2, 2), true);
		wc.trigger = melee.AddComponent<MeleeTrigger>();
		var weapons = new List<Weapon>();
		var holder = Obj("Weapons", cam.transform).transform;
		foreach (var stats in items.items)
		{
			if (stats.usingType != ItemUsingType.Equip) continue;
			WeaponRow w;
			// An Equip item missing from WeaponTable gets this default row: Gunsmith, the Knife
			// animation, damage 10, reach 2.5, weight 4, wood 1 and stone 0.5.
			if (!WeaponTable.TryGetValue(stats.type, out w)) w = new WeaponRow(Skills.Gunsmith, AnimationType.Knife, 10, 2.5f, 4, 1, 0.5f);
			var go = Obj(stats.type.ToString(), holder);
			// The bow gets BowWeapon and every other item gets MeleeWeapon. BuildWeapons casts the
			// bow's weapon to BowWeapon, which holds only because of this choice.
			var weapon = (Weapon)go.AddComponent(stats.type == ItemType.Bow ? typeof(BowWeapon) : typeof(MeleeWeapon));
			weapon.itemType = stats.type;
			weapon.skillRecipe = w.skill;
			weapon.animationType = w.anim;
			weapon.baseDamage = w.damage;
			weapon.actionDistance = w.reach;
			weapon.weight = w.weight;
			weapon.actionTime = 0.6f;
			// The sound arrays are empty rather than null.
			weapon.soundActions = new AudioClip[0];
			weapon.soundMiss = new AudioClip[0];
			// The coefficients are written by field name through Set, not by property access.
			Set(weapon, "damageCoefWood", w.wood);
			Set(weapon, "damageCoefStone", w.stone);
			// Fists never wear out (they have no recipe to name in the "is broken" line).
			if (stats.type == ItemType.Fists) Set(weapon, "_durabilityOnUse", 0f);
			// The model starts inactive; BuildWeapons later gives each weapon model a MeshFilter
			// named after the item.
			weapon.weaponModelObject = Obj("Model", go.transform, default(Vector3), false);
			weapons.Add(weapon);
		}
		// The array follows the item table's order, so a weapon's index comes from its row in the
		// table.
		wc.weapons = weapons.ToArray();
	}

	/// <summary>
	/// The constructor's arguments come in the order skill, anim, damage, reach, weight, wood,
	/// stone. The Axe row, for example, reads damage 10, reach 2.5, weight 5, wood 4 and stone 1.
	/// </summary>
	struct WeaponRow
	{
		public Skills skill; public AnimationType anim;
		public float damage, reach, weight, wood, stone;
		public WeaponRow(Skills skill, AnimationType anim, float damage, float reach, float weight, float wood, float stone)
		{
			this.skill = skill; this.anim = anim; this.damage = damage;
			this.reach = reach; this.weight = weight; this.wood = wood; this.stone = stone;
		}
	}

	// Fighting and gathering values of the main held items; the other Equip items of the table get
	// a plain melee row (guns swing too: the game has no firing weapon class).
	static readonly Dictionary<ItemType, WeaponRow> WeaponTable = new Dictionary<ItemType, WeaponRow>
	{
		{ ItemType.Fists, new WeaponRow(Skills.Squirrel, AnimationType.Fist, 3, 2, 2, 1, 0.2f) },
		{ ItemType.Knife, new WeaponRow(Skills.Crafting, AnimationType.Knife, 8, 2, 3, 1, 0.3f) },
		{ ItemType.Axe, new WeaponRow(Skills.Crafting, AnimationType.Axe, 10, 2.5f, 5, 4, 1) },
		{ ItemType.MetalAxe, new WeaponRow(Skills.Crafting, AnimationType.Axe, 14, 2.5f, 5, 6, 1.5f) },
		{ ItemType.ObsidianAxe, new WeaponRow(Skills.Crafting, AnimationType.Axe, 18, 2.5f, 5, 8, 2) },
		{ ItemType.PickAxe, new WeaponRow(Skills.Crafting, AnimationType.Axe, 9, 2.5f, 5, 1, 4) },
		{ ItemType.IcePick, new WeaponRow(Skills.Crafting, AnimationType.Axe, 12, 2.5f, 5, 1, 6) },
		{ ItemType.Sword, new WeaponRow(Skills.Gunsmith, AnimationType.Knife, 20, 3, 6, 1, 0.5f) },
		{ ItemType.Bow, new WeaponRow(Skills.Gunsmith, AnimationType.Bow, 18, 50, 4, 0, 0) },
		{ ItemType.FishingPole, new WeaponRow(Skills.Fishing, AnimationType.FishingPole, 2, 3, 2, 0, 0) },
		{ ItemType.BoneFishing, new WeaponRow(Skills.Fishing, AnimationType.FishingPole, 3, 3, 2, 0, 0) },
		{ ItemType.SewingSet, new WeaponRow(Skills.Clothier, AnimationType.Fist, 1, 2, 1, 0, 0) },
	};

	// The HUD of the playing screen.
	static void BuildHud()
	{
		var gui = UI("GameGUI", canvas);
		// hud's parent is GameGUI; BuildHelpers puts the market there.
		hud = UI("PlayingPanel", gui.transform).transform;
		var stats = UI("Stats", hud).AddComponent<UpdatePlayerStatsText>();
		stats.textHealth = Label("TextHealth", stats.transform);
		stats.textFood = Label("TextFood", stats.transform);
		stats.textEnergy = Label("TextEnergy", stats.transform);
		stats.textOxygen = Label("TextOxygen", stats.transform);
		stats.textGold = Label("TextGold", stats.transform);
		var xp = Label("TextXP", hud);
		xp.gameObject.AddComponent<TextXP>().ind = Img("XPBar", hud);
		Label("TextLevel", hud).gameObject.AddComponent<TextLevel>();
		Label("ScoresText", hud).gameObject.AddComponent<ScoresText>();

		// Completes the DayNightSurvival made in BuildSystems with its HUD labels.
		var dn = EngineHost.FindAny("DayNightSurvival").GetComponent<DayNightSurvival>();
		dn.dayCounter = Label("DayCounter", hud);
		dn.dayNightIndicator = (RectTransform)UI("DayNightIndicator", hud).transform;

		var cooldown = UI("Cooldown", canvas).AddComponent<CooldownController>();
		cooldown.cooldown = Img("CooldownCircle", cooldown.transform, false).gameObject;
		cooldown.cooldownArrow = Img("CooldownArrow", cooldown.transform, false).gameObject;

		var journal = UI("Journal", canvas).AddComponent<LootJournal>();
		journal.container = journal.transform;
		var line = EngineHost.CreatePrefab("JournalLine");
		line.AddComponent<Text>();
		line.AddComponent<Image>();
		journal.linePrefab = line;

		// The WeaponController added in BuildPlayer gets its HUD parts here.
		var wc = player.GetComponent<WeaponController>();
		wc.weaponDurabilityBar = Img("WeaponDurability", hud);
		wc.weaponPercentText = Label("WeaponPercent", hud);
		wc.weaponReloadStats = Label("WeaponReload", hud);

		var swim = player.GetComponent<SwimmingController>();
		swim.JumpButton = Btn("JumpButton", hud);
		var joy = UI("Joystick", canvas);
		// The joystick carries its own Canvas component.
		joy.AddComponent<Canvas>();
		joy.AddComponent<Joystick>();
	}

	// The inventories, the craft, skill and mission windows, and the screens over the game.
	static void BuildPanels()
	{
		// Found with FindAny: many of the objects looked up from here on are built inactive, and
		// GameObject.Find would miss those.
		var gui = EngineHost.FindAny("GameGUI").transform;
		// Each inventory is its own world object; Grid finds each one by this name.
		Obj("Inventory", world).AddComponent<InventoryBackpack>();
		Obj("HotPanelInventory", world).AddComponent<InventoryHotPanel>();
		Obj("BoxInventory", world).AddComponent<BoxPack>();
		Obj("BoxBackpackInventory", world).AddComponent<InventoryBackpackBox>();
		var slot = SlotPrefab();
		var empty = EngineHost.CreatePrefab("EmptySlot");
		empty.AddComponent<Image>();
		var inventory = UI("InventoryPanel", gui, false).transform;
		var box = UI("BoxPanel", gui, false).transform;
		// Slot counts: backpack 24, hot panel 5, box 12, and the backpack view inside the box
		// panel 24. Only the hot panel has no empty-slot prefab.
		Grid<InventoryBackpack>("Inventory", "BackpackGrid", inventory, slot, empty, 24);
		Grid<InventoryHotPanel>("HotPanelInventory", "HotPanel", hud, slot, null, 5);
		Grid<BoxPack>("BoxInventory", "BoxGrid", box, slot, empty, 12);
		Grid<InventoryBackpackBox>("BoxBackpackInventory", "BoxBackpackGrid", box, slot, empty, 24);
		Label("InventoryCount", inventory).gameObject.AddComponent<invenotycount>();
		Label("BoxCount", box).gameObject.AddComponent<boxcount>();
		// The box panel's backpack count uses the same counter component as the inventory count.
		Label("BoxBackpackCount", box).gameObject.AddComponent<invenotycount>();

		// Left empty here; BuildWindows finds these two by name and fills them.
		UI("SkillWindow", gui, false);
		UI("CraftWindow", gui, false);
		var mission = UI("MissionWindow", canvas, false).transform;
		var mc = Obj("MissionController", world).AddComponent<MissionController>();
		mc.titleText = Label("MissionTitle", mission);
		mc.descriptionText = Label("MissionDescription", mission);
		mc.progressTexts = new Text[4];
		for (int i = 0; i < 4; i++) mc.progressTexts[i] = Label("MissionProgress" + i, mission);
		var win = UI("MissionWinWindow", canvas, false);
		mc.winText = Label("MissionWinText", win.transform);

		UI("ScreenWin", canvas, false);
		UI("ScreenLose", canvas, false);
		UI("SmallPointWindow", canvas, false);
		var tutor = UI("Tutorial", canvas, false).AddComponent<TutorialController>();
		tutor.slides = new GameObject[3];
		// Three inactive slides read "Tutorial 1" to "Tutorial 3".
		for (int i = 0; i < 3; i++) tutor.slides[i] = Label("Slide" + i, tutor.transform, "Tutorial " + (i + 1), false).gameObject;
		Label("TextSleeping", canvas, "Sleeping...", false);
		// Both faders are black with alpha 0, so they start fully transparent.
		Img("FaderBlack1", canvas).color = new Color(0, 0, 0, 0);
		Img("FaderBlack2", canvas).color = new Color(0, 0, 0, 0);
	}

	// The craft window, the build preview (Creator), the skill window and the status list.
	static void BuildWindows()
	{
		var craft = EngineHost.FindAny("CraftWindow").transform;
		var recipes = craft.gameObject.AddComponent<RecipesWindow>();
		recipes.recipesGridTrf = UI("RecipeGrid", craft).transform;
		var row = EngineHost.CreatePrefab("RecipeRow");
		var recipeItem = row.AddComponent<RecipeItem>();
		recipeItem.image = row.AddComponent<Image>();
		recipeItem.button = row.AddComponent<Button>();
		// The row prefab's button calls the row's own ItemClick.
		EngineHost.AddPersistentListener(recipeItem.button.onClick, recipeItem.ItemClick);
		recipeItem.text = Label("Text", row.transform);
		recipes.recipeItemPrefab = row;
		// One button for each RecipeList value except None, passing the value's name. Since C# 5 a
		// foreach variable is new on each pass, so each lambda keeps its own value.
		foreach (RecipeList list in Enum.GetValues(typeof(RecipeList)))
			if (list != RecipeList.None) Btn("Button" + list, craft, () => recipes.changeReclist(list.ToString()));

		var details = UI("RecipeDetails", craft).AddComponent<RecipeDetails>();
		details.ingredientContainer = UI("Ingredients", details.transform).transform;
		for (int i = 0; i < 4; i++)
		{
			var ing = Img("Ingredient" + i, details.ingredientContainer).gameObject.AddComponent<IngredientItem>();
			ing.bgrImage = ing.GetComponent<Image>();
			ing.icon = Img("Icon", ing.transform);
			ing.countbgrImage = Img("CountBackground", ing.transform);
			ing.instrumentbgrImage = Img("ToolBackground", ing.transform);
			ing.ingredientText = Label("Name", ing.transform);
			ing.countText = Label("Count", ing.transform);
		}
		details.icon = Img("RecipeIcon", details.transform);
		details.Recname = Label("RecipeName", details.transform);
		var craftButton = Btn("ButtonCraftItem", details.transform, details.Craft);
		details.CraftButton = craftButton.GetComponent<Image>();
		details.CraftButtonText = Label("CraftButtonText", craftButton.transform);
		// The "Not enough space" text starts disabled.
		details.AttText = Label("AttText", details.transform, "Not enough space");
		details.AttText.enabled = false;
		details.soundCraft = details.gameObject.AddComponent<AudioSource>();
		details.earnButton = Btn("EarnButton", details.transform);
		Label("EarnText", details.earnButton.transform);

		var creatorObject = Obj("Creator", world);
		creatorObject.AddComponent<MeshFilter>();
		creatorObject.AddComponent<MeshRenderer>();
		var creator = creatorObject.AddComponent<Creator>();
		creator.soundBuild = creatorObject.AddComponent<AudioSource>();
		creator.btnCreator = Btn("ButtonCreate", hud, creator.CreateObj);
		creator.btnCreatorCancel = Btn("ButtonCreateCancel", hud, creator.CancelCreate);
		creator.horizontalSlider = UI("SliderHorizontal", hud);
		creator.horizontalSlider.AddComponent<Slider>();
		creator.verticalSlider = UI("SliderVertical", hud);
		creator.verticalSlider.AddComponent<Slider>();
		creator.fbGridSize = 0.5f;
		// The build target rides 3 units ahead of the player; the build grid step is 0.5.
		creator.target = Obj("BuildTarget", player.transform, new Vector3(0, 0, 3)).transform;
		creator.On = new Material("BuildOn");
		creator.Of = new Material("BuildOff");

		var skillWindow = EngineHost.FindAny("SkillWindow").transform;
		var skills = Obj("Skills", world).AddComponent<SkillController>();
		skills.freeSkillsText = Label("FreeSkills", skillWindow);
		skills.healthStatText = Label("HealthStat", skillWindow);
		skills.foodStatText = Label("FoodStat", skillWindow);
		skills.energyStatText = Label("EnergyStat", skillWindow);
		skills.skillListContainer = UI("SkillList", skillWindow).transform;
		var skillRow = EngineHost.CreatePrefab("SkillRow");
		var rowView = skillRow.AddComponent<SkillPrefab>();
		rowView.name = Label("Name", skillRow.transform);
		rowView.id = Label("Level", skillRow.transform);
		rowView.icon = Img("Icon", skillRow.transform);
		rowView.bar = StatBar("Bar", skillRow.transform);
		rowView.button = skillRow.AddComponent<UnityEngine.EventSystems.EventTrigger>();
		// The skill row's EventTrigger gets one empty entry.
		rowView.button.triggers.Add(new UnityEngine.EventSystems.EventTrigger.Entry());
		skills.skillRowPrefab = skillRow;
		skills.skills = new List<SkillController.Skill>();
		// One skill entry for each Skills value, each with a white bar.
		foreach (Skills type in Enum.GetValues(typeof(Skills)))
			skills.skills.Add(new SkillController.Skill { name = type.ToString(), skillType = type, barColor = Color.white });

		var statuses = Obj("Statuses", world).AddComponent<StatusController>();
		statuses.statusContainer = UI("StatusList", EngineHost.FindAny("InventoryPanel").transform).transform;
		statuses.iconContainer = UI("StatusIcons", hud).transform;
		// A local function used for both the row prefab and the icon prefab.
		GameObject StatusPrefab(string name)
		{
			var go = EngineHost.CreatePrefab(name);
			var item = go.AddComponent<StatusItem>();
			item.statusIcon = Img("Icon", go.transform);
			item.statusText = Label("Text", go.transform);
			return go;
		}
		statuses.statusPrefab = StatusPrefab("StatusRow");
		statuses.iconPrefab = StatusPrefab("StatusIcon");
		// Status is StatusController's non-public nested type, and its list lives in the field
		// "statuses". Entries are therefore built by Make and added through the IList that Get
		// returns.
		var statusType = typeof(StatusController).GetNestedType("Status", System.Reflection.BindingFlags.NonPublic);
		var statusList = (System.Collections.IList)Get(statuses, "statuses");
		// Each entry names a PlayerData field and a range from −1 to its limit, for example
		// "fulnessCurrent" with −1 to 20.
		object Status(string text, string field, float min, float max) => Make(statusType, ("statusText", text), ("variableName", field),
			("className", "PlayerData"), ("minValue", min), ("maxValue", max), ("textColor", Color.red));
		statusList.Add(Status("Hungry", "fulnessCurrent", -1, 20));
		statusList.Add(Status("Cold", "warmcurrent", -1, 20));
		statusList.Add(Status("Tired", "energyCurrent", -1, 15));
		statusList.Add(Status("Wounded", "healthCurrent", -1, 30));
		statusList.Add(Status("Suffocating", "oxygenCurrent", -1, 30));
		// The fallback entry sets only its text and its color.
		Set(statuses, "allRightStatus", Make(statusType, ("statusText", "All right"), ("textColor", Color.green)));
	}

	// A slot of an inventory grid: the item, its count and its name.
	static GameObject SlotPrefab()
	{
		var slot = EngineHost.CreatePrefab("Slot");
		slot.AddComponent<Image>();
		slot.AddComponent<Button>();
		var item = slot.AddComponent<InventoryItem>();
		item.countText = Label("Count", slot.transform);
		item.nameText = Label("Name", slot.transform);
		// The name label gets a component pointing back at the slot's InventoryItem.
		item.nameText.gameObject.AddComponent<InventoryItemNameRes>().inv = item;
		item.icon = Img("Icon", slot.transform);
		item.durabilityBar = Img("Durability", slot.transform);
		return slot;
	}

	/// <summary>
	/// Finds the inventory component on its owner object by name, puts a GridLayoutGroup under the
	/// parent, and sets the slot prefabs and the size.
	/// </summary>
	static void Grid<T>(string owner, string name, Transform parent, GameObject slot, GameObject empty, int size) where T : InventoryBase
	{
		var inv = EngineHost.FindAny(owner).GetComponent<T>();
		inv.gridLayoutGroup = UI(name, parent).AddComponent<GridLayoutGroup>();
		inv.slotPrefab = slot;
		inv.emptySlotPrefab = empty;
		inv.maxSize = size;
	}

	// The GameController object (GameController, PlayerData, GameSaver) and its Inspector values.
	static void BuildGameController()
	{
		var go = Obj("GameController", world);
		// GameSaver comes first so its Start has taken its references before GameController.Start loads.
		var saver = go.AddComponent<GameSaver>();
		saver.isSaving = true;
		saver.savingBar = StatBar("SavingBar", hud, false);
		gc = go.AddComponent<GameController>();
		var pd = go.GetComponent<PlayerData>();
		gc.saver = saver;
		gc.playerController = player.GetComponent<PlayerController>();
		gc.weaponController = player.GetComponent<WeaponController>();
		gc.clothController = EngineHost.FindAny("ClothController").GetComponent<ClothController>();
		gc.missionController = EngineHost.FindAny("MissionController").GetComponent<MissionController>();
		gc.playerData = pd;
		// Each status built in BuildWindows gets this object in its "gameObject" field.
		// BuildWindows must run first or the list is still empty.
		foreach (var status in (System.Collections.IList)Get(EngineHost.FindAny("Statuses").GetComponent<StatusController>(), "statuses"))
			Set(status, "gameObject", go);
		gc.lootsInRange = new List<Collider>();
		// The camera's Animator is added here, and BuildWeapons reads it back with GetComponent,
		// so both controllers share it.
		gc.cameraAnimator = cam.AddComponent<Animator>();
		pd.redEffectAnimator = Img("RedEffect", canvas).gameObject.AddComponent<Animator>();
		pd.underwaterCamera = cam.GetComponent<UnderwaterCamera>();
		pd.barOxygen = StatBar("OxygenBar", hud, false);

		var sounds = Obj("Sounds", go.transform).transform;
		AudioSource Sound(string name) => Obj(name, sounds).AddComponent<AudioSource>();
		gc.soundEat = Sound("SoundEat");
		gc.soundFry = Sound("SoundFry");
		gc.soundWoodCut = Sound("SoundWoodCut");
		gc.soundStoneCut = Sound("SoundStoneCut");
		gc.soundRadiation = Sound("SoundRadiation");
		gc.soundMain = Sound("SoundMain");
		gc.soundMenu = Sound("SoundMenu");
		gc.soundStep = Sound("SoundStep");
		gc.soundPortal = Sound("SoundPortal");

		var gui = EngineHost.FindAny("GameGUI");
		// A local wrapper around FindAny, used because most of these windows are inactive.
		GameObject Find(string name) => EngineHost.FindAny(name);
		gc.ScreenGameGUI = gui;
		gc.playingPanel = hud.gameObject;
		gc.inventoryPanel = Find("InventoryPanel");
		// inventorywindow and inventoryPanel are the same object.
		gc.inventorywindow = gc.inventoryPanel;
		gc.boxPanel = Find("BoxPanel");
		gc.craftwindow = Find("CraftWindow");
		gc.skillWindow = Find("SkillWindow");
		gc.missionWindow = Find("MissionWindow");
		gc.missionWinWindow = Find("MissionWinWindow");
		gc.smallPointWindow = Find("SmallPointWindow");
		gc.smallPointMoney = Label("SmallPointMoney", gc.smallPointWindow.transform);
		gc.smallPointXp = Label("SmallPointXp", gc.smallPointWindow.transform);
		gc.ScreenWin = Find("ScreenWin");
		gc.ScreenLose = Find("ScreenLose");
		gc.tutor = Find("Tutorial").GetComponent<TutorialController>();
		gc.joy = Find("Joystick");
		gc.joystickImage = Img("JoystickImage", gc.joy.transform);
		gc.daynight = Find("DayNightSurvival").GetComponent<DayNightSurvival>();
		gc.cooldown = Find("Cooldown").GetComponent<CooldownController>();
		gc.lootJournal = Find("Journal").GetComponent<LootJournal>();
		gc.fog = Find("FogOfWar").GetComponent<FogOfWar>();
		gc.buildsaver = Find("BuildSaver").GetComponent<BuildSaver>();
		gc.textSleeping = Find("TextSleeping");
		gc.faderBlack1 = Find("FaderBlack1").GetComponent<Image>();
		gc.faderBlack2 = Find("FaderBlack2").GetComponent<Image>();
		gc.btnLoot = Btn("ButtonLoot", hud, gc.WantToLootTheItem);
		// The loot button starts hidden, and so do the sleep and rough-sleep buttons.
		gc.btnLoot.SetActive(false);
		gc.btnSleep = TriggerBtn("ButtonSleep", hud, false).gameObject;
		gc.roughSleep = Btn("ButtonRoughSleep", hud, gc.BtnRoughSleep);
		gc.roughSleep.SetActive(false);

		var armor = Find("InventoryPanel").transform;
		// Six armor slots under the inventory panel, each an image with a name label.
		ArmoryItemSprite Slot(string name)
		{
			var view = Img(name, armor).gameObject.AddComponent<ArmoryItemSprite>();
			view.nameText = Label(name + "Name", view.transform);
			return view;
		}
		gc.Head = Slot("Head");
		gc.Body = Slot("Body");
		gc.Lags = Slot("Lags");
		gc.Hands = Slot("Hands");
		gc.Steps = Slot("Steps");
		gc.Bag = Slot("Bag");

		// The buttons of the screens, with the calls the scene set on them.
		var missionWindow = gc.missionWindow;
		// Closing the mission window hides it, shows the GUI and unpauses, in that order.
		Btn("ButtonCloseMission", missionWindow.transform, () => missionWindow.SetActive(false), () => gui.SetActive(true), () => gc.SetPause(false));
		var missionWin = gc.missionWinWindow;
		Btn("ButtonCloseMissionWin", missionWin.transform, () => missionWin.SetActive(false));
		var inventory = gc.inventoryPanel;
		var statuses = Find("Statuses").GetComponent<StatusController>();
		// Opening the inventory hides the HUD, pauses the game and refreshes the statuses with
		// true.
		Btn("ButtonInventory", hud, () => inventory.SetActive(true), () => hud.gameObject.SetActive(false), () => gc.SetPause(true), () => statuses.UpdateStatus(true));
		var craft = gc.craftwindow;
		Btn("ButtonCraft", hud, () => craft.SetActive(true), () => hud.gameObject.SetActive(false), () => gc.SetPause(true));
		Btn("ButtonCloseCraft", craft.transform, () => craft.SetActive(false), () => hud.gameObject.SetActive(true), () => gc.SetPause(false));
		var skillWindow = gc.skillWindow;
		var skills = Find("Skills").GetComponent<SkillController>();
		Btn("ButtonSkills", hud, () => skillWindow.SetActive(true), skills.UpdateInterface, () => hud.gameObject.SetActive(false), () => gc.SetPause(true));
		Btn("ButtonCloseSkills", skillWindow.transform, () => skillWindow.SetActive(false), () => hud.gameObject.SetActive(true), () => gc.SetPause(false));
		Btn("ButtonCloseInventory", inventory.transform, gc.CloseInventory);
		// Closing the box calls poot2backpack before CloseInventory.
		Btn("ButtonCloseBox", gc.boxPanel.transform, gc.poot2backpack, gc.CloseInventory);
		var small = gc.smallPointWindow;
		Btn("ButtonCloseSmallPoint", small.transform, () => small.SetActive(false), () => gc.SetPause(false));
		Btn("ButtonTutor", hud, gc.OpenTutor);
		Btn("ButtonNextSlide", gc.tutor.transform, gc.tutor.NextSlide);
		Btn("ButtonContinue", gc.ScreenLose.transform, gc.RecurrectPlayer);
		Btn("ButtonReplay", gc.ScreenLose.transform, gc.PrepareToReplay);
		// BuildSaving adds one more button to this screen, ButtonReplayAds.
		Btn("ButtonMenu", gc.ScreenLose.transform, gc.LoadMenu);
	}

	/// <summary>
	/// The method shares its name with the StatBar component. As a return type and a type argument
	/// the name means the type.
	/// </summary>
	static StatBar StatBar(string name, Transform parent, bool active = true)
	{
		var bar = UI(name, parent, active).AddComponent<StatBar>();
		bar.fill = Img("Fill", bar.transform);
		bar.text = Label("Text", bar.transform);
		return bar;
	}
}
