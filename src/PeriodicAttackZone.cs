/*
 * Damages the player every period seconds while inside the trigger, with the first hit half a
 * period after entry. With period 0.5, that is at 0.25 s, then every 0.5 s. Leaving sets
 * attackTime negative, which stops the countdown.
 */
using UnityEngine;

public class PeriodicAttackZone : MonoBehaviour {
	private float attackTime;
	public float damage = 2;
	public float period = 0.5f;

	private void Update () {
		if (attackTime > 0) {
			attackTime -= Time.deltaTime;
			if (attackTime < 0) {
				GameController.Instance.playerData.ChangeHealth(-damage, true, true, "area");
				attackTime = period;
			}
		}
	}

	private void OnTriggerEnter (Collider coll) {
		if (coll.tag == "Player") {
			attackTime = period/2;
		}
	}

	private void OnTriggerExit (Collider coll) {
		if (coll.tag == "Player") {
			attackTime = -1;
		}
	}
}
