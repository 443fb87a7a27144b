/*
 * Holds the object Creator hides during a preview and shows once obj is built.
 */
using UnityEngine;

public class SetOff : MonoBehaviour {
	public GameObject setObject;
	public bool isActive;
}
