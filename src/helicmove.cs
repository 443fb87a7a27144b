/*
 * Flies a rigidbody among objects tagged WP. It faces the current waypoint on every physics step,
 * and on every fifth step it gets an impulse along the unit direction toward it. Touching any WP
 * trigger picks a new random waypoint, which may be the same one.
 */
using UnityEngine;

public class helicmove: MonoBehaviour {

    public GameObject currWP;
	public GameObject[] WP;

    public Vector3 force;
    public bool isActive;
    int i;

    // Use this for initialization
    void Start () {
        WP = GameObject.FindGameObjectsWithTag("WP");
        currWP = WP[UnityEngine.Random.Range(0, WP.Length)];
        this.transform.LookAt(currWP.transform);
    }
	
	void FixedUpdate () {
        if (isActive)
        {
            this.transform.LookAt(currWP.transform);
            // i++ % 5 == 1 is true on steps 1, 6, 11 and so on.
            if (i++ % 5 == 1 && currWP != null)
            {
                force = currWP.transform.position - transform.position;
                force.Normalize();
                // The int Random.Range excludes its max, so the multiplier is 0 or 1 and about
                // half the pushes do nothing.
                GetComponent<Rigidbody>().AddForce(force * UnityEngine.Random.Range(0, 2), ForceMode.Impulse);
            }
        }       
	}

    protected void OnTriggerEnter(Collider other)
    {
        if (other.tag == "WP")
        {
            currWP = WP[UnityEngine.Random.Range(0, WP.Length)];
        }
    }
}
