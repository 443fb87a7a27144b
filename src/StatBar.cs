using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fill bar: fill.fillAmount = (current - min) / (max - min), and an optional "current/max" text.
/// </summary>
public class StatBar : MonoBehaviour
{
	public Image fill;
	public Text text;

	float min, max = 1, current;

	public void SetMax(float value)
	{
		max = value;
		Refresh();
	}

	public void SetMin(float value)
	{
		min = value;
		Refresh();
	}

	public void SetCurrent(float value)
	{
		current = value;
		Refresh();
	}

	void Refresh()
	{
		if (fill)
			fill.fillAmount = max > min ? Mathf.Clamp01((current - min) / (max - min)) : 0;
		if (text)
			text.text = Mathf.RoundToInt(current) + "/" + Mathf.RoundToInt(max);
	}
}
