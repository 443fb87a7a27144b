/*
 * Runs the sleep sequence at a bed. Entering the trigger above the water level shows a sleep
 * button. Pressing it starts a six-second timer that Update turns into a fade to black and back.
 * The rest effects are applied once while the screen is black. Scene references are taken from
 * GameController in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Sleeping : MonoBehaviour {

	public float timer;

    public DayNightSurvival daynight;

    public GameObject textSleeping;
    public GameObject btnSleep;

    public Image faderBlack1;
    public Image faderBlack2;

    float alpha;

    bool applyHealth;

	private void Awake(){
		timer = 0;

        daynight = GameController.Instance.daynight;
        
        textSleeping = GameController.Instance.textSleeping;

        faderBlack1 = GameController.Instance.faderBlack1;
        faderBlack2 = GameController.Instance.faderBlack2;

        btnSleep = GameController.Instance.btnSleep;

    }

    public void Sleeeep(){
        timer = 6;
        textSleeping.SetActive(true);
        GameController.Instance.HideJOY();
        btnSleep.SetActive(false);
        GameController.Instance.cameraAnimator.SetTrigger("Sleep");

        applyHealth = true;

        GameController.Instance.missionController.CheckEvent(Quest.SleepOnBed);
        GameController.Instance.cooldown.StartCooldown(null, 3, false);
	}

    private void OnTriggerEnter(Collider col){

        if(col.CompareTag("Player")){
            Vector3 plPos = col.transform.position;
            // The button is offered only when the player stands above the object named
            // WaterProDaytime.
            if(plPos.y > GameObject.Find("WaterProDaytime").transform.position.y){
                btnSleep.SetActive(true);
                btnSleep.GetComponent<EventTrigger>().triggers[0].callback.AddListener((data) => {
                    Sleeeep();
                });
            }
        }
    }

    void OnTriggerExit(Collider col){
        if(col.CompareTag("Player")){
            btnSleep.SetActive(false);
            // Clearing listeners here stops the handler added on entry from stacking up over
            // repeated visits.
            btnSleep.GetComponent<EventTrigger>().triggers[0].callback.RemoveAllListeners();
        }
    }

	void Update () {
		
        if(timer>0){

            timer-= Time.deltaTime;

            // At timer 6 this gives 2, clamped to 1, so the fader is clear. Between timer 4 and 2
            // it is below 0, so the screen is fully black. It climbs back to 1 at timer 1, so the
            // screen fades in, holds and fades out.
            alpha = Mathf.Abs(timer-3)-1;
            if(alpha>1) alpha=1;
            else if(alpha<0) {
                alpha=0;
                // applyHealth makes the rest effects run once per sleep, on the first black frame:
                // they restore a quarter of max health, refill energy and add 0.3 to the day time.
                if (applyHealth) {
                    var playerData = GameController.Instance.playerData;
                    playerData.ChangeHealth(GameController.Instance.playerData.healthMax*0.25f, false, false, "unknown");
                    playerData.ChangeMaxEnergy(GameController.Instance.playerData.maxEnergyMax);
                    playerData.ChangeEnergy(GameController.Instance.playerData.energyMax);
                    daynight.AddTime(0.3f);
                    applyHealth = false;
                }
            }

            faderBlack1.color = new Color(0,0,0,1-alpha);
            faderBlack2.color = new Color(0,0,0,1-alpha);

            if(timer<=0){
                timer = 0;
                GameController.Instance.ShowJOY();
                textSleeping.SetActive(false);
            }
        }
	}

}
