/*
 * Boat that drives from the base Vehicle input and checks island zones by boat type. FixedUpdate
 * pushes and turns it only when an axis passes 0.6. CheckZones writes a journal message when a
 * zone of another type is near and has every zone update its collider for this boat. CloseZones
 * resets all zones with type None.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class VehicleBoat : Vehicle {

    public IslandZoneType boatType;

    public bool inIslandZone;

    private void FixedUpdate() {
        if (inVehicle) {
            if (Mathf.Abs(movement.y) > 0.6f) {
                rbVehicle.AddForce(transform.forward * speed * movement.y);
            }
            
            if (Mathf.Abs(movement.x) > 0.6f) {
                rbVehicle.AddTorque(transform.up * speedRot * movement.x);
            }
        }
    }
    
    public void CheckZones() {
        var zones = FindObjectsOfType<IslandZone>();

        float debugDist = 0;
        IslandZoneType type = IslandZoneType.Green;
        bool needShowError = false;
        for(int i = 0; i < zones.Length;i++) {
            // Zones of type None are never flagged.
            if(boatType != zones[i].type && zones[i].type != IslandZoneType.None) {
                debugDist = Vector3.Distance(zones[i].transform.position, player.position);
                print(zones[i].type.ToString() + " " + zones[i].name +" "+ debugDist);
                // A zone within 230 units of the player flags the message; if several qualify, the
                // last one found sets the type.
                if(debugDist < 230) {
                    needShowError = true;
                    type = zones[i].type;
                }
            }
            // Runs for every zone, matching ones included, so each can set its collider for this
            // boat type.
            zones[i].CheckCollider(boatType);
        }

        if (needShowError) {
            string typeString = string.Empty;
            // Zone types not listed here leave the boat name empty.
            switch(type) {
                case IslandZoneType.City:
                    typeString = "Bone";
                    break;
                case IslandZoneType.Ice:
                    typeString = "Obsidian";
                    break;
                case IslandZoneType.Rocks:
                    typeString = "Bone";
                    break;
                case IslandZoneType.Desert:
                    typeString = "Ice";
                    break;
            }
            LootJournal.Instance.AddText("Only for " + typeString + " boat");
        }
    }

    public void CloseZones() {
        var zones = FindObjectsOfType<IslandZone>();

        for(int i = 0; i < zones.Length;i++) {
            zones[i].CheckCollider(IslandZoneType.None);
        }
    }
}
