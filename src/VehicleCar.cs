/*
 * Drivable car. A Player entering the trigger while timer is zero is seated: gravity, head bob and
 * player audio are switched off and the exit button is shown by scaling it. Update keeps the
 * player at playerPlace, and FixedUpdate applies force and torque from input only while seated and
 * grounded. SetInCarFalse lets the player go and starts a 5-second timer that blocks getting in
 * again. Awake finds "ButtonExitFromVehicle" and "FPSController" by name, so both must exist by
 * then.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;

public class VehicleCar : MonoBehaviour
{
	public float timer;
	public bool inCar;
	public bool inAir;

	public float speed;
	public float speedRot;

	public Transform wheel;
	public Transform playerPlace;

	private Rigidbody rb;
	private Transform pltr;
	private GameObject btn;
	private float lerpSpeed;
	private float h, v;
	private Vector3 vdown = new Vector3(0, -1, 0);

	public void SetInCarFalse(){
		timer = 5.0f;
		inCar = false;
		pltr.GetComponent<Rigidbody>().useGravity = true;
		pltr.GetComponent<FirstPersonController>().m_UseHeadBob = true;
		// The exit button is hidden by zero scale, not by deactivating it.
		btn.transform.localScale = new Vector3 (0, 0, 0);
		// Keeps only the yaw, so the player stands level again.
		pltr.rotation = Quaternion.Euler(0,pltr.rotation.eulerAngles.y,0);
	}

	void Awake () {
		lerpSpeed = Vehicle.LERP_SPEED;
		btn = GameObject.Find ("ButtonExitFromVehicle");
		pltr = GameObject.Find ("FPSController").transform;
		rb = GetComponent<Rigidbody> ();
	}

	void OnTriggerEnter(Collider col){
		// The exact comparison works because Update sets timer to 0 once the countdown passes
		// zero.
		if (col.CompareTag ("Player") && timer == 0.0f) {
			inCar = true;
			pltr.GetComponent<AudioSource> ().enabled = false;
			pltr.GetComponent<Rigidbody> ().useGravity = false;
			pltr.GetComponent<FirstPersonController> ().m_UseHeadBob = false;
			btn.transform.localScale = new Vector3 (1, 1, 1);
			pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
		}
	}

	void FixedUpdate () {
		h = CrossPlatformInputManager.GetAxis("Horizontal");
		v = CrossPlatformInputManager.GetAxis("Vertical");

		// Grounded means a ray from the wheel along its down axis hits something within 1 unit.
		if (Physics.Raycast (wheel.position, -wheel.up, 1.0f)) {
			inAir = false;
		} else {
			inAir = true;
		}
		if(inCar && !inAir){
			// Inputs of 0.1 or less in size are ignored as a dead zone.
			if (Mathf.Abs (v) > 0.1f) {
				if (v < 0) {
					// Reverse uses 70% force: -1 becomes -0.7.
					v *= 0.7f;
				}
				rb.AddForce (this.transform.forward * speed * v);
			}
			if (Mathf.Abs (h) > 0.1f) {
				// Scaling by v ties steering strength to throttle and flips the turn direction in
				// reverse.
				rb.AddTorque (this.transform.up * speedRot * h * v);
			}
		}
	}

	void Update () {
		if (timer > 0.0f) {
			timer -= Time.deltaTime;
		} else {
			timer = 0.0f;
		}
		if (inCar) {
			// Lerp clamps t at 1, so once Time.time * lerpSpeed reaches 1, the player's rotation
			// matches playerPlace each frame.
			pltr.rotation = Quaternion.Lerp(pltr.rotation, playerPlace.rotation, Time.time * lerpSpeed);
			pltr.position = playerPlace.position;	
		}
	}
}
