/*
 * Instantiates each prefab in the list once, when this object awakes.
 */
using UnityEngine;

public class Initializer : MonoBehaviour
{
    public Object[] prefabs;

    void Awake()
    {
        foreach (Object i in prefabs)
        {
            Object.Instantiate(i);
        }
    }
}
