using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree or rock: weapon hits lower its health; at 0 it gives its loot, counts for quests and
/// skills, leaves a spawner (ResourceListener) and is destroyed.
/// </summary>
public class TreeController : MonoBehaviour
{
	public float health = 100;

	[Header("Share of each weapon damage type taken")]
	public float ArmorClassWood;
	public float ArmorClassStone;
	public float ArmorClassIron;
	public float ArmorClassIce;
	public float ArmorClassObsidian;
	public float ArmorClassBone;

	[Header("Loot")]
	public List<Loot> loot = new List<Loot>();
	// Lumbering for trees, Mining for rocks: gives the loot bonus, the steps and the quest.
	public Skills skill = Skills.Lumbering;

	bool destroyed;

	public void ChangeHealth(float delta)
	{
		if (destroyed)
			return;
		var gc = GameController.Instance;
		var sound = skill == Skills.Mining ? gc.soundStoneCut : gc.soundWoodCut;
		if (sound)
			sound.Play();
		health += delta;
		if (health > 0)
			return;
		destroyed = true;

		foreach (var l in loot)
			gc.LootTheItem(l.item, Random.Range(l.minCount, l.maxCount + 1));
		// The skill bonus, shown as GameController shows a looted bonus.
		if (loot.Count > 0)
			foreach (var l in SkillController.Instance.ReturnLoot(loot, skill))
			{
				gc.LootTheItem(l.item, l.minCount, true);
				LootJournal.Instance.AddText(ItemsSetup.Instance.GetName(l.item) + " +" + l.minCount, ItemsSetup.Instance.GetItemSprite(l.item), "by " + skill);
			}

		var tool = WeaponController.Instance.currentWeaponType;
		if (skill == Skills.Mining)
		{
			gc.missionController.CheckEvent(Quest.DestroyStone);
			if (tool == ItemType.PickAxe || tool == ItemType.IcePick)
				gc.missionController.CheckEvent(Quest.CollectStoneWithPickaxe);
		}
		else if (skill == Skills.Lumbering && (tool == ItemType.Axe || tool == ItemType.MetalAxe || tool == ItemType.ObsidianAxe))
			gc.missionController.CheckEvent(Quest.DestroyTreeWithAxe);
		SkillController.Instance.AddStep(skill, 1);

		var listener = GetComponent<ResourceListener>();
		if (listener)
			listener.CreateSpawner();
		Destroy(gameObject);
	}
}
