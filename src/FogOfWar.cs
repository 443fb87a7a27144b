using UnityEngine;

/// <summary>
/// The explored-area mask: fogged pixels are black, explored ones clear. Each frame it clears a
/// small circle around the player. GameSaver saves and loads the mask as a PNG.
/// </summary>
public class FogOfWar : MonoBehaviour
{
	public Texture2D mask;
	// Side of a new mask in pixels.
	public int maskSize = 128;
	// World x,z at the mask's pixel (0,0), and the world x,z extent the mask covers.
	public Vector2 worldMin;
	public Vector2 worldSize = new Vector2(1000, 1000);
	// Cleared radius in mask pixels.
	public int radius = 3;

	int lastX = -1, lastY = -1;

	void Awake()
	{
		if (mask == null)
			CreateNewMask();
	}

	public void CreateNewMask()
	{
		mask = new Texture2D(maskSize, maskSize);
		Color[] fog = new Color[maskSize * maskSize];
		for (int i = 0; i < fog.Length; i++)
			fog[i] = Color.black;
		mask.SetPixels(fog);
		mask.Apply();
		lastX = -1;
	}

	/// <summary>
	/// Takes a saved mask; null (no file) gives a new fogged one.
	/// </summary>
	public void LoadMask(Texture2D texture)
	{
		if (texture == null)
		{
			CreateNewMask();
			return;
		}
		mask = texture;
		lastX = -1;
	}

	void Update()
	{
		Transform player = GameController.Instance.pltr;
		if (player == null)
			return;
		int cx = Mathf.FloorToInt((player.position.x - worldMin.x) / worldSize.x * mask.width);
		int cy = Mathf.FloorToInt((player.position.z - worldMin.y) / worldSize.y * mask.height);
		// Nothing new to clear while the player stays on the same pixel.
		if (cx == lastX && cy == lastY)
			return;
		lastX = cx;
		lastY = cy;
		for (int x = Mathf.Max(cx - radius, 0); x <= Mathf.Min(cx + radius, mask.width - 1); x++)
			for (int y = Mathf.Max(cy - radius, 0); y <= Mathf.Min(cy + radius, mask.height - 1); y++)
				if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius)
					mask.SetPixel(x, y, Color.clear);
		mask.Apply();
	}
}
