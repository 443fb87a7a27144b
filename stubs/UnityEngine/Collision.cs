// Stand-in for the Unity engine's Collision: what OnCollisionEnter is told about the other body.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}
}
