/*
 * PrepareTeleport closes the inventory, unpauses, plays the player camera's animation and starts
 * LateSound. LateSound waits 1.5 s, plays the portal sound, waits 0.5 s and calls Teleport.
 * Teleport moves the player's fps object to this portal's pose and respawns resources. The
 * coroutine runs on this portal, so deactivating its object before then stops the jump.
 */
using UnityEngine;

public class Portal : MonoBehaviour {
	public void PrepareTeleport () {
		GameController.Instance.inventoryPanel.gameObject.SetActive (false);
		GameController.Instance.playingPanel.gameObject.SetActive (true);
		GameController.Instance.SetPause (false);
		DropDownMenu.Instance.CloseWindow ();
		Animation anim = GameController.Instance.playerController.GetComponentInChildren<Camera>().GetComponent<Animation> ();
		print (anim.name);
		anim.Play ();
		StartCoroutine (LateSound ());
	}

	public void Teleport () {
		GameController.Instance.playerController.fps.transform.position = transform.position;
		GameController.Instance.playerController.fps.transform.rotation = transform.rotation;
		GameController.Instance.SpawnResources ();
	}

	private System.Collections.IEnumerator LateSound () {
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1.5f));

		GameController.Instance.soundPortal.Play ();
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.5f));
		Teleport ();
	}
}
