// Stand-in for the Unity engine's Camera: draws nothing; Camera.main is the first enabled camera on
// an active object tagged "MainCamera".
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		public static Camera main => Runtime.ActiveObjects().Where(g => g.tag == "MainCamera")
			.SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled && !c.destroyed);
	}
}
