using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The clothes the player wears, one per slot.
/// </summary>
public class ClothController : MonoBehaviour
{
	public Dictionary<Slot, Cloth> weared = new Dictionary<Slot, Cloth>();
	/// <summary>
	/// The same clothes by item type.
	/// </summary>
	public Dictionary<ItemType, Cloth> clothes = new Dictionary<ItemType, Cloth>();

	/// <summary>
	/// Puts on a new piece at full durability, replacing what its slot held.
	/// </summary>
	public void WearCloth(ClothesStats stats)
	{
		RemoveCloth(stats);
		Cloth cloth = new Cloth();
		cloth.Stats = stats;
		cloth.Durability = stats.DurabilityMax;
		weared[stats.slot] = cloth;
		clothes[stats.type] = cloth;
	}

	/// <summary>
	/// Takes off whatever is worn in stats.slot.
	/// </summary>
	public void RemoveCloth(ClothesStats stats)
	{
		Cloth cloth;
		if (!weared.TryGetValue(stats.slot, out cloth))
			return;
		weared.Remove(stats.slot);
		clothes.Remove(cloth.Stats.type);
	}

	/// <summary>
	/// Shows the worn clothes in GameController's six slot views; empty slots are cleared.
	/// </summary>
	public void UpdateArmor()
	{
		GameController gc = GameController.Instance;
		ArmoryItemSprite[] views = { gc.Head, gc.Body, gc.Lags, gc.Hands, gc.Steps, gc.Bag };
		Slot[] slots = { Slot.head, Slot.body, Slot.lags, Slot.hand, Slot.steps, Slot.bag };
		for (int i = 0; i < views.Length; i++)
		{
			if (views[i] == null)
				continue;
			Cloth cloth;
			bool worn = weared.TryGetValue(slots[i], out cloth);
			views[i].sprite = worn ? cloth.Stats.inventoryItemSprite : null;
			views[i].Type = worn ? cloth.Stats.type : ItemType.None;
			views[i].UpdateSprites();
		}
	}
}
