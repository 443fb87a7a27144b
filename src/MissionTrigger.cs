/*
 * A mission pickup point: when the Player enters while check is false, it plays the coin sound,
 * shows btn and tells MissionTriggerBtn which entry (iPart) to complete.
 */
using UnityEngine;

public class MissionTrigger : MonoBehaviour {

    public bool check;
    public int iPart;
    public GameObject btn;
    public GameObject Staranim;
    public GameObject Star;
    public Transform Parent;
    public AudioSource coin;
	// Use this for initialization
	void Start () {
	
	}
	
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && !check)
        {
            coin.Play();
            btn.SetActive(true);
            MissionTriggerBtn.Instance.iPart = iPart;
        }
    }
}
