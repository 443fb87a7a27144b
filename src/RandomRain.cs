/*
 * Flips the sibling Rain's on flag on its own timer: 20 to 60 s after turning on, 60 to 240 s
 * after turning off. Rain's own timer keeps running.
 */
using UnityEngine;

public class RandomRain : MonoBehaviour {
	private float t;
	public float timer = 60f;
	private Rain rain;
	private void Awake () {
		rain = GetComponent<Rain>();
	}

	private void Update () {
		t+=Time.deltaTime;
		if (t > timer)
		{
			t = 0;
			rain.on = !rain.on;
			if(rain.on)
				timer = Random.Range(20f,60f);
			else
				timer = Random.Range(60f,240f);
		}
	}
}
