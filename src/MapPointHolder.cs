using UnityEngine;

/// <summary>
/// Holds the map point types and the icon of each.
/// </summary>
public class MapPointHolder : MonoBehaviour
{
	// Saved as ints ("StarPoint" keys): append new types at the end.
	public enum MapPointType
	{
		None,
		SmallStar,
		BigStar_Empty,
		BigStar_Full
	}

	static MapPointHolder _instance;

	public static MapPointHolder Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MapPointHolder>();
			}
			return _instance;
		}
	}

	// One sprite per MapPointType, in the enum's order.
	public Sprite[] sprites;
}
