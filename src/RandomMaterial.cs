using UnityEngine;

public class RandomMaterial : MonoBehaviour {

	public Material[] mats;
	public GameObject target;

	private void Start () {
		// Integer Random.Range excludes the upper bound, so the index runs 0 to Length-1. An empty
		// array leaves the material unchanged.
		if (mats.Length > 0) target.GetComponent<SkinnedMeshRenderer>().material = mats[Random.Range(0, mats.Length)];
	}
}
