// The scene's part for gathering, chests and using items: pickups with loot lists and trigger
// colliders near the start, a chest with supplies, and the debug buttons wired to
// GameController.LootTheItem(int), ConsumeItem(int) and UseItem(int).
using System.Collections.Generic;
using UnityEngine;
using static Kit;

public static partial class GameScene
{
	static partial void BuildGathering()
	{
		Pickup("Bush", new Vector3(4, 2, 7), 5, Skills.Squirrel, true, (ItemType.Berries, 2, 3), (ItemType.Wood, 1, 2));
		Pickup("Stone", new Vector3(8, 2, 7), 2, Skills.Mining, false, (ItemType.Stone, 3, 4));
		Pickup("Flower", new Vector3(4, 2, 11), 1, Skills.Squirrel, true, (ItemType.Flower, 1, 1), (ItemType.Fiber, 2, 3));

		// The chest's own LootItem holds no items: its contents are the Chest's list.
		var chest = Pickup("Chest", new Vector3(-4, 2, 7), 20, Skills.Squirrel, false);
		var box = chest.AddComponent<Chest>();
		box.maxCapacitySize = 10;
		box.loot = Loots((ItemType.Wood, 5, 5), (ItemType.Coconut, 2, 2), (ItemType.Knife, 1, 1), (ItemType.YHat, 1, 1),
			(ItemType.SmallBag, 1, 1), (ItemType.Bag, 1, 1), (ItemType.BFloor, 1, 1));

		// Int arguments, as Unity's persistent calls take them.
		var debug = UI("DebugPanel", hud).transform;
		Btn("ButtonAddWood", debug, () => gc.LootTheItem((int)ItemType.Wood));
		Btn("ButtonUseWood", debug, () => gc.ConsumeItem((int)ItemType.Wood));
		Btn("ButtonBuildFloor", debug, () => gc.UseItem((int)ItemType.BFloor));
	}

	// Built inactive, so LootItem's Awake keeps the loot it respawns with.
	static GameObject Pickup(string name, Vector3 position, int money, Skills skill, bool addSkill, params (ItemType item, int min, int max)[] loot)
	{
		var go = Obj(name, world, position, false);
		Box(go, new Vector3(2, 2, 2), true);
		var item = go.AddComponent<LootItem>();
		item.money = money;
		item.skill = skill;
		item.addSkill = addSkill;
		item.loot = Loots(loot);
		go.SetActive(true);
		return go;
	}

	static List<Loot> Loots(params (ItemType item, int min, int max)[] loot)
	{
		var list = new List<Loot>();
		foreach (var l in loot) list.Add(new Loot { item = l.item, minCount = l.min, maxCount = l.max, name = l.item.ToString() });
		return list;
	}
}
