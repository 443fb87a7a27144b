using UnityEngine;

public class RandomObject : MonoBehaviour {

	public GameObject[] objs;
	
	private void Start () {
		// Hide every entry first so only the one picked below stays active.
		foreach (GameObject obj in objs) obj.SetActive (false);
		if (objs.Length > 0) objs[Random.Range(0, objs.Length)].SetActive (true);
	}
}
