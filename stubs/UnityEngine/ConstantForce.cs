// Stand-in for the Unity engine's ConstantForce: only its enabled switch (no force is set here).
namespace UnityEngine
{
	public class ConstantForce : Behaviour { }
}
