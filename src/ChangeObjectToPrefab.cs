/*
 * Edit-mode tool that swaps child objects for copies of one prefab. If the list is empty at Start,
 * it is filled with the transforms of every child that has a Tree component. Ticking doIt replaces
 * each entry once and clears the flag.
 */
using UnityEngine;
using System.Linq;

[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {
	public Transform[] objects;
	public Object prefab;
	public bool doIt;

    private void Start()
    {
        if (objects == null || objects.Length == 0)
        {
            objects = GetComponentsInChildren<Tree>().Select(ob => ob.GetComponent<Transform>()).ToArray();
        }
    }

    void Update () {
		if (doIt) {
			for (int i = 0; i < objects.Length; i++) {
				Transform t = objects [i];
				GameObject g = Instantiate (prefab, t.position, t.rotation) as GameObject;
				g.name = prefab.name;
				g.transform.parent = transform;
				DestroyImmediate (objects[i].gameObject);
				// Storing the new transform lets a later run replace the replacements.
				objects [i] = g.transform;
			}
			doIt = false;
		}
	}
}
