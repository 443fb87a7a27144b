using System;
using UnityEngine;

/// <summary>
/// One row of the item table (Resources/items.json).
/// </summary>
[Serializable]
public class ItemStats
{
	public ItemType type;
	public string itemName;
	/// <summary>
	/// Build items only: loaded from Resources "Prefabs/" + type.
	/// </summary>
	public GameObject prefab;
	public buildMode buildMode;
	public itemsGrade Grade = itemsGrade.None;
	/// <summary>
	/// Null while the art is missing.
	/// </summary>
	public Sprite inventoryItemSprite;
	/// <summary>
	/// What clicking the item's inventory slot does.
	/// </summary>
	public ItemUsingType usingType;
}
