/*
 * Leaves a ResourceSpawner in this resource's place. It is a copy of the controller's spawner
 * prefab, given this type and island, named after the type, and placed under the same parent with
 * the same pose. This object stays.
 */
using UnityEngine;

public class ResourceListener : MonoBehaviour {
	public ResourceType type;
	public IslandZoneType island;
	public void CreateSpawner () {
		GameObject holder = Instantiate (GameController.Instance.spawner);
		holder.GetComponent<ResourceSpawner> ().type = type;
		holder.GetComponent<ResourceSpawner> ().island = island;
		holder.name = type.ToString () + " spawner";
		holder.transform.SetParent (transform.parent);
		holder.transform.position = transform.position;
		holder.transform.rotation = transform.rotation;
		holder.transform.localScale = transform.localScale;
	}
}
