// Stand-in for the Unity engine's ConstantForce: while enabled, each physics step adds force (world
// axes) and relativeForce (the body's own axes) to its Rigidbody, as AddForce(ForceMode.Force).
namespace UnityEngine
{
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
		public Vector3 relativeForce;
	}
}
