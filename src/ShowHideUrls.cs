/*
 * Each frame, shows btn1 and btn2 while any object in menu is active and hides them otherwise.
 */
using UnityEngine;

public class ShowHideUrls : MonoBehaviour {

    public GameObject[] menu;
    public GameObject btn1, btn2;
    bool anyOpen;

    // Update is called once per frame
    void Update () {
        anyOpen = false;
        // An empty menu array counts as none open, so both buttons are hidden.
        foreach (GameObject go in menu)
        {
            if (go.activeSelf)
            {
                anyOpen = true;
            }
        }

        if (anyOpen)
        {
            // Checking activeSelf first skips SetActive calls on buttons that are already in the
            // wanted state.
            if(!btn1.activeSelf)
                btn1.SetActive(true);
            if(!btn2.activeSelf)
                btn2.SetActive(true);
        }
        else
        {
            if (btn1.activeSelf)
                btn1.SetActive(false);
            if (btn2.activeSelf)
                btn2.SetActive(false);
        }
    }
}
