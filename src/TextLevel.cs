using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player level every frame.
/// </summary>
public class TextLevel : MonoBehaviour {

    private Text txt;
    // Use this for initialization
    void Awake()
    {
        txt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
	    txt.text = GameController.Instance.playerData.playerLVL.ToString();
        
	}

}
