using UnityEngine;

/// <summary>
/// An animal (tag "Animal"). It stands still, takes hits and on death becomes a carcass: its
/// LootItem's trigger collider, off while alive, is switched on so the player can loot it.
/// </summary>
public class BotController : MonoBehaviour
{
	public float healthMax = 30;
	float health;
	bool dead;

	/// <summary>
	/// Setting it to 0 or below kills (Trap does).
	/// </summary>
	public float HealthCurrent
	{
		get { return health; }
		set
		{
			health = value;
			if (health <= 0)
				Die();
		}
	}

	void Awake()
	{
		health = healthMax;
		SetLootable(false);
	}

	/// <summary>
	/// True when this hit kills it; a dead animal takes no more hits.
	/// </summary>
	public bool GetHit(float damage)
	{
		if (dead)
			return false;
		HealthCurrent -= damage;
		return dead;
	}

	void Die()
	{
		if (dead)
			return;
		dead = true;
		var gc = GameController.Instance;
		if (gc.deathParticlePrefab)
			Instantiate(gc.deathParticlePrefab, transform.position, Quaternion.identity);
		gc.missionController.CheckEvent(Quest.KillAnimal);
		SetLootable(true);
	}

	void SetLootable(bool on)
	{
		if (!GetComponent<LootItem>())
			return;
		foreach (var c in GetComponents<Collider>())
			if (c.isTrigger)
				c.enabled = on;
	}
}
