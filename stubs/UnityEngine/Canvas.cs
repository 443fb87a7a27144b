// Stand-in for the Unity engine's Canvas: draws nothing; only switches on and off.
namespace UnityEngine
{
	public class Canvas : Behaviour { }
}
