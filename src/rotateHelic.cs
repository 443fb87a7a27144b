/*
 * Spins 12 degrees about local y each frame, regardless of frame time.
 */
using UnityEngine;

public class rotateHelic : MonoBehaviour
{
    public float speed;

	void Start () 
    {
        speed = 12;        
	}
	
	void Update ()
    {
        transform.Rotate(0, speed, 0);        
    }
}
