/*
 * Turns stime, an angle from 0 to 360 advanced by speed each second, into a clock, a day count and
 * lighting. Update advances stime every frame but calls UpdateTime only every updateTimeEvery
 * seconds. UpdateTime rotates this object and sets sun, ambient light, skybox and fog from one
 * brightness value, time. Fog is left alone while the underwater camera is submerged, and
 * UnderwaterCamera calls UpdateFog on surfacing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayNightSurvival : MonoBehaviour {
	private static DayNightSurvival _instance;
	[Header("Fog")]
	public Color fogDayColor;
	public Color fogNightColor;
	public AnimationCurve startFogCurve;
	public AnimationCurve endFogCurve;
	[Header("Stats")]
	public int currentDay;
	public float stime;
	[Header("Other")]
	public float updateTimeEvery;

	public RectTransform dayNightIndicator;
	public Light sun;
	public Material skybox;
	public Text dayCounter;
	public int h, m;
	int prevh;
	[Header("Day colors")]
	public Color colorDay = Color.white;
	public Color colorNight = Color.black;
	public Color colorAmbDay = Color.white;
	public Color colorAmbNight = Color.black;
	public float speed = 10;
	public float time = 1;
	public float maxIntensity = 1;
	public int offsetDayInGrad = 180;
	Color sunColor;
	float rx, ry;
	Color ambColor;
	bool oneshot;
	float updateTimer = 0.1f;

	public static DayNightSurvival Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DayNightSurvival>();
			}

			return _instance;
		}
	}

	void Awake () {
		rx = transform.rotation.eulerAngles.x;
		ry = transform.rotation.eulerAngles.y;
	}

	public float GetDayTime()
	{
	    return speed * 4000f;
	}

	/// <summary>
	/// tm is a fraction of a full cycle: 0.25 adds 90 degrees.
	/// </summary>
	public void AddTime(float tm)
	{
	    stime += tm * 360;
	    if (stime > 360) stime -= 360;
	}

	void Update () {
		stime += Time.deltaTime * speed;
		if (stime > 360)
			stime = 0;
		updateTimer += Time.deltaTime;
		if (updateTimer >= updateTimeEvery) {
			UpdateTime ();
		}
	}

	public void UpdateTime () {
		updateTimer = 0;
		prevh = h;
		// Each hour is 15 degrees, shifted by offsetDayInGrad. stime 97.5 with offset 180 gives
		// 277 after the int cast, so 18.47 hours, h 18 and m 28.
		var hours = (int)(stime + offsetDayInGrad) % 360 / 15f;
		h = Mathf.FloorToInt (hours);
		m = (int)(hours * 60) - h * 60;
		// The hour falling back, as from 23 to 0, counts a new day.
		if (prevh > h) {
			currentDay++;
			LootJournal.Instance.AddText(currentDay + " days");
		}
		// Brightness is 1 at stime 0 or 360 and 0 at 180. It is below 0.5, shown as night, between
		// 90 and 270.
		time = Mathf.Abs ((stime - 180) / 180);
        dayCounter.text = "DAY " + currentDay;
        if (time < 0.5f)
            dayCounter.text += " Night";
        else
            dayCounter.text += " Day";
        transform.rotation = Quaternion.Euler (rx, ry, stime);
		sun.intensity = time * maxIntensity;
		sunColor = colorDay * time + colorNight * (1 - time);
		sun.color = sunColor;
		ambColor = colorAmbDay * time + colorAmbNight * (1 - time);
		RenderSettings.ambientLight = ambColor;

		if (!GameController.Instance.playerData.underwaterCamera.isUnder) {
			UpdateFog ();
		}

		if (skybox != null) {
			skybox.SetFloat ("_Exposure", 0.2f + 0.8f * time);
			// Cosine ease from 0 at time 0, through 0.5 at 0.5, to 1 at time 1.
			float blend = Mathf.Cos((time - 1) * Mathf.PI)/2f + 0.5f;
			skybox.SetFloat ("_Blend", blend);
		}
		dayNightIndicator.rotation = Quaternion.Euler (0, 0, 180 - stime);
	}

	/// <summary>
	/// Quadratic ease-in-out: with start 0, change 1 and duration 1, time 0.25 gives 0.125 and 0.75
	/// gives 0.875.
	/// </summary>
	float EaseInOut (float time, float startTime, float changeValue, float duration) {
		time /= duration / 2;
		if (time < 1) {
			return changeValue / 2 * time * time + startTime;
		}
		time--;
		return -changeValue / 2 * (time * (time - 2) - 1) + startTime;
	}

	public void UpdateFog () {
		float tm = EaseInOut (time, 0, 1, 1);
		Color final = fogDayColor * tm + (1 - tm) * fogNightColor;
		RenderSettings.fogColor = final;
		RenderSettings.fogStartDistance = startFogCurve.Evaluate (1 - time);
		RenderSettings.fogEndDistance = endFogCurve.Evaluate (1 - time);
	}
}
