/*
 * When the player enters this sphere, posts to the loot journal which boat the parent IslandZone
 * is for. The parent must carry an IslandZone.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class ZoneInfo : MonoBehaviour {
	SphereCollider sph;
	// Use this for initialization
	void Start () {
		sph = GetComponent<SphereCollider>();
	}
	
	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			IslandZone zone = transform.parent.GetComponent<IslandZone>();
			string txt =string.Empty;
			// Zone types outside these four leave the name empty.
			switch(zone.type)
			{
			    case IslandZoneType.City: txt = "Bone"; break;
			    case IslandZoneType.Ice: txt = "Obsidian"; break;
			    case IslandZoneType.Rocks: txt = "Bone"; break;
			    case IslandZoneType.Desert: txt = "Ice"; break;
			}

			LootJournal.Instance.AddText("Only for "+txt + " boat");

		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.CompareTag("Player"))
		{
		}
	}
}
