/*
 * When the Player enters this trigger, the mission is won at once: it shows MissionCheck's win
 * screen, pauses, adds 5000 score and raises GameLvl, as WinTrig does but without resetting
 * encounters.
 */
using UnityEngine;


public class MissionEncounter_Tresure : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            MissionCheck.Instance.Win = true;
            MissionCheck.Instance.WinScreen.SetActive(true);
            GameController.Instance.SetPause( true);
            GameController.Instance.playerData.scores += 5000;
            MissionCheck.Instance.GameLvl++;
        }
    }
}
