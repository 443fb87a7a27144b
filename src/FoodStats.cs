/*
 * Food rows of the item table, loaded from the table's foods array.
 */
using System;

[Serializable]
public class FoodStats : ItemStats
{
	public float healingAmount;
	public float fulnessAmount;
}
