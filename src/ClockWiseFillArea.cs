/*
 * Holds a fill image and a parent object, and caches the game's weapon controller at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockWiseFillArea : MonoBehaviour
{
    public Image fillArea;
    public GameObject parent;
    private WeaponController wc;

    private void Start()
    {
        wc = GameController.Instance.weaponController;
    }
}
