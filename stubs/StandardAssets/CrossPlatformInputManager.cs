// Stand-in for Unity Standard Assets' CrossPlatformInputManager: virtual axes, set by the host
// (EngineHost.SetAxis); an axis never set reads 0.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

		internal static void SetAxis(string name, float value) => axes[name] = value;
		internal static void Reset() => axes.Clear();
	}
}
