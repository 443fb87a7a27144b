using System;

/// <summary>
/// One loot entry: an item with a count range. A class, so list entries are changed in place.
/// </summary>
[Serializable]
public class Loot
{
	public ItemType item;
	public int minCount;
	public int maxCount;
	public string name;
}
