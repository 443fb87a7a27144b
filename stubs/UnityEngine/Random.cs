// Stand-in for the Unity engine's Random: seeded, so runs repeat (EngineHost.Reset reseeds it).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		internal static void Reseed() => rng = new System.Random(0);

		// The maximum is excluded; max <= min gives min.
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		// Both ends included.
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int RandomRange(int min, int max) => Range(min, max);
	}
}
