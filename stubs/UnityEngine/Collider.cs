// Stand-in for the Unity engine's Collider: an axis-aligned box or a sphere in world space (rotation
// is ignored), used by Physics raycasts and the trigger and collision messages.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

		// World-space shape: a sphere when radius >= 0, else the box center ± extents.
		internal virtual void Shape(out Vector3 center, out Vector3 extents, out float radius)
		{
			center = transform.position;
			extents = Abs(transform.lossyScale) * 0.5f;
			radius = -1;
		}

		internal static Vector3 Abs(Vector3 v) => new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z));

		internal Vector3 WorldPoint(Vector3 local) => transform.position + Vector3.Scale(transform.lossyScale, local);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Shape(out Vector3 c, out Vector3 extents, out float radius)
		{
			c = WorldPoint(center);
			extents = Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
			radius = -1;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override void Shape(out Vector3 c, out Vector3 extents, out float r)
		{
			var s = Abs(transform.lossyScale);
			r = System.Math.Abs(radius) * System.Math.Max(s.x, System.Math.Max(s.y, s.z));
			c = WorldPoint(center);
			extents = new Vector3(r, r, r);
		}
	}
}
