// Stand-in for the Unity engine's RenderSettings: the scene's ambient light and fog values.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
		public static Color fogColor { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
	}
}
