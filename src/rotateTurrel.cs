using UnityEngine;

/// <summary>
/// Swings the turret back and forth while active and kinematic.
/// </summary>
public class rotateTurrel : MonoBehaviour {

    Vector3 rotator;
    float speed;

    public bool isActive;

    Rigidbody rigidbodyL;

	// Use this for initialization
	void Start () {
        rotator = new Vector3(0,1,0);
        speed = 0.2F;
        rigidbodyL = GetComponent<Rigidbody>();

	}
	
	// Update is called once per frame
	void Update () {
	    if (isActive && rigidbodyL.isKinematic)
        {
            // Turns back toward the range -0.3 to 0.3 of the quaternion y component once it is outside.
            if ((transform.localRotation.y < -0.3f && speed < 0) || (transform.localRotation.y > 0.3f && speed > 0))
            {
                speed = -speed;
            }
            transform.Rotate(rotator*speed);
        }
	}
}
