/*
 * Shows player status rows and icons based on numeric fields read by reflection from configured
 * components. Start builds one hidden icon and one hidden row per configured status, then a final
 * catch-all row, so icon index i and row index i both match statuses[i]. A coroutine refreshes
 * icon visibility every second. UpdateStatus shows the matching rows, or the catch-all row when
 * none match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StatusController : MonoBehaviour
{
    [System.Serializable]
    class Status
    {
        public string statusText;
        public float maxValue;
        public float minValue;
        public string variableName;
        public string className;
        public GameObject gameObject;
        public Color textColor;
        public Sprite icon;

        /// <summary>
        /// Looks up a component by its class name on the target object, reads a public float field
        /// named variableName and tests it against strict bounds; e.g. min 0, max 20 and value 20
        /// gives false. A missing component or field, or a field that is not a float, throws.
        /// </summary>
        public bool Check()
        {
            var c = gameObject.GetComponent(className).GetType();
            var f = c.GetField(variableName);
            var val = (float)f.GetValue(gameObject.GetComponent(className));
            return minValue < val && val < maxValue;
        }
    }

    /// <summary>
    /// Seconds between icon refreshes.
    /// </summary>
    private const float UPDATE_TIME = 1;

    [SerializeField]
    private Status allRightStatus;

    private static StatusController _instance;

    [Header("References")]
    public Transform statusContainer;
    public Object statusPrefab;
    public Transform iconContainer;
    public Object iconPrefab;
    public Sprite nullIcon;

    [SerializeField]
    private List<Status> statuses = new List<Status>();
    
    private List<StatusItem> statusesObjects = new List<StatusItem>();
    private List<StatusItem> iconsObjects = new List<StatusItem>();

	void Start ()
    {
        iconsObjects = new List<StatusItem>();
        for (int i = 0; i < statuses.Count; i++)
        {

            // The prefab must be a GameObject, since the cast yields null otherwise.
            var iconObject = Instantiate(iconPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            var iconItem = iconObject.GetComponent<StatusItem>();
            iconObject.name = statuses[i].statusText;
            iconObject.transform.SetParent(iconContainer);
            iconObject.transform.localScale = Vector3.one;

            iconItem.statusIcon.sprite = statuses[i].icon;
            iconObject.SetActive(false);
            iconsObjects.Add(iconItem);
        }

        statusesObjects = new List<StatusItem>();
        for (int i = 0; i < statuses.Count; i++)
        {
            var item = statuses[i];
            var statusItem = Instantiate(statusPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            var statusItemItem = statusItem.GetComponent<StatusItem>();
            statusItem.name = item.statusText;
            statusItemItem.statusText.text = item.statusText;
            statusItem.transform.SetParent(statusContainer);
            statusItem.transform.localScale = Vector3.one;
            statusItemItem.statusText.color = item.textColor;
            statusItemItem.statusIcon.sprite = item.icon;
            statusItem.SetActive(false);
            statusesObjects.Add(statusItemItem);
        }

        var allRightObject = Instantiate(statusPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        var allRightItem = allRightObject.GetComponent<StatusItem>();
        allRightObject.name = allRightStatus.statusText;
        allRightItem.statusText.text = allRightStatus.statusText;
        allRightObject.transform.SetParent(statusContainer);
        allRightObject.transform.localScale = Vector3.one;
        allRightItem.statusText.color = allRightStatus.textColor;
        allRightItem.statusIcon.sprite = allRightStatus.icon;
        allRightObject.SetActive(false);
        // Appended after the per-status rows, so UpdateStatus finds it at the last index.
        statusesObjects.Add(allRightItem);

        StartCoroutine(CheckIcons(UPDATE_TIME));
    }

    public static StatusController Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<StatusController>();
            }
            return _instance;
        }
    }

    private IEnumerator CheckIcons(float updateTime)
    {
        // Loops until the object is deactivated or destroyed, refreshing first and then waiting.
        while (true)
        {
            UpdateIcon();
            yield return new WaitForSeconds(updateTime);
        }
    }

    public void UpdateIcon()
    {
        for (var i = 0; i < statuses.Count; i++)
        {
            iconsObjects[i].gameObject.SetActive(statuses[i].Check());
        }
    }

    public void UpdateStatus(bool open)
    {
        var anyActive = false;
        // Each status's Check runs again here, independent of the icon timer.
        for (var i = 0; i < statuses.Count; i++)
        {
            var active = statuses[i].Check();
            statusesObjects[i].gameObject.SetActive(active);
            anyActive = anyActive || active;
        }
        // The catch-all row turns on only when the loop found no match.
        statusesObjects[statusesObjects.Count - 1].gameObject.SetActive(!anyActive);  
    }

    /// <summary>
    /// Builds a row for a status the same way Start does, without hiding it, and appends it to the
    /// row list only.
    /// </summary>
    void AddStatus(Status s)
    {
        var statusItem = Instantiate(statusPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        var statusItemItem = statusItem.GetComponent<StatusItem>();
        statusItem.name = s.statusText;
        statusItemItem.statusText.text = s.statusText;
        statusItem.transform.SetParent(statusContainer);
        statusItem.transform.localScale = Vector3.one;
        statusItemItem.statusText.color = s.textColor;
        statusItemItem.statusIcon.sprite = s.icon;
        statusesObjects.Add(statusItemItem);
    }
}
