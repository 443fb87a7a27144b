// Stand-in for the Unity engine's RaycastHit: where a ray met a collider.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
		public Rigidbody rigidbody => collider == null ? null : collider.attachedRigidbody;
	}
}
