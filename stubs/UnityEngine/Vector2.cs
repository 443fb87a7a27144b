// Stand-in for the Unity engine's Vector2: a 2D vector.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float sqrMagnitude => x * x + y * y;

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}
}
