using UnityEngine;

/// <summary>
/// Tilts the object a little every frame around its local x axis.
/// </summary>
public class rotate : MonoBehaviour {

	float amount;
	int i;
	void Start () {
		transform.Rotate (0, 1, 0);
		amount = 1;		
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Adds a small per-frame offset to the quaternion x component directly, so the result
		// depends on frame time.
		transform.localRotation = new Quaternion(Mathf.Sin(Time.deltaTime)/10+transform.localRotation.x, transform.localRotation.y, transform.localRotation.z, transform.localRotation.w);
	}
}
