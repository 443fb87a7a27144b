/*
 * Moves the player in a straight line between two points over a set time. StartTravel picks the
 * direction, turns off the player's gravity and records the start time. Update then interpolates
 * each frame and restores gravity once the end is passed.
 */
using UnityEngine;

public class Ladder : MonoBehaviour {

    public float travelTime;
    
    public Transform downPoint;
    public Transform upPoint;

    Transform from;
    Transform to;
    float progress;

    float startedTime;
    Transform player;

    bool isClimb;

    public void StartTravel(bool toDown) {
        if (toDown) {
            from = upPoint;
            to = downPoint;
        } else {
            from = downPoint;
            to = upPoint;
        }

        isClimb = true;
        player = GameController.Instance.playerController.transform;
        player.GetComponent<Rigidbody>().useGravity = false;
        player.position = from.position;
        startedTime = Time.time;
        progress = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (isClimb) {
            // This is the fraction of travelTime that has elapsed: with travelTime 2 and 1 second
            // gone it is 0.5, which is halfway.
            progress = (Time.time - startedTime) / travelTime;
            player.position = from.position + (to.position - from.position) * progress;
            // Progress can pass 1 on the last frame, so the position is snapped exactly to the end
            // point.
            if(progress > 1)
            {
                isClimb = false;
                player.GetComponent<Rigidbody>().useGravity = true;
                player.position = to.position;
            }
        }
    }
}
