/*
 * Holds the icon image and text label of one status row or icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusItem : MonoBehaviour {
    [Header("References")]
    public Image statusIcon;
    public Text statusText;
}
