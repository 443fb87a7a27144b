using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forces the scrollbar handle size to zero every frame so layout changes cannot enlarge it.
/// </summary>
public class LateUpdateScale : MonoBehaviour {

    private Scrollbar sb;

	// Use this for initialization

	void Awake () {

        sb = GetComponent<Scrollbar>();
       
	}
	
	// LateUpdate runs after every Update of the frame, so this reset comes last
	void LateUpdate () {
        sb.size = 0;
        
	}
}
