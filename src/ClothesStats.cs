using System;

[Serializable]
public class ClothesStats : ItemStats
{
	public Slot slot;
	public float AddHealth;
	public float AddEnergy;
	public float AddWarm;
	public float WarmCoaf;
	/// <summary>
	/// Backpack slots added while worn.
	/// </summary>
	public int BagSlotAdd;
	public float DurabilityMax = 100;
}
