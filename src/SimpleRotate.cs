/*
 * Rocks the object about its local X axis and stops while time scale is zero.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {
    public float range = 0.035f;

    public float speed = 1;

    void Update () {
        transform.Rotate(Mathf.Sin(Time.time * speed) * range * Time.timeScale, 0, 0, Space.Self);
    }
}
