/*
 * Each frame, sets this transform's rotation to the pointer's yaw minus the main camera's yaw,
 * tipped 90 degrees on x. cameraPointer is switched on and off along with this component.
 */
using UnityEngine;

public class CameraPointer : MonoBehaviour {

    public Transform pointer;

    public Transform playerCamera;

	public Transform cameraPointer;

	private Pointer point;

	void OnEnable(){
		cameraPointer.gameObject.SetActive (true);
	}

	void OnDisable(){
		cameraPointer.gameObject.SetActive (false);
	}
	void Start(){
		point = pointer.GetComponent<Pointer> ();
		playerCamera = Camera.main.transform;
	}

	void Update () {
		Vector3 eulerAngles = pointer.transform.rotation.eulerAngles;
		// For example, a pointer yaw of 120 and a camera yaw of 30 give 90.
		eulerAngles.y -= playerCamera.rotation.eulerAngles.y;
		eulerAngles.x = 90.0f;
		this.transform.rotation = Quaternion.Euler (eulerAngles);
	}
}
