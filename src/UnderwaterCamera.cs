/*
 * Watches the camera's height against WaterUp each frame and switches once per crossing, guarded
 * by isUnder. Going down to or below the level shortens the main camera's far clip to 25, sets
 * close underwater fog and a solid clear, plays the splash, pauses the main music and raises
 * onDown. Coming up restores the far clip saved in Start, the skybox and the day-night fog, then
 * raises onUp. DayNightSurvival and Rain read isUnder.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Camera))]
[RequireComponent (typeof (AudioSource))]
public class UnderwaterCamera : MonoBehaviour {
	public Color fogColorUnder;
	public bool isUnder;
	public GameObject WaterUp, WaterDown;
	Camera cam;
	AudioSource waterSound;
	float originalFarClipPlane;
	public AudioClip splash;
	public UnityEvent onDown, onUp;
	void Start () {
		waterSound = GetComponent<AudioSource> ();
		cam = GetComponent<Camera>();
		originalFarClipPlane = Camera.main.farClipPlane;
	}

	void Update () {
		if (transform.position.y <= WaterUp.transform.position.y && !isUnder) {
			Camera.main.farClipPlane = 25;
            RenderSettings.fogColor = fogColorUnder;
            RenderSettings.fogStartDistance = 0f;
            RenderSettings.fogEndDistance = 20f;
            cam.clearFlags = CameraClearFlags.SolidColor;
			SetUnder (true);
			waterSound.Play ();
			waterSound.PlayOneShot (splash, 0.6f);
			GameController.Instance.soundMain.Pause();
			onDown.Invoke ();
		} else {
			if (transform.position.y > WaterUp.transform.position.y && isUnder) {
                Camera.main.farClipPlane = originalFarClipPlane;
                cam.clearFlags = CameraClearFlags.Skybox;
                DayNightSurvival.Instance.UpdateFog();
                SetUnder (false);
				waterSound.Stop ();
				waterSound.PlayOneShot (splash, 0.3f);
				GameController.Instance.soundMain.Play();
				onUp.Invoke ();
			}
		}
	}

	/// <summary>
	/// Also shows the oxygen bar and WaterDown while under.
	/// </summary>
	public void SetUnder (bool value) {
		isUnder = value;
		GameController.Instance.playerData.barOxygen.gameObject.SetActive (value);
		WaterDown.SetActive (value);
	}
}
