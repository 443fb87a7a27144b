using UnityEngine;

public class RandomMesh : MonoBehaviour {

	public Mesh[] array;
	public GameObject target;
	
	private void Start () {
		// Integer Random.Range excludes the upper bound. An empty array keeps the current mesh.
		if (array.Length > 0) target.GetComponent<MeshFilter>().mesh = array[Random.Range(0, array.Length)];
	}
}
