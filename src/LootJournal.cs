using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Messages on screen: each AddText adds a line that fades out and is removed after lineTime
/// seconds of unscaled time, so lines also go while the game is paused.
/// </summary>
public class LootJournal : MonoBehaviour
{
	static LootJournal _instance;

	public static LootJournal Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<LootJournal>();
			return _instance;
		}
	}

	// A line: a Text, and optionally an Image for the sprite.
	public GameObject linePrefab;
	public Transform container;
	public float lineTime = 4;
	// The last fadeTime seconds of a line fade its alpha to 0.
	public float fadeTime = 1;

	public void AddText(string text)
	{
		AddText(text, null, null);
	}

	public void AddText(string text, Sprite sprite)
	{
		AddText(text, sprite, null);
	}

	public void AddText(string text, string info)
	{
		AddText(text, null, info);
	}

	/// <summary>
	/// Shows "text (info)", or text alone when info is empty.
	/// </summary>
	public void AddText(string text, Sprite sprite, string info)
	{
		var line = Instantiate(linePrefab, container);
		var label = line.GetComponentInChildren<Text>();
		label.text = string.IsNullOrEmpty(info) ? text : text + " (" + info + ")";
		var image = line.GetComponentInChildren<Image>();
		if (image)
		{
			image.sprite = sprite;
			image.enabled = sprite != null;
		}
		StartCoroutine(Fade(line, label, image));
	}

	IEnumerator Fade(GameObject line, Text label, Image image)
	{
		float start = Time.realtimeSinceStartup;
		float age;
		while ((age = Time.realtimeSinceStartup - start) < lineTime)
		{
			float alpha = Mathf.Clamp01((lineTime - age) / fadeTime);
			SetAlpha(label, alpha);
			if (image)
				SetAlpha(image, alpha);
			yield return null;
		}
		Destroy(line);
	}

	static void SetAlpha(Graphic g, float alpha)
	{
		var c = g.color;
		g.color = new Color(c.r, c.g, c.b, alpha);
	}
}
