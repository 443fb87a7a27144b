using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slot logic shared by the inventories: one slot (an InventoryItem with a count) per item type,
/// made from slotPrefab under the grid; a slot goes when its count reaches 0.
/// </summary>
public abstract class InventoryBase : MonoBehaviour
{
	public int maxSize = 24;
	/// <summary>
	/// The slot grid; slots and empty placeholders are its children.
	/// </summary>
	public GridLayoutGroup gridLayoutGroup;
	/// <summary>
	/// A slot: InventoryItem and Button on the root.
	/// </summary>
	public GameObject slotPrefab;
	/// <summary>
	/// Placeholder shown for each free slot; none when unset.
	/// </summary>
	public GameObject emptySlotPrefab;

	public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();

	List<GameObject> emptySlots = new List<GameObject>();

	/// <summary>
	/// Used slots.
	/// </summary>
	public int CurrentSize
	{
		get { return itemsDictionary.Count; }
	}

	public bool HaveItem(ItemType type)
	{
		return itemsDictionary.ContainsKey(type);
	}

	public int GetItemCount(ItemType type)
	{
		InventoryItem slot;
		return itemsDictionary.TryGetValue(type, out slot) ? slot.count : 0;
	}

	/// <summary>
	/// What a click on a slot of this inventory does; by default the item's own usage.
	/// </summary>
	protected virtual ItemUsingType SlotUse(ItemType type)
	{
		ItemStats stats = ItemsSetup.Instance.GetStats(type);
		return stats != null ? stats.usingType : ItemUsingType.None;
	}

	/// <summary>
	/// Adds to the type's slot, or makes the slot when add is positive; removes it at 0.
	/// </summary>
	public virtual void UpdateItemCount(ItemType type, int add)
	{
		InventoryItem slot;
		if (!itemsDictionary.TryGetValue(type, out slot))
		{
			if (add <= 0)
				return;
			GameObject go = Instantiate(slotPrefab, gridLayoutGroup.transform);
			go.name = name + "_" + type;
			slot = go.GetComponent<InventoryItem>();
			slot.type = type;
			slot.count = 0;
			slot.usingType = SlotUse(type);
			go.GetComponent<Button>().onClick.AddListener(slot.Click);
			itemsDictionary.Add(type, slot);
			UpdateEmptyButtons();
		}
		slot.count += add;
		if (slot.count > 0)
		{
			slot.UpdateChildrens();
			return;
		}
		itemsDictionary.Remove(type);
		Drop(slot);
		UpdateEmptyButtons();
	}

	// Hidden at once (Destroy waits for the frame's end), so the name finds no stale slot.
	static void Drop(InventoryItem slot)
	{
		slot.gameObject.SetActive(false);
		Destroy(slot.gameObject);
	}

	public void RemoveItem(ItemType type, int count)
	{
		if (HaveItem(type))
			UpdateItemCount(type, -count);
	}

	/// <summary>
	/// Refreshes every slot's labels.
	/// </summary>
	public void UpdateCountText()
	{
		foreach (InventoryItem slot in itemsDictionary.Values)
			slot.UpdateChildrens();
	}

	/// <summary>
	/// Rebuilds the placeholders, one per free slot, after the filled slots.
	/// </summary>
	public void UpdateEmptyButtons()
	{
		if (emptySlotPrefab == null)
			return;
		foreach (GameObject go in emptySlots)
			Destroy(go);
		emptySlots.Clear();
		for (int i = CurrentSize; i < maxSize; i++)
		{
			GameObject go = Instantiate(emptySlotPrefab, gridLayoutGroup.transform);
			go.name = name + "_Empty";
			emptySlots.Add(go);
		}
	}

	/// <summary>
	/// Removes every slot.
	/// </summary>
	public void Clear()
	{
		foreach (InventoryItem slot in itemsDictionary.Values)
			Drop(slot);
		itemsDictionary.Clear();
	}
}
