/*
 * Places a map marker from the FPSController's world x and z using the same linear mapping, turned
 * against the player's yaw. OnEnable sets it at once, so it is right the moment the map opens, and
 * Update keeps it following.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapaPosition : MonoBehaviour {
    private Transform tr;
    public Transform pltr;
    private RectTransform rt;
    public float cx = -88;
    public float cy = 43.5f;
    public float kx = -0.54473686f;
    public float ky = 0.54210526f;

	// Use this for initialization
	void Awake () {
        tr = this.transform;
        // Replaces any Inspector value and needs an object named exactly FPSController; if none
        // exists, the transform access throws.
        pltr = GameObject.Find("FPSController").transform;
	}
	
    void OnEnable()
    {
        tr.localPosition = new Vector3(pltr.position.x * kx + cx, pltr.position.z * ky + cy,0);
        tr.localEulerAngles = new Vector3(0,0,-pltr.localEulerAngles.y);
        
    
    }
	void Update () {

        tr.localPosition = new Vector3(pltr.position.x * kx + cx, pltr.position.z * ky + cy, 0);
        tr.localEulerAngles = new Vector3(0, 0, -pltr.localEulerAngles.y);
    
	}

    
}
