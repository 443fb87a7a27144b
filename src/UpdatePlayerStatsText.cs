using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows rounded player stats; adding 0.5 before truncating rounds non-negative values.
/// </summary>
public class UpdatePlayerStatsText : MonoBehaviour {

    public Text textHealth, textFood, textEnergy, textOxygen, textGold;    

	// Update is called once per frame
	void Update () {
        textHealth.text = ((int)(GameController.Instance.playerData.healthCurrent+0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.healthMax + 0.5f)).ToString();
        textFood.text = ((int)(GameController.Instance.playerData.fulnessCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.fulnessMax + 0.5f)).ToString();
        textEnergy.text = ((int)(GameController.Instance.playerData.energyCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.energyMax + 0.5f)).ToString();
        // The oxygen text uses waterCurrent over warmmax.
        textOxygen.text = ((int)(GameController.Instance.playerData.waterCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.warmmax + 0.5f)).ToString();
        textGold.text = ((int)(GameController.Instance.scores + 0.5f)).ToString();

    }
}
