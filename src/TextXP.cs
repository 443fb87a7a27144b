/*
 * Shows XP as current/next-threshold text and fills ind with progress inside the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextXP : MonoBehaviour {

    private Text txt;
    private GameController gc;
    public Image ind;
    // Use this for initialization
    void Awake()
    {
        gc = GameController.Instance;
        txt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        // Example: 150 XP between thresholds 100 and 300 gives (150 - 100) / (300 - 100) = 0.25.
        ind.fillAmount = (float)(gc.playerData.playerXP - gc.playerData.playerXPtogetLVLprev) / (float)(gc.playerData.playerXPtogetLVL - gc.playerData.playerXPtogetLVLprev);
        txt.text = gc.playerData.playerXP.ToString() + "/" + gc.playerData.playerXPtogetLVL.ToString();
	}

}
