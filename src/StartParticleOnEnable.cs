using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class StartParticleOnEnable : MonoBehaviour {
	
	public float deactivateAfter = -1;
	private float t;
	
	/// <summary>
	/// Stopped on enable so the effect runs only after Play is called, even if the system plays on
	/// awake.
	/// </summary>
	void OnEnable(){
		GetComponent<ParticleSystem>().Stop ();
	}

	public void Play () {
		t = deactivateAfter;
		GetComponent<ParticleSystem>().Play ();
	}

	void Update () {
		t -= Time.deltaTime;
		// A negative deactivateAfter keeps the effect playing until it is disabled.
		if (t<0 && deactivateAfter >= 0) GetComponent<ParticleSystem>().Stop ();
	}

	void OnDisable(){
		GetComponent<ParticleSystem>().Stop ();
	}
}
