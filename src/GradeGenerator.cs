/*
 * Builds random loot lists for a given grade. The first access to Instance finds the scene
 * component and sorts every ItemType known to ItemsSetup into lists by grade. GenerateLoot takes
 * that grade's Chance settings and rolls a percentage for each slot. Each roll that passes adds a
 * Loot entry made by GenLoot from the matching list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GradeGenerator : MonoBehaviour {
	private static GradeGenerator _instance;

	/// <summary>
	/// These inspector lists are replaced in CollectItems, so any values set in the inspector are
	/// overwritten on the first Instance access.
	/// </summary>
	[SerializeField] private List<ItemType> mapGradeItems;
	[SerializeField] private List<ItemType> lowGradeItems;
	[SerializeField] private List<ItemType> normalGradeItems;
	[SerializeField] private List<ItemType> rareGradeItems;

	private Dictionary<ItemType, ItemStats> items;

	/// <summary>
	/// If no GradeGenerator exists in the scene, CollectItems is called on null and throws.
	/// </summary>
	public static GradeGenerator Instance {
		get{ 
			if (_instance == null) {
				_instance = FindObjectOfType<GradeGenerator> ();
				_instance.CollectItems ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A grade not listed in the switch keeps every field at zero. It then has no slots, and
	/// GenerateLoot returns an empty list.
	/// </summary>
	private Chance GetChance(itemsGrade grade) {
		Chance chance = new Chance ();
		switch (grade) {
		case itemsGrade.Map:
			chance.countLSlot = 1;
			chance.countLObjmin = 2;
			chance.countLObjmax = 8;
			chance.countNSlot = 1;
			chance.countNObjmin = 1;
			chance.countNObjmax = 2;
			chance.countRSlot = 1;
			chance.countRObjmin = 1;
			chance.countRObjmax = 2;
			chance.LowK = 50;
			chance.NormalK = 15;
			chance.Rare = 5;
			break;
		case itemsGrade.Low:
			chance.countLSlot = 2;
			chance.countLObjmin = 2;
			chance.countLObjmax = 8;
			chance.countNSlot = 1;
			chance.countNObjmin = 1;
			chance.countNObjmax = 2;
			chance.countRSlot = 0;
			chance.countRObjmin = 0;
			chance.countRObjmax = 0;
			chance.LowK = 100;
			chance.NormalK = 25;
			chance.Rare = -1;
			break;
		case itemsGrade.Normal:
			chance.countLSlot = 2;
			chance.countLObjmin = 2;
			chance.countLObjmax = 8;
			chance.countNSlot = 1;
			chance.countNObjmin = 1;
			chance.countNObjmax = 2;
			chance.countRSlot = 1;
			chance.countRObjmin = 1;
			chance.countRObjmax = 2;
			chance.LowK = 100;
			chance.NormalK = 75;
			chance.Rare = 10;
			break;
		case itemsGrade.Rare:
			chance.countLSlot = 2;
			chance.countLObjmin = 2;
			chance.countLObjmax = 8;
			chance.countNSlot = 2;
			chance.countNObjmin = 1;
			chance.countNObjmax = 2;
			chance.countRSlot = 1;
			chance.countRObjmin = 1;
			chance.countRObjmax = 2;
			chance.LowK = 100;
			chance.NormalK = 75;
			chance.Rare = 50;
			break;
		}

		return chance;
	}

	private void CollectItems() {
		items = ItemsSetup.Instance.itemsDictionary;

		mapGradeItems = new List<ItemType> ();
		lowGradeItems = new List<ItemType> ();
		normalGradeItems = new List<ItemType> ();
		rareGradeItems = new List<ItemType> ();

		// An item whose type has no entry in ItemsSetup goes into no list.
		foreach (var key in System.Enum.GetValues(typeof(ItemType))) {
			ItemType item = (ItemType)key;
			if (!items.ContainsKey (item))
				continue;

			if (items [item].Grade == itemsGrade.None)
				mapGradeItems.Add (item);

			if (items [item].Grade == itemsGrade.Low)
				lowGradeItems.Add (item);

			if (items [item].Grade == itemsGrade.Normal)
				normalGradeItems.Add (item);

			if (items [item].Grade == itemsGrade.Rare)
				rareGradeItems.Add (item);
		}

	}

	public Loot GenLoot(int min, int max, List<ItemType> list) {
			
		Loot res = new Loot ();
		// The pick is uniform over the list. An empty list makes Random.Range return 0, and
		// list[0] throws.
		res.item = list [Random.Range (0, list.Count)];
		res.name = res.item.ToString ();
		// From min to max, both included.
		res.maxCount = Random.Range (min, max + 1);
		// Setting minCount equal to maxCount fixes the count. With min 2 and max 8, the count is a
		// single value from 2 to 8.
		res.minCount = res.maxCount;

		return res;
	}

	public List<Loot> GenerateLoot(itemsGrade grade) {
		List<Loot> res = new List<Loot> ();
		Chance chance = GetChance (grade);

		for (int i = 0; i < chance.countLSlot; ++i) {
			// The integer Random.Range(0, 100) returns 0 to 99, and "<=" passes K+1 of those
			// values. LowK 50 gives 51%, 100 always passes, and -1 never passes. Rare 10 gives an
			// 11% chance.
			if (Random.Range (0, 100) <= chance.LowK) {
				res.Add (GenLoot (chance.countLObjmin, chance.countLObjmax, lowGradeItems));
			}
		}
		for (int i = 0; i < chance.countNSlot; ++i) {
			if (Random.Range (0, 100) <= chance.NormalK) {
				res.Add (GenLoot (chance.countNObjmin, chance.countNObjmax, normalGradeItems));
			}
		}
		for (int i = 0; i < chance.countRSlot; ++i) {
			if (Random.Range (0, 100) <= chance.Rare) {
				res.Add (GenLoot (chance.countRObjmin, chance.countRObjmax, rareGradeItems));
			}
		}

		return res;
	}

	/// <summary>
	/// For each tier, holds the roll threshold in percent, the number of slots rolled, and the item
	/// count range.
	/// </summary>
	private struct Chance {
		public float LowK;
		public int countLSlot;
		public int countLObjmin;
		public int countLObjmax;

		public float NormalK;
		public int countNSlot;
		public int countNObjmin;
		public int countNObjmax;

		public float Rare;
		public int countRSlot;
		public int countRObjmin;
		public int countRObjmax;
	}
}
