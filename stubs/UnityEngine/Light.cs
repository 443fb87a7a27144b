// Stand-in for the Unity engine's Light: holds intensity and colour.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}
}
