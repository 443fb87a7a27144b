// Stand-in for the Unity engine's CharacterController: a collider 1 × 2 × 1 (scaled) whose Move
// shifts the transform, with no collision.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		internal override void Shape(out Vector3 c, out Vector3 extents, out float radius)
		{
			c = transform.position;
			extents = Abs(Vector3.Scale(new Vector3(0.5f, 1, 0.5f), transform.lossyScale));
			radius = -1;
		}

		// Nothing stops a Move here, so a collider within 0.1 below the bottom counts as the ground
		// that Unity's last Move would have touched.
		public bool isGrounded
		{
			get
			{
				Shape(out _, out var extents, out _);
				return Physics.Raycast(transform.position, Vector3.down, extents.y + 0.1f);
			}
		}

		// A disabled controller does not move, as in Unity.
		public void Move(Vector3 motion)
		{
			if (enabled) transform.position += motion;
		}
	}
}
