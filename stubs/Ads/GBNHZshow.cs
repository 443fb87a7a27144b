// Stand-in for the ad SDK's GBNHZshow: showing an ad logs its placement and records it.
using UnityEngine;

public class GBNHZshow
{
	public static GBNHZshow Instance { get; } = new GBNHZshow();

	public string LastPlacement { get; private set; }

	internal void Reset() => LastPlacement = null;

	public void Show(string placement)
	{
		LastPlacement = placement;
		Debug.Log("Ad shown: " + placement);
	}
}
