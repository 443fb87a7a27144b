using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chest's contents, beside its LootItem. Opening it shows them in BoxPack.
/// </summary>
public class Chest : MonoBehaviour
{
	public List<Loot> loot = new List<Loot>();
	public int maxCapacitySize = 12;
}
