using UnityEngine;

/// <summary>
/// The backpack as shown beside an open chest. Clicking a slot moves the item into the box.
/// </summary>
public class InventoryBackpackBox : InventoryBase
{
	static InventoryBackpackBox _instance;

	public static InventoryBackpackBox Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InventoryBackpackBox>();
			return _instance;
		}
	}

	protected override ItemUsingType SlotUse(ItemType type)
	{
		return ItemUsingType.Poot;
	}

	/// <summary>
	/// Shows the backpack's items and size.
	/// </summary>
	public void GatherAllitem()
	{
		Clear();
		InventoryBackpack backpack = InventoryBackpack.Instance;
		maxSize = backpack.maxSize;
		foreach (InventoryItem item in backpack.itemsDictionary.Values)
			UpdateItemCount(item.type, item.count);
		UpdateEmptyButtons();
	}
}
