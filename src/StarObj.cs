using UnityEngine;

/// <summary>
/// Destroys its object when Hide is called.
/// </summary>
public class StarObj : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
       
    }
    public void Hide()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update () {
        
	}
}
