/*
 * Reverses ResourceListener: creates a random resource of this type with the same parent and pose,
 * and destroys this spawner. The resource is handed type and island so it can later leave a
 * spawner again.
 */
using UnityEngine;

public class ResourceSpawner : MonoBehaviour {
	public ResourceType type;
	public IslandZoneType island;
	public void Spawn () {
		GameObject holder = Instantiate (GameController.Instance.GetRandomResource (type));
		holder.GetComponent<ResourceListener>().type = type;
		holder.GetComponent<ResourceListener>().island = island;
		holder.transform.SetParent (transform.parent);
		holder.transform.position = transform.position;
		holder.transform.rotation = transform.rotation;
		holder.transform.localScale = transform.localScale;

		Destroy (gameObject);
	}
}
