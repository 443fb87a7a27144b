/*
 * Alternates rain showers and dry spells on timers in whole seconds: the first shower lasts 30 to
 * 179 s, each dry spell 30 to 179 s and each later shower 30 to 59 s. While raining, the sound
 * plays at full volume and prain follows the camera in x and z at height 195. Both particle
 * systems play with emission on, except underwater, where they stop and prain's object is
 * disabled. When dry, the sound is muted.
 */
using UnityEngine;

public class Rain : MonoBehaviour {
	public Transform trCamera;
	public ParticleSystem prain, prain2;
	public AudioSource aus;
	public float timer = 0.25f;
	public bool on = true;
	private float t;
    public UnderwaterCamera underwater;
    private void Awake()
    {
        underwater = FindObjectOfType<UnderwaterCamera>();
        timer = Random.Range(30, 180);
    }

	void SetEmission (bool value) {
	}
	
	private void Update () {
		t += Time.deltaTime;
		if (on) {
            if (underwater.isUnder)
            {
                prain.Stop();
                prain2.Stop();
                prain.enableEmission = false;
                prain2.enableEmission = false;
                prain.gameObject.SetActive(false);
            }
            else
            {
                prain.gameObject.SetActive(true);
                prain.Play();
                prain2.Play();
                prain.enableEmission = true;
                prain2.enableEmission = true;
            }
            prain.transform.position = new Vector3(trCamera.position.x,195,trCamera.position.z);
            aus.volume = 1;

            if (t >= timer) {
                t = 0;
				timer = Random.Range(30, 180);
                prain.enableEmission = false;
                prain2.enableEmission = false;
                on = false;
            }
		} else {
			if (t >= timer) {
				t = 0;
				timer = Random.Range(30, 60);
				on = true;
				prain.enableEmission = true;
				prain2.enableEmission = true;
			}

			aus.volume = 0f;
		}
	}
}
