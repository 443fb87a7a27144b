// Stand-in for the Unity engine's RectTransform: the Transform of UI objects (no layout here).
namespace UnityEngine
{
	public sealed class RectTransform : Transform { }
}
