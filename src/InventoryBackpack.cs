using UnityEngine;

/// <summary>
/// The player's backpack: one slot per item type, up to maxSize types.
/// </summary>
public class InventoryBackpack : InventoryBase
{
	static InventoryBackpack _instance;

	public static InventoryBackpack Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InventoryBackpack>();
			return _instance;
		}
	}

	/// <summary>
	/// Free slots; the type does not matter, as each type takes one slot.
	/// </summary>
	public int FreeSpaceForItem(ItemType type)
	{
		return maxSize - CurrentSize;
	}

	void OnEnable()
	{
		// Bag slots may have changed while the panel was closed.
		UpdateEmptyButtons();
	}
}
