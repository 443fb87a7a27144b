/*
 * Sets a Text label on this object to a display name chosen from the item type of the linked
 * inventory item. The lookup happens once at Start, so a later change of inv.type does not update
 * the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemNameRes : MonoBehaviour
{
    /// <summary>
    /// Source of the item type; it is read only in Start.
    /// </summary>
    public InventoryItem inv;

    private Text txt;

	void Start ()
	{
	    // The Text must be on the same object, and inv must be assigned before Start runs.
	    txt = GetComponent<Text>();
		// A switch on the enum maps each known type to a fixed English string.
		switch (inv.type)
        {
            #region Resources
            // Resource types; the three seed types show the plant name without the word seed.
            case ItemType.Flint:
                txt.text = "Flint";
                break;
            case ItemType.Charcoal:
                txt.text = "Charcoal";
                break;
            case ItemType.SunflowerSeed:
                txt.text = "Sunflower";
                break;
            case ItemType.CornSeed:
                txt.text = "Corn";
                break;
            case ItemType.CarrotSeed:
                txt.text = "Carrot";
                break;
            case ItemType.Oil:
                txt.text = "Oil";
                break;
            case ItemType.AnimalSkin:
                txt.text = "Animal Skin";
                break;
            case ItemType.Fiber:
                txt.text = "Fiber";
                break;
            #endregion
            #region Build
            // Buildable types, all prefixed with B; BWallWD and BWallWW are labelled as a door and
            // a window.
            case ItemType.BFloor:
                txt.text = "Floor";
                break;
            case ItemType.BRoof:
                txt.text = "Roof";
                break;
            case ItemType.BWall:
                txt.text = "Wall";
                break;
            case ItemType.BWallWD:
                txt.text = "Door";
                break;
            case ItemType.BWallWW:
                txt.text = "Window";
                break;
            // The three table sizes: BTable is the big one, BTableM the plain one and BTableS the
            // small one.
            case ItemType.BTable:
                txt.text = "Big Table";
                break;
            case ItemType.BTableM:
                txt.text = "Table";
                break;
            case ItemType.BTableS:
                txt.text = "Small Table";
                break;
            case ItemType.BStair:
                txt.text = "Stair";
                break;
            case ItemType.BBed:
                txt.text = "Bed";
                break;
            case ItemType.BBox:
                txt.text = "Box";
                break;
            // Crafting station names are written without spaces, unlike most other labels.
            case ItemType.BTableA:
                txt.text = "ChemistryTable";
                break;
            case ItemType.BTableW:
                txt.text = "WeaponTable";
                break;
            case ItemType.BTableB:
                txt.text = "WorkShop";
                break;
            case ItemType.BTorch:
                txt.text = "Torch";
                break;
            case ItemType.BMetalTrap:
                txt.text = "MetalTrap";
                break;
            #endregion
            #region Weapons
            // Fists get an empty label, so bare hands show no name.
            case ItemType.Fists:
                txt.text = string.Empty;
                break;
            case ItemType.PickAxe:
                txt.text = "Pick Axe";
                break;
            case ItemType.Knife:
                txt.text = "Knife";
                break;
            case ItemType.Axe:
                txt.text = "Axe";
                break;
            case ItemType.MetalAxe:
                txt.text = "Metal Axe";
                break;
            case ItemType.Sword:
                txt.text = "Sword";
                break;
            case ItemType.Bow:
                txt.text = "Bow";
                break;
            case ItemType.Arrow:
                txt.text = "Arrow";
                break;
            case ItemType.FishingPole:
                txt.text = "Fishing Pole";
                break;
            // Raw materials, water and campfire sit in the weapons region here but are labelled
            // the same plain way.
            case ItemType.Wood:
                txt.text = "Wood";
                break;
            case ItemType.Stone:
                txt.text = "Stone";
                break;
            case ItemType.Iron:
                txt.text = "Iron";
                break;
            case ItemType.Flower:
                txt.text = "Flower";
                break;
            case ItemType.Water:
                txt.text = "Water";
                break;
            case ItemType.Campfire:
                txt.text = "Campfire";
                break;
            #endregion
            #region Food
            case ItemType.Fish:
                txt.text = "Fish";
                break;
            case ItemType.Meat:
                txt.text = "Meat";
                break;
            // FriedMeat gets a space between its words, as most two-word labels do.
            case ItemType.FriedMeat:
                txt.text = "Fried Meat";
                break;
            case ItemType.HealPotion:
                txt.text = "Heal Potion";
                break;
            // FirstAidAdd is labelled with AID in capitals.
            case ItemType.FirstAidAdd:
                txt.text = "First AID";
                break;
            #endregion
            // Any other type leaves the label's existing text unchanged.
            default:
                break;
        }
	}
}
