/*
 * A trap for animals: the first Animal that enters gets zero health, the object named sndTrap
 * plays, the trap is pushed upward, and jaws p1 and p2 swing 90° in opposite directions. It
 * destroys itself life seconds later.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

    public Transform p1, p2;
    public float life = 10;
    private bool sprung;
	// Update is called once per frame
	void Update () {
	    if (sprung)
        {
            life -= Time.deltaTime;

            if (life < 0)
                Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        // sprung makes the trap fire only once.
        if (!sprung && col.CompareTag("Animal"))
        {
            col.GetComponent<BotController>().HealthCurrent = 0;
            // Needs a scene object named exactly sndTrap with an AudioSource.
            GameObject.Find("sndTrap").GetComponent<AudioSource>().Play();
            GetComponent<Rigidbody>().AddForce(0, 60, 0);
            p1.Rotate(-90, 0, 0);
            p2.Rotate(90, 0, 0);
            sprung = true;

        }
    }



}
