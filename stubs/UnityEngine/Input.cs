// Stand-in for the Unity engine's Input: there is no keyboard (its axes read 0); the mouse is set
// by EngineHost.SetMouse, its button being down for one frame.
namespace UnityEngine
{
	public static class Input
	{
		internal static int pendingButton = -1, buttonThisFrame = -1;

		public static Vector3 mousePosition { get; internal set; }

		public static float GetAxis(string axisName) => 0;
		public static bool GetMouseButtonDown(int button) => buttonThisFrame == button;
		public static bool GetMouseButton(int button) => buttonThisFrame == button;

		internal static void Reset()
		{
			pendingButton = buttonThisFrame = -1;
			mousePosition = Vector3.zero;
		}
	}
}
