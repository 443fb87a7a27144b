/*
 * Switches this zone's sphere collider, and the first sphere collider found under each child, by a
 * boat zone type.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class IslandZone : MonoBehaviour {
	public IslandZoneType type;


    public void CheckCollider(IslandZoneType boatType)
    {
        // On only when boatType is neither None nor this zone's own type.
        if (boatType == IslandZoneType.None)
            GetComponent<SphereCollider>().enabled = false;
        else GetComponent<SphereCollider>().enabled = (boatType != type);

        //активация внутренних зон
        for (int k = 0; k < transform.childCount; k++)
        {
            if (transform.GetChild(k).GetComponentInChildren<SphereCollider>())
                    transform.GetChild(k).GetComponentInChildren<SphereCollider>().enabled = GetComponent<SphereCollider>().enabled;
        }

    }
}
