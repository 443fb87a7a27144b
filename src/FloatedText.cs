/*
 * Scene singleton that spawns floating messages: PrintText instantiates textPrefab as a child,
 * sets its Text and places it at a fixed local offset.
 */
using UnityEngine;

/// <summary>
/// used on scene for showing text messages 
/// </summary>
public class FloatedText : MonoBehaviour
{
    public Object textPrefab;

    private static FloatedText _instance;
    public static FloatedText Instance
    {
        get
        {
            if (_instance == null)
            {
                // The found instance is cached, and the search repeats only while none has been
                // found.
                _instance = FindObjectOfType<FloatedText>();
            }

            return _instance;
        }
    }
    public void PrintText(string inputText)
    {
        // The "as" cast yields null if the prefab is not a GameObject.
        GameObject tempText = Instantiate(textPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        tempText.GetComponent<UnityEngine.UI.Text>().text = inputText;
        tempText.transform.SetParent(this.transform);
        tempText.transform.localPosition = new Vector3(130, 0, 0);
        tempText.transform.localScale = Vector3.one;
    }
}
