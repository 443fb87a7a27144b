/*
 * Shows a cooldown overlay and turns its arrow in steps over workTime real seconds, optionally
 * slowing game time to 0.01. It then hides the overlay, sets timeScale back to 1 and calls onEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CooldownController : MonoBehaviour
{
	public GameObject cooldown;
	public GameObject cooldownArrow;
	public bool isCooldown;

	public void StartCooldown(UnityAction onEnd, float workTime, bool withStopTime = true)
	{
		StartCoroutine(WorkAnimation(onEnd, workTime, withStopTime));
	}

	public IEnumerator WorkAnimation(UnityAction onEnd, float workTime, bool withStopTime = true)
	{
		cooldown.SetActive(true);
		cooldownArrow.SetActive(true);
		isCooldown = true;
		if (withStopTime)
			Time.timeScale = 0.01f;

		RectTransform arrowTransform = cooldownArrow.GetComponent<RectTransform>();

		// Twenty ticks per second: a workTime of 2 gives 40 ticks of 0.05 s, with the arrow
		// stepping 9 degrees each time.
		int tickCount = Mathf.FloorToInt(20 * workTime);
		float tick = workTime / tickCount;
		for (int i = 0; i < tickCount; i++)
		{
			// The wait uses real seconds, so a slowed timeScale does not stretch it.
			yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(tick));
			// Because i starts at 0, the last step stops one tick short of a full turn.
			arrowTransform.rotation = Quaternion.Euler(0, 0, -i * 360f / tickCount);
		}

		cooldown.SetActive(false);
		cooldownArrow.SetActive(false);
		isCooldown = false;
		if (withStopTime)
			Time.timeScale = 1;
		if (onEnd != null)
			onEnd();
	}
}
