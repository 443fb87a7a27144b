// Stand-in for the Unity engine's Time: simulated and deterministic. Each frame lasts 0.02 s of
// unscaled time; scaled time runs timeScale times as fast.
namespace UnityEngine
{
	public static class Time
	{
		internal const float FrameLength = 0.02f;
		internal static double scaledTime, unscaledTime;
		internal static bool inFixedStep;

		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
		public static float time => (float)scaledTime;
		// Inside FixedUpdate, as in Unity, deltaTime is the fixed step.
		public static float deltaTime => inFixedStep ? fixedDeltaTime : FrameLength * timeScale;
		public static float unscaledDeltaTime => FrameLength;
		public static float fixedDeltaTime => 0.02f;
		public static float realtimeSinceStartup => (float)unscaledTime;

		internal static void Reset()
		{
			scaledTime = unscaledTime = 0;
			frameCount = 0;
			timeScale = 1;
			inFixedStep = false;
		}
	}
}
