using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A point on the map; its icon follows its type.
/// </summary>
public class MapaPoint : MonoBehaviour
{
	public MapPointHolder.MapPointType type;
	// The point's icon on the map; the Image on this object when not set.
	public Image icon;

	void Awake()
	{
		if (icon == null)
			icon = GetComponent<Image>();
	}

	void Start()
	{
		ChangeTo(type);
	}

	public void ChangeTo(MapPointHolder.MapPointType t)
	{
		type = t;
		if (icon == null)
			return;
		icon.sprite = MapPointHolder.Instance.sprites[(int)t];
		icon.enabled = t != MapPointHolder.MapPointType.None;
	}
}
