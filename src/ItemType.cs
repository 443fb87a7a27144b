/// <summary>
/// Defines shared enumerations for items, bots, zones, quests, recipes, skills and equipment.
/// Several of them split their members into numbered bands with explicit starting values. For
/// example, ItemType starts weapons at 0, foods at 100, resources at 300, others at 500, armor at
/// 559 and a later block at 700. Members without a value count on from the last explicit one, so
/// inserting or removing a member shifts every later value in its band.
/// </summary>
public enum AnimationType {
	Fist,
	Knife,
	Axe,
	
	/// <summary>
	/// Bow starts a new band at 100, so FishingPole is 101, and Gun is fixed at 200.
	/// </summary>
	Bow = 100,
	FishingPole,
	
	Gun = 200,
}

public enum AppType{
	GooglePlay_iOsFree,
	Amazon_iOsFull
}

public enum AutoTileMode {
	Corner,
	Slope,
	Background,
}

public enum BotAggressiveness {
	Flee,
	Weak,
	Calm,
	Aggressive,
}

/// <summary>
/// BotSounds has no access modifier, so it is internal to the assembly.
/// </summary>
enum BotSounds {
	Attack,
	GetHit,
	Death
}

public enum BotState {
	Idle,
	Walk,
	Run,
	Death,
	Attack,
}

public enum BotType {
	Ground,
	Bird,
	Fish,
}

public enum CornerDirection {
    None,
    ForwardSlash,
    BackwardSlash
}

public enum GameMode{
	/// <summary>
	/// Values start at 1, so the default value 0 of GameMode matches no named member.
	/// </summary>
	Missions = 1,
	Survival = 2,
}

public enum GameState {
	Play,
	Pause,
	Win,
	Lose,
	Tutorial,
}

public enum IslandZoneType {
	None,
	Green,
	Jungle,
	Desert,
	City,
	Ice,
	Rocks,
	Vulcano,
}

public enum ItemClass {
	Weapon,
	Food,
	Others,
	Clothes = 100
}

public enum ItemType {
	/// <summary>
	/// Because None is -1 and Fists is 0, the default value of ItemType is Fists, not None.
	/// </summary>
	None = -1,
	// WEAPONS
	// Tools
	Fists = 0,
	PickAxe,
	Knife,
	MetalAxe,
	Axe,
	// Weapon
	Sword,
	Spear,
	Pistol,
	Bow,
	Arrow,
	Rifle,
	// Others
	FishingPole,
	Dagger,

	// FOODS
	Coconut = 100,
	Banana,
	Potatoes,
	Berries,
	HealthPack,
	Fish,
	Meat,
	FriedMeat,
	Chocolate,
	Soda,
	Unused2,
	Drugs,
	HealPotion,

	// RESOURCESES
	Wood = 300,
	Stone,
	Iron,
	Flower,
	Water,
	Stick,
	Campfire,
	Matches,
	// OTHERS
	Map = 500,
	Daybook,
	Flashlight,
	Sunglasses,
	Sandwatches,
	TownSign,
	Newspaper,
	Radio,
	AntiRadSuit,
	AirTank,
	Portal,
	Cave,
	// CHEMISTRY
	AnimalSkin,
	Charcoal,
	Flint,
	Fiber,
	Cloth,
	Leather,
	Rope,
	CornSeed,
	SunflowerSeed,
	CarrotSeed,
	Carrot,
	Oil,
	ClothShirt,
	ClothPlants,
	ClothBoots,
	FirstAidAdd,
	// BUILDINGS
	BFloor,
	BWall,
	BWallWW,
	BWallWD,
	BTable,
	BTableM,
	BTableS,
	BStair,
	BBox,
	BBed,
	BRoof,
	BTorch,
	BTableW,
	BTableA,
	BTableB,
	BMetalTrap,
	BWallS,
	BWallSWW,
	BWallSWD,
	BWallSWD2,
	BRoofS,
	BWallSWR,
	Well,
	railing1,
	railing2,
	railing3,
	railing4,
	railing5,
	BFloor1,
	BFloor2,
	Torch,
	//ARMOR
	YHat = 559,
	YBody,
	YHands,
	YLags,
	YSteps,
	//Building materials
	Nail,
	//Vehicles
	Boat,
	
	MHat,
	MChest,
	MBoots,
	MHands,
	MLags,
	Unused,
	FriedFish,
	//Bags
	SmallBag,
	Bag,
	BigBag,
	Bone,
	Slime,
	AntiRad,
	SVD,
	Knife_1,
	Hammer,
	Hammer_b,
	Bat,
	Plunger,
	CrowBar,
	Shovel,
	HockeyStick,
	Pipe,
	Ak,
	Pistol_01,
	Mp5,
	PistolBullet,
	RifleBullet,
	GunPowder,
	FlintPowder,
	LHat,
	LBody,
	LHands,
	LLags,
	LSteps,
	SewingSet,
	/// <summary>
	/// MagicCrystal jumps to 700 after SewingSet at 601, and its block runs to Corn at 726.
	/// </summary>
	MagicCrystal = 700,
	TownPortal,
	Saw,
	IcePick,
	ObsidianAxe,
	BoneFishing,
	ObsidianSword,
	IceSword,
	BoneSword,
	Ice,
	Obsidian,
	CoolHat, 
	CoolShirt,
	Mittens,
	Fur,
	IronPants,
	IronGlovers,
	IronBoots,
	IronArmor,
	IronHelmet,
	MansFood,
	Fireplace,
	IceBoat,
	BoneBoat,
	ObsidianBoat,
	Pizza,
	Corn
}

public enum ItemUsingType {
	/// <summary>
	/// NotSet is -1, which leaves None at 0 as the default value.
	/// </summary>
	NotSet = -1,
	None,
	Eat,
	Use,
	Equip,
	PlayPhrase,
	Loot,
	Poot,
	Wear,
	Enchant,
	Teleport
}

public enum Quest{
	None,
	DestroyStone,
	CollectBox,
	CraftKnife,
	CraftAxe,
	DestroyTreeWithAxe,
	CraftPickaxe,
	CollectStoneWithPickaxe,
	KillAnimal,
	CraftCampfire,
	CraftMeat,
	CraftFishingrod,
	CollectFish,
	FryFish,
	SleepOnBed,
	CraftGlovers,
	KillBigAnimal,
	CraftBoat,
	CraftFoundation,
	CraftWall,
	CraftRoof,
	GetToBoat,
	/// <summary>
	/// KillBigAnimal2 restarts at 101; the quests above run from None at 0 to GetToBoat at 21.
	/// </summary>
	KillBigAnimal2 = 101,
	FindStar,
	GetMeat,
	CollectWood,
	CollectStone,
	CollectFiber
}

public enum RecipeList {
	None = -1,
	Tools,
	Weapons,
	Foods,
	Chemistry,
	Buildings,
	Materials,
	Armor,
	Furniture
}

public enum ResourceType {
	Bush = 1,
	SmallBush,
	Tree,
	Palm,
	Stone,
	Iron,
	Ice,
	Obsidian,
	Chest,
	Crystal,
	Bone
}

public enum Skills{
	Building = 1,
	Squirrel,
	Fishing,
	Crafting,
	Clothier,
	Hunting,
	Lumbering,
	Gunsmith,
	Cooking,
	Health,
	Mining,
	Stamina,
	Starve
}

public enum Slot {
	head = 1,
	body,
	lags,
	hand,
	steps,
	bag
}

public enum itemsGrade{
	None = -1,
	Map,
	Low,
	Normal,
	Rare,
}

public enum buildMode{
	None,
	Normal,
	OnlyFloorCraft
}
