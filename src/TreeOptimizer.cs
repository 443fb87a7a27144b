using UnityEngine;

/// <summary>
/// Activates tagged trees near this object and deactivates distant ones, checking steps trees per
/// frame.
/// </summary>
public class TreeOptimizer : MonoBehaviour
{

    public string Tag = "Tree";

    public float dist;
    public int steps;

    GameObject[] gos;

    int x;
    // Use this for initialization
    void Start () {
        // Tree list is collected once; trees tagged later are not managed.
        gos = GameObject.FindGameObjectsWithTag(Tag);
        Debug.Log("Trees: " + gos.Length); 
	}
    float d; float dx, dy;
	// Update is called once per frame
	void Update ()
    {
        for(int i = 0; i < steps;i++)
        {
            x++;
            if (x >= gos.Length)
                x = 0;


            if (gos[x] != null)
            {
                dx = transform.position.x - gos[x].transform.position.x;
                dy = transform.position.z - gos[x].transform.position.z;
                // Squared horizontal distance, so dist is a squared value: 50 units needs 2500.
                d = dx*dx + dy*dy;
                if (d < dist)
                {
                    if (!gos[x].activeSelf)
                        gos[x].SetActive(true);
                }
                else if(gos[x].activeSelf)
                    gos[x].SetActive(false);
            }
        }
	}
}
