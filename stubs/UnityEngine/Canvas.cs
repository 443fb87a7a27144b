// Stand-in for the Unity engine's Canvas and Tree components: they only exist and switch on and off.
namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class Tree : Component { }
}
