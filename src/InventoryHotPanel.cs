using UnityEngine;

/// <summary>
/// The quick bar: mirrors the backpack's counts for up to maxSize item types.
/// </summary>
public class InventoryHotPanel : InventoryBase
{
	static InventoryHotPanel _instance;

	public static InventoryHotPanel Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InventoryHotPanel>();
			return _instance;
		}
	}

	/// <summary>
	/// Adds to a held type; a new type only while a slot is free, with the backpack's count.
	/// </summary>
	public override void UpdateItemCount(ItemType type, int add)
	{
		if (!HaveItem(type))
		{
			if (add <= 0 || CurrentSize >= maxSize)
				return;
			InventoryBackpack backpack = InventoryBackpack.Instance;
			if (backpack != null && backpack.HaveItem(type))
				add = backpack.GetItemCount(type);
		}
		base.UpdateItemCount(type, add);
	}

	/// <summary>
	/// Puts a backpack slot's type on the bar; a type already there is kept as it is.
	/// </summary>
	public void AddItem(InventoryItem item)
	{
		if (!HaveItem(item.type))
			UpdateItemCount(item.type, item.count);
	}
}
