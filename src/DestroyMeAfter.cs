/*
 * Counts down timer seconds, restarting on each enable, then destroys the object or, when destroy
 * is off, deactivates it.
 */
using UnityEngine;

public class DestroyMeAfter : MonoBehaviour {
	
	private float t;
	public float timer = 1;
	public bool destroy = true;


	void OnEnable(){
		t = timer;
	}

	void Update () {
		t -= Time.deltaTime;
		if (t < 0) {
			if (destroy) Destroy (gameObject);
			else gameObject.SetActive (false);
		}
	}
}
