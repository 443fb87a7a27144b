using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One inventory slot: an item type with its count. Its inventory wires the slot's Button to Click.
/// </summary>
public class InventoryItem : MonoBehaviour
{
	public ItemType type;
	public int count;
	/// <summary>
	/// What Click does; set by the inventory that made the slot.
	/// </summary>
	public ItemUsingType usingType;

	[Header("Labels")]
	public Text countText;
	/// <summary>
	/// The Text that carries InventoryItemNameRes.
	/// </summary>
	public Text nameText;
	public Image icon;
	/// <summary>
	/// Durability of a weapon or worn cloth of this type; hidden for other items.
	/// </summary>
	public Image durabilityBar;

	public void UpdateChildrens()
	{
		if (countText)
			countText.text = count.ToString();
		if (nameText)
			nameText.text = ItemsSetup.Instance.GetName(type);
		if (icon)
			icon.sprite = ItemsSetup.Instance.GetItemSprite(type);
		if (durabilityBar)
		{
			float part = -1;
			WeaponController wc = WeaponController.Instance;
			GameController gc = GameController.Instance;
			int i = wc != null ? wc.GetNumber(type) : -1;
			Cloth cloth;
			if (i >= 0)
			{
				Weapon w = wc.GetWeapon(i);
				part = w.durability / w.durabilityMax;
			}
			else if (gc != null && gc.clothController.clothes.TryGetValue(type, out cloth))
				part = cloth.Durability / cloth.Stats.DurabilityMax;
			durabilityBar.gameObject.SetActive(part >= 0);
			if (part >= 0)
				durabilityBar.fillAmount = part;
		}
	}

	/// <summary>
	/// Uses the item through the GameController handler for its usage type.
	/// </summary>
	public void Click()
	{
		GameController gc = GameController.Instance;
		switch (usingType)
		{
		case ItemUsingType.Eat:
			gc.Eat(type);
			break;
		case ItemUsingType.Equip:
			gc.Equip(type);
			break;
		case ItemUsingType.Wear:
			gc.Wear(type);
			break;
		case ItemUsingType.Use:
			gc.UseItem((int)type);
			break;
		case ItemUsingType.Loot:
			Loot();
			break;
		case ItemUsingType.Poot:
			Poot();
			break;
		}
	}

	/// <summary>
	/// Box to backpack: the whole stack, if the backpack takes it.
	/// </summary>
	void Loot()
	{
		ItemType t = type;
		int n = count;
		GameController.Instance.LootTheItem(t, n);
		if (!GameController.Instance.canloot)
			return;
		BoxPack.Instance.RemoveItem(t, n);
		InventoryBackpackBox.Instance.UpdateItemCount(t, n);
	}

	/// <summary>
	/// Backpack to box: the whole stack, if the box holds the type or has a free slot.
	/// </summary>
	void Poot()
	{
		BoxPack box = BoxPack.Instance;
		if (!box.HaveItem(type) && box.CurrentSize >= box.maxSize)
		{
			LootJournal.Instance.AddText("The box is full");
			return;
		}
		ItemType t = type;
		int n = count;
		box.UpdateItemCount(t, n);
		GameController.Instance.ConsumeItem(t, n);
		InventoryBackpackBox.Instance.RemoveItem(t, n);
	}
}
