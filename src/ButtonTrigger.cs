/*
 * Shows an on-screen EventTrigger button while a Player-tagged collider is inside this trigger,
 * and hides it when the player leaves or the component is disabled. Start resolves the button by
 * searching the game GUI by name when no reference is set. Enter and exit keep a count of
 * overlapping player colliders, so the button only hides when the last one leaves. ShowButton
 * wires tapEvent onto the button, and HideButton removes it only while playerInTrigger is still
 * true, so HideButton has to run before that flag is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonTrigger : MonoBehaviour {

	public EventTrigger button;

	public string orYouCanFindByName = string.Empty;

	public UnityEngine.Events.UnityEvent enterTriggerEvent;
	public UnityEngine.Events.UnityEvent exitTriggerEvent;
	public UnityEngine.Events.UnityEvent tapEvent;
	public bool playerInTrigger = false;
	public int inTriggers = 0;
	UnityEngine.Events.UnityAction<BaseEventData> onTapAction;

	void Start(){
		if (button == null) {
			if (orYouCanFindByName.Length > 0) {
				Transform t = GameController.Instance.ScreenGameGUI.transform;
				button = GameController.FindTransform (t, orYouCanFindByName).gameObject.GetComponent<EventTrigger> ();
			} else {
				// Reached only when neither a reference nor a name is given.
				Debug.LogError ("type button name "+orYouCanFindByName);
			}
		}
	}

	void OnDisable(){
		HideButton ();
		inTriggers = 0;
		playerInTrigger = false;
	}

	void OnTriggerEnter(Collider col){
		if (col.CompareTag ("Player")) {
			print("enter "+col.name);
			if (!playerInTrigger) {
				// The first entry resets the count to 1, whatever it held before.
				inTriggers = 1;
				// Only listeners set up in the inspector are counted, not ones added at runtime.
				if (tapEvent.GetPersistentEventCount () > 0) {
					ShowButton();
				}
				playerInTrigger = true;
			} else {
				inTriggers++;
			}

		}
	}

	void OnTriggerExit(Collider col){
		if (col.CompareTag ("Player")) {
			print("exit "+col.name);
			inTriggers--;
			if (inTriggers == 0) {
				if (tapEvent.GetPersistentEventCount () > 0) {
					HideButton();
				}
				playerInTrigger = false;
			}
		}
	}

	public void ShowButton(){
		if (button) {
			// A new delegate is made on each show and kept, so that HideButton can remove this
			// same instance.
			onTapAction = delegate {
				tapEvent.Invoke ();
			};
			enterTriggerEvent.Invoke ();
			button.gameObject.SetActive (true);
			// Only the first trigger entry is wired, so the EventTrigger needs at least one entry.
			button.triggers[0].callback.AddListener (onTapAction);
		}
	}

	public void HideButton(){
		if (button) {
			exitTriggerEvent.Invoke ();
			button.gameObject.SetActive (false);
			if (playerInTrigger) {
				button.triggers [0].callback.RemoveListener (onTapAction);
			}
		}
	}
}
