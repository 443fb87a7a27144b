// Stand-in for the Unity engine's Rigidbody: keeps a velocity that forces (and an enabled
// ConstantForce each step) change, drag slows and each physics step moves the transform by; no
// gravity and no contact response.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyInterpolation interpolation;

		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) velocity += Change(force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) angularVelocity += Change(torque, mode);
		}

		Vector3 Change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
		}

		// One physics step of dt seconds.
		internal void Step(float dt)
		{
			if (isKinematic) return;
			var cf = GetComponent<ConstantForce>();
			if (cf != null && cf.enabled) velocity += (cf.force + transform.rotation * cf.relativeForce) * (dt / mass);
			velocity *= System.Math.Max(0, 1 - drag * dt);
			transform.position += velocity * dt;
			float speed = angularVelocity.magnitude;
			if (speed > 0)
				transform.rotation = Quaternion.AngleAxis(speed * dt * 180 / Mathf.PI, angularVelocity) * transform.rotation;
		}
	}
}
