/*
 * Instantiates each object in prefabs, in array order, when this component awakes.
 */
using UnityEngine;

public class InitWorld : MonoBehaviour {
	
	public Object[] prefabs;
	
	void Awake() {
		foreach (Object o in prefabs) {
			Instantiate(o);
		}
	}
	
}
