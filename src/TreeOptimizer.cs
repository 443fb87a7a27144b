/*
 * Switches tagged trees on within a horizontal radius of this object and off beyond it, checking
 * steps trees per frame round-robin, so one full pass takes trees.Length / steps frames.
 */
using UnityEngine;

public class TreeOptimizer : MonoBehaviour
{

    public string Tag = "Tree";

    public float dist;
    public int steps;

    GameObject[] trees;

    int index;
    // Use this for initialization
    void Start () {
        // FindGameObjectsWithTag returns only active objects, so every tree must be active when
        // Start runs.
        trees = GameObject.FindGameObjectsWithTag(Tag);
        Debug.Log("Trees: " + trees.Length); 
	}
    float sqrDist; float dx, dz;
	// Update is called once per frame
	void Update ()
    {
        for(int i = 0; i < steps;i++)
        {
            index++;
            if (index >= trees.Length)
                index = 0;


            // Destroyed trees compare equal to null and are skipped.
            if (trees[index] != null)
            {
                dx = transform.position.x - trees[index].transform.position.x;
                dz = transform.position.z - trees[index].transform.position.z;
                sqrDist = dx*dx + dz*dz;
                // dist is compared with the squared distance, so a 50-unit radius needs dist =
                // 2500.
                if (sqrDist < dist)
                {
                    if (!trees[index].activeSelf)
                        trees[index].SetActive(true);
                }
                else if(trees[index].activeSelf)
                    trees[index].SetActive(false);
            }
        }
	}
}
