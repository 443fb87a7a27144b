using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current score, refreshed every frame.
/// </summary>
public class ScoresText : MonoBehaviour {

    private Text txt;
    // Use this for initialization
    void Awake()
    {
        txt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        UpdSc();
        
	}

    public void UpdSc()
    {
        txt.text = GameController.Instance.playerData.scores.ToString();
    }
}
