// Stand-in for the terrain fog-of-war asset: a grid of cells (one world unit of a point's x and y
// each) that can be explored and painted; nothing is drawn.
using System;
using UnityEngine;

public enum Cor { RED }

public class TerrainFoW : MonoBehaviour
{
	public static TerrainFoW Current { get; private set; }

	public float ExplorationSize = 1;
	public int Width = 256;
	public int Height = 256;

	bool[,] explored;
	Cor?[,] painted;

	void Awake()
	{
		Current = this;
		explored = new bool[Width, Height];
		painted = new Cor?[Width, Height];
	}

	public void ExploreArea(Vector3 point, float size) => ForCells(point, size, (x, y) => explored[x, y] = true);

	public void PaintTerrain(Vector3 point, float size, Cor color) => ForCells(point, size, (x, y) => painted[x, y] = color);

	public bool IsExplored(int x, int y) => explored[x, y];
	public Cor? PaintAt(int x, int y) => painted[x, y];

	// Cells whose centre lies within size of the point.
	void ForCells(Vector3 point, float size, Action<int, int> act)
	{
		for (int x = Math.Max(0, (int)Math.Floor(point.x - size)); x < Math.Min(Width, (int)Math.Ceiling(point.x + size) + 1); x++)
			for (int y = Math.Max(0, (int)Math.Floor(point.y - size)); y < Math.Min(Height, (int)Math.Ceiling(point.y + size) + 1); y++)
			{
				float dx = x + 0.5f - point.x, dy = y + 0.5f - point.y;
				if (dx * dx + dy * dy <= size * size) act(x, y);
			}
	}
}
