/*
 * Component with empty Start and Update methods, adding no behaviour of its own.
 */
using UnityEngine;

public class InstrumentItem : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
