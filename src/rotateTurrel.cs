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
            // Reverses direction once the quaternion y component leaves the range -0.3 to 0.3.
            if (transform.localRotation.y < -0.3f || transform.localRotation.y > 0.3f)
            {
                speed = -speed;
            }
            transform.Rotate(rotator*speed);
        }
	}
}
