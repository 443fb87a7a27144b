using System;

/// <summary>
/// A worn piece of clothing.
/// </summary>
[Serializable]
public class Cloth
{
	public ClothesStats Stats;
	public float Durability;
}
