// Stand-in for the Unity engine's Tree component: it only marks an object as a tree.
namespace UnityEngine
{
	public class Tree : Component { }
}
