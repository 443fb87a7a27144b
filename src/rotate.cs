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
		// Turns 2 * sin(deltaTime) / 10 radians around the local x axis each frame, so the angle
		// depends on frame time: about 11.5 degrees a second.
		transform.Rotate(Mathf.Sin(Time.deltaTime) / 5 * Mathf.Rad2Deg, 0, 0);
	}
}
