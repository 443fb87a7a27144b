using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's item and recipe tables, loaded from Resources/items.json and Resources/recipes.json.
/// </summary>
public class ItemsSetup : MonoBehaviour
{
	static ItemsSetup _instance;

	/// <summary>
	/// Found in the scene on first access; the tables are loaded at once if Awake has not run yet.
	/// </summary>
	public static ItemsSetup Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ItemsSetup>();
				if (_instance != null)
					_instance.Load();
			}
			return _instance;
		}
	}

	public Dictionary<ItemType, ItemStats> itemsDictionary;
	public List<CraftingRecipe> recipes;

	/// <summary>
	/// Layout of both files. JsonUtility has no polymorphism, so each stats class has its own array.
	/// </summary>
	[Serializable]
	public class Tables
	{
		public ItemStats[] items;
		public FoodStats[] foods;
		public ClothesStats[] clothes;
		public List<CraftingRecipe> recipes;
	}

	void Awake()
	{
		Load();
	}

	void Load()
	{
		if (itemsDictionary != null)
			return;
		itemsDictionary = new Dictionary<ItemType, ItemStats>();
		Tables items = JsonUtility.FromJson<Tables>(Resources.Load<TextAsset>("items").text);
		Add(items.items);
		Add(items.foods);
		Add(items.clothes);
		recipes = JsonUtility.FromJson<Tables>(Resources.Load<TextAsset>("recipes").text).recipes ?? new List<CraftingRecipe>();
	}

	void Add(ItemStats[] list)
	{
		if (list == null)
			return;
		foreach (ItemStats stats in list)
		{
			if (stats.buildMode != buildMode.None)
				stats.prefab = Resources.Load<GameObject>("Prefabs/" + stats.type);
			itemsDictionary[stats.type] = stats;
		}
	}

	/// <summary>
	/// Null for a type not in the table.
	/// </summary>
	public ItemStats GetStats(ItemType type)
	{
		ItemStats stats;
		return itemsDictionary.TryGetValue(type, out stats) ? stats : null;
	}

	/// <summary>
	/// The display name; the enum name for a type not in the table.
	/// </summary>
	public string GetName(ItemType type)
	{
		ItemStats stats = GetStats(type);
		return stats != null ? stats.itemName : type.ToString();
	}

	public Sprite GetItemSprite(ItemType type)
	{
		ItemStats stats = GetStats(type);
		return stats != null ? stats.inventoryItemSprite : null;
	}

	/// <summary>
	/// The first recipe with that result, or null.
	/// </summary>
	public CraftingRecipe GetRecipe(ItemType result)
	{
		return recipes.Find(r => r.result == result);
	}

	/// <summary>
	/// The ItemType named by its ToString(); None when no member has that name.
	/// </summary>
	public ItemType GetType(string name)
	{
		ItemType type;
		return Enum.TryParse(name, out type) ? type : ItemType.None;
	}
}
