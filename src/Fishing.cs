/*
 * Keeps a fishing rod's tip collider, falling back to this object's own collider, and disables it
 * at Start.
 */
using UnityEngine;

public class Fishing : MonoBehaviour
{ 
    public Weapon fishingRodWeapon;
    public Collider tipCollider;
    public string waterLayerName = "Water";

    void Start()
    {
        if (tipCollider == null)
            tipCollider = this.GetComponent<Collider>();

        tipCollider.enabled = false;
    }
    
    void OnTriggerEnter(Collider other)
    {
    }
}
