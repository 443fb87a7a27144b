/*
 * Completes a mission entry when the shown button is clicked. It spawns the entry's star animation
 * under its Parent, counts and saves an encounter, marks the entry checked with its star shown,
 * saves its Missions key and hides itself.
 */
using UnityEngine;

public class MissionTriggerBtn : MonoBehaviour {

    private static MissionTriggerBtn _instance;
    public static MissionTriggerBtn Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MissionTriggerBtn>();

                if (_instance == null)
                {
                    GameObject container = new GameObject("MissionTriggerBtn");
                    _instance = container.AddComponent<MissionTriggerBtn>();
                }
            }

            return _instance;
        }
    }


    /// <summary>
    /// Index into MissionCheck.missionTrigger, set by MissionTrigger on enter; it must equal that
    /// trigger's array position.
    /// </summary>
    public int iPart;
    public void OnClick()
    {
        MissionTrigger[] triggers = MissionCheck.Instance.missionTrigger;
        GameObject staranim = Instantiate<GameObject>(triggers[iPart].Staranim);
        // Assigning transform.parent keeps the world position that Instantiate took from the
        // prefab.
        staranim.transform.parent = triggers[iPart].Parent;
        MissionCheck.Instance.encounters++;
        PlayerPrefs.SetInt("Encounter", MissionCheck.Instance.encounters);
        triggers[iPart].check = true;
        triggers[iPart].Star.SetActive(true);
        PlayerPrefs.SetInt("Missions" + iPart.ToString(), 1);
        this.gameObject.SetActive(false);
       
    }
}
