using UnityEngine;

/// <summary>
/// The bow: each action spawns an arrow under arrowHolder and shoots it.
/// </summary>
public class BowWeapon : Weapon
{
	// A holder object whose child has the Arrow (Arrow.Awake takes its parent).
	public GameObject arrowPrefab;
	public Transform arrowHolder;

	public override void UpdateInterface()
	{
		base.UpdateInterface();

		wc.weaponReloadStats.text = string.Empty;
		wc.weaponPercentText.text = Mathf.CeilToInt(100 * (durability / durabilityMax)).ToString() + "%";
	}

	public override bool OnAction()
	{
		base.OnAction();

		var holder = Instantiate(arrowPrefab, arrowHolder);
		var arrow = holder.GetComponentInChildren<Arrow>();
		arrow.bow = this;
		arrow.Shoot();
		// Energy is spent on every shot, as for melee swings.
		pc.playerData.ChangeEnergy(-weight);
		return true;
	}
}
