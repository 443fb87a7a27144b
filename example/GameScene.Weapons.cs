// The scene's part for weapons and hunting: the bow's arrow, the metal trap's build prefab, the
// animals, a tree and a rock to hit, the enchantment glow, and a weapon crate to loot the weapons from.
using UnityEngine;
using static Kit;

public static partial class GameScene
{
	static GameObject arrowPrefab;

	static partial void RegisterWeapons()
	{
		// A holder with the arrow inside (Arrow.Awake takes its parent). The ConstantForce pushes it
		// along its own forward once shot (drag holds it near 36 units a second) and a little down,
		// for the gravity the stand-in lacks, so a miss lands and is removed.
		arrowPrefab = EngineHost.CreatePrefab("ArrowHolder");
		var arrow = Obj("Arrow", arrowPrefab.transform);
		Box(arrow, new Vector3(0.1f, 0.1f, 0.8f)).enabled = false;
		var body = arrow.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.mass = 0.1f;
		body.drag = 5;
		var force = arrow.AddComponent<ConstantForce>();
		force.relativeForce = new Vector3(0, 0, 20);
		force.force = new Vector3(0, -0.5f, 0);
		force.enabled = false;
		arrow.AddComponent<Arrow>();

		// The placed metal trap: two jaws, a trigger around it and a body that jumps when it springs.
		var trap = Resources.Load<GameObject>("Prefabs/BMetalTrap");
		var t = trap.AddComponent<Trap>();
		t.p1 = Obj("Jaw1", trap.transform).transform;
		t.p2 = Obj("Jaw2", trap.transform).transform;
		Box(trap, new Vector3(2, 2, 2), true);
		trap.AddComponent<Rigidbody>();
	}

	static partial void BuildWeapons()
	{
		var wc = player.GetComponent<WeaponController>();
		wc.handAnimator = Obj("Hands", cam.transform).AddComponent<Animator>();
		wc.cameraAnimator = cam.GetComponent<Animator>();
		foreach (var w in wc.weapons)
			w.weaponModelObject.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = w.itemType.ToString() };
		var bow = (BowWeapon)wc.GetWeapon(wc.GetNumber(ItemType.Bow));
		bow.arrowPrefab = arrowPrefab;
		// At the camera, so the arrow leaves along the aim.
		bow.arrowHolder = Obj("ArrowSpawn", cam.transform).transform;

		var glow = Obj("MagicWeaponParticles", cam.transform);
		glow.AddComponent<ParticleSystem>();
		glow.AddComponent<MagicWeaponParticles>();
		Obj("sndTrap", world).AddComponent<AudioSource>();

		Animal("Boar", new Vector3(10, 2, 20), 30, (ItemType.Meat, 2, 2), (ItemType.Leather, 1, 1));
		Animal("Deer", new Vector3(-10, 2, 20), 40, (ItemType.Meat, 3, 3), (ItemType.Bone, 1, 1));
		Resource("Tree", new Vector3(20, 3, -10), Skills.Lumbering, ItemType.Wood).ArmorClassWood = 1;
		Resource("Rock", new Vector3(-20, 1.5f, -10), Skills.Mining, ItemType.Stone).ArmorClassStone = 1;

		Pickup("WeaponCrate", new Vector3(0, 2, -20), 0, Skills.Squirrel, false, (ItemType.Knife, 1, 1), (ItemType.Axe, 1, 1),
			(ItemType.PickAxe, 1, 1), (ItemType.Sword, 1, 1), (ItemType.Bow, 1, 1), (ItemType.BMetalTrap, 1, 1));
	}

	// An animal 2 units tall (it meets the camera's aim and the melee trigger) whose carcass is
	// looted through its trigger, off while it lives.
	static void Animal(string name, Vector3 position, float health, params (ItemType item, int min, int max)[] loot)
	{
		var go = Obj(name, world, position, false);
		go.tag = "Animal";
		Box(go, new Vector3(1, 2, 1.5f));
		Box(go, new Vector3(3, 2, 3), true);
		var carcass = go.AddComponent<LootItem>();
		carcass.skill = Skills.Hunting;
		carcass.loot = Loots(loot);
		go.AddComponent<BotController>().healthMax = health;
		go.SetActive(true);
	}

	static TreeController Resource(string name, Vector3 position, Skills skill, ItemType item)
	{
		var go = Obj(name, world, position);
		Box(go, new Vector3(1, 4, 1));
		var tree = go.AddComponent<TreeController>();
		tree.skill = skill;
		tree.loot = Loots((item, 3, 3));
		return tree;
	}
}
