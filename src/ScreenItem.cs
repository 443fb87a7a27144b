/*
 * Holds references to a tool image, a fill image and a percent label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenItem : MonoBehaviour {
    public Image ToolImage;
    public Image FillArea;
    public Text PercentText;
}
