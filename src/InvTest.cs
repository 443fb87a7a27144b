/*
 * Ticking go in the Inspector copies the three inventory singletons into these fields on the next
 * frame, then clears go so the copy happens once.
 */
using UnityEngine;

public class InvTest : MonoBehaviour {

    public InventoryPanel ipBase;
    public InventoryBackpack ipBack;
    public InventoryEquipped ipEq;


    public bool go;

	
	// Update is called once per frame
	void Update () {
        if (go)
        {
            ipBase = InventoryPanel.Instance;
            ipBack = InventoryBackpack.Instance;
            ipEq = InventoryEquipped.Instance;

            go = false;
        }
	}
}
