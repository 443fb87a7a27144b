/*
 * Each frame, writes the player's health, food, energy and oxygen as current/max, and the scores
 * alone, into five Text fields from GameController's playerData.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerStatsText : MonoBehaviour {

    public Text textHealth, textFood, textEnergy, textOxygen, textGold;    

	// Update is called once per frame
	void Update () {
        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number:
        // 7.5 becomes 8 and 7.4 becomes 7; negative values truncate toward zero instead.
        textHealth.text = ((int)(GameController.Instance.playerData.healthCurrent+0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.healthMax + 0.5f)).ToString();
        textFood.text = ((int)(GameController.Instance.playerData.fulnessCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.fulnessMax + 0.5f)).ToString();
        textEnergy.text = ((int)(GameController.Instance.playerData.energyCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.energyMax + 0.5f)).ToString();
        textOxygen.text = ((int)(GameController.Instance.playerData.oxygenCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.oxygenMax + 0.5f)).ToString();
        // scores is saved with SetInt elsewhere, so it is an integer, and the rounding leaves it
        // unchanged.
        textGold.text = ((int)(GameController.Instance.playerData.scores + 0.5f)).ToString();

    }
}
