using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pickup (with a trigger collider) that gives money, items and a skill step when looted.
/// </summary>
public class LootItem : MonoBehaviour
{
	public int money;
	public bool addSkill;
	public Skills skill;
	/// <summary>
	/// Set once the skill bonus has been paid.
	/// </summary>
	public bool skillModified;
	public List<Loot> loot = new List<Loot>();

	// What the pickup holds when it (re)spawns.
	int startMoney;
	List<Loot> startLoot = new List<Loot>();

	void Awake()
	{
		startMoney = money;
		startLoot = Copy(loot);
	}

	/// <summary>
	/// A pickup that SpawnItems brings back comes with its loot again.
	/// </summary>
	void OnEnable()
	{
		if (loot.Count > 0 || startLoot.Count == 0)
			return;
		money = startMoney;
		loot = Copy(startLoot);
		skillModified = false;
	}

	static List<Loot> Copy(List<Loot> list)
	{
		List<Loot> res = new List<Loot>();
		foreach (Loot l in list)
			res.Add(new Loot { item = l.item, minCount = l.minCount, maxCount = l.maxCount, name = l.name });
		return res;
	}

	/// <summary>
	/// Removes entry index (later entries shift down). Taking the last one uses the pickup up.
	/// </summary>
	public void TakeItem(int index)
	{
		loot.RemoveAt(index);
		if (loot.Count > 0)
			return;
		foreach (SpawnItems spawn in FindObjectsOfType<SpawnItems>())
		{
			if (spawn.itemGO == gameObject)
			{
				spawn.SetActive(false);
				return;
			}
		}
		ResourceListener listener = GetComponent<ResourceListener>();
		if (listener)
			listener.CreateSpawner();
		Destroy(gameObject);
	}
}
