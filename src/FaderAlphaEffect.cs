/*
 * Fades the attached Image out after StartFade sets alpha to one, dropping it by two per unscaled
 * second, so it takes about half a second and still runs while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaderAlphaEffect : MonoBehaviour
{
    private Image img;
    private float t;

    public void StartFade()
    {
        t = 1;
    }

    void Awake()
    {
        img = GetComponent<Image>();
    }

    void Update()
    {
        t = t > 0 ? (t - 2 * Time.unscaledDeltaTime) : 0;
        img.color = new Color(img.color.r, img.color.g, img.color.b, t);
    }
}
