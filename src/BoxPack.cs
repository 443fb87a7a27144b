using UnityEngine;

/// <summary>
/// The open chest's contents in the chest screen. Clicking a slot moves the item to the backpack.
/// </summary>
public class BoxPack : InventoryBase
{
	static BoxPack _instance;

	public static BoxPack Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<BoxPack>();
			return _instance;
		}
	}

	/// <summary>
	/// The chest being shown.
	/// </summary>
	public Chest loot;

	protected override ItemUsingType SlotUse(ItemType type)
	{
		return ItemUsingType.Loot;
	}

	public void UpdateItemCount(ItemType[] types, int[] counts)
	{
		for (int i = 0; i < types.Length; i++)
			UpdateItemCount(types[i], counts[i]);
	}
}
