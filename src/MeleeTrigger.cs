using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the melee trigger: the animals and resources inside it, in the order they entered.
/// Lists the object that holds the BotController or TreeController, as MeleeWeapon reads it.
/// </summary>
public class MeleeTrigger : MonoBehaviour
{
	public List<GameObject> objects = new List<GameObject>();

	void Update()
	{
		// Destroyed resources send no exit; dead animals are no longer targets.
		objects.RemoveAll(o => o == null || (o.GetComponent<BotController>() && o.GetComponent<BotController>().HealthCurrent <= 0));
	}

	void OnTriggerEnter(Collider other)
	{
		var go = Target(other);
		if (go && !objects.Contains(go))
			objects.Add(go);
	}

	void OnTriggerExit(Collider other)
	{
		var go = Target(other);
		if (go)
			RemoveItem(go);
	}

	public void RemoveItem(GameObject go)
	{
		objects.Remove(go);
	}

	static GameObject Target(Collider other)
	{
		var bot = other.GetComponentInParent<BotController>();
		if (bot)
			return bot.gameObject;
		var tree = other.GetComponentInParent<TreeController>();
		return tree ? tree.gameObject : null;
	}
}
