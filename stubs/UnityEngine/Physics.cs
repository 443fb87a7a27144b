// Stand-in for the Unity engine's Physics: raycasts against the world-space boxes and spheres of
// the enabled colliders on active objects, and the per-step trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		// Unity's default: every layer but Ignore Raycast.
		const int DefaultLayers = ~(1 << 2);

		// Overlapping pairs seen at the last step, (a, b) with a's id below b's.
		static HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> collisionPairs = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultLayers)
		{
			hitInfo = Cast(origin, direction, maxDistance, layerMask).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultLayers) =>
			Raycast(origin, direction, out _, maxDistance, layerMask);

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultLayers) =>
			Cast(origin, direction, maxDistance, layerMask).ToArray();

		// Hits nearest first; triggers are hit; a ray starting inside a collider does not hit it.
		static IEnumerable<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			var dir = direction.normalized;
			if (dir == Vector3.zero) return Enumerable.Empty<RaycastHit>();
			var hits = new List<RaycastHit>();
			foreach (var c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Shape(out var center, out var extents, out var radius);
				float t = radius >= 0 ? RaySphere(origin, dir, center, radius) : RayBox(origin, dir, center, extents);
				if (t >= 0 && t <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = t, point = origin + dir * t });
			}
			return hits.OrderBy(h => h.distance);
		}

		static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r)
		{
			var oc = o - c;
			if (oc.sqrMagnitude <= r * r) return -1;
			float b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - r * r);
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : -1;
		}

		static float RayBox(Vector3 o, Vector3 d, Vector3 c, Vector3 e)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = Axis(o, i) - Axis(c, i), di = Axis(d, i), ei = Axis(e, i);
				if (Math.Abs(di) < 1e-9f)
				{
					if (oi < -ei || oi > ei) return -1;
					continue;
				}
				float t1 = (-ei - oi) / di, t2 = (ei - oi) / di;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmin <= tmax && tmin >= 0 ? tmin : -1;
		}

		static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

		static IEnumerable<Collider> LiveColliders() =>
			Runtime.ActiveObjects().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();

		static bool Overlap(Collider a, Collider b)
		{
			a.Shape(out var ca, out var ea, out var ra);
			b.Shape(out var cb, out var eb, out var rb);
			if (ra >= 0 && rb >= 0) return (ca - cb).sqrMagnitude <= (ra + rb) * (ra + rb);
			if (ra >= 0) return SphereBox(ca, ra, cb, eb);
			if (rb >= 0) return SphereBox(cb, rb, ca, ea);
			var d = Collider.Abs(ca - cb);
			return d.x <= ea.x + eb.x && d.y <= ea.y + eb.y && d.z <= ea.z + eb.z;
		}

		static bool SphereBox(Vector3 c, float r, Vector3 bc, Vector3 e)
		{
			var closest = new Vector3(Math.Clamp(c.x, bc.x - e.x, bc.x + e.x), Math.Clamp(c.y, bc.y - e.y, bc.y + e.y), Math.Clamp(c.z, bc.z - e.z, bc.z + e.z));
			return (closest - c).sqrMagnitude <= r * r;
		}

		static bool Dynamic(Collider c)
		{
			var rb = c.attachedRigidbody;
			return rb != null && !rb.isKinematic;
		}

		// After a FixedUpdate step: moves bodies, then sends enter/exit messages for new and ended overlaps.
		internal static void Step()
		{
			foreach (var rb in Runtime.ActiveObjects().SelectMany(g => g.components).OfType<Rigidbody>().ToList())
				if (!rb.destroyed) rb.Step(Time.fixedDeltaTime);

			// Sweep along x so only boxes that meet on x are compared.
			var live = LiveColliders().Select(c =>
			{
				c.Shape(out var center, out var extents, out _);
				return (c, min: center.x - extents.x, max: center.x + extents.x);
			}).OrderBy(e => e.min).ToList();
			var triggers = new HashSet<(Collider, Collider)>();
			var collisions = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count && live[j].min <= live[i].max; j++)
				{
					var a = live[i].c;
					var b = live[j].c;
					if (a.gameObject == b.gameObject) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Dynamic(a) && !Dynamic(b)) continue;
					if (!Overlap(a, b)) continue;
					var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					(trigger ? triggers : collisions).Add(pair);
				}

			var liveSet = new HashSet<Collider>(live.Select(e => e.c));
			var entered = triggers.Where(p => !triggerPairs.Contains(p)).ToList();
			// Pairs whose collider went away (disabled, inactive, destroyed) end without a message.
			var exited = triggerPairs.Where(p => !triggers.Contains(p) && liveSet.Contains(p.Item1) && liveSet.Contains(p.Item2)).ToList();
			var hit = collisions.Where(p => !collisionPairs.Contains(p)).ToList();
			triggerPairs = triggers;
			collisionPairs = collisions;

			// Exits first, as walking out of one trigger and into the next gives them.
			foreach (var (a, b) in exited) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
			foreach (var (a, b) in entered) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
			foreach (var (a, b) in hit) { Send(a, "OnCollisionEnter", new Collision(b)); Send(b, "OnCollisionEnter", new Collision(a)); }
		}

		static void Send(Collider to, string message, object arg)
		{
			if (!to.destroyed && to.gameObject.activeInHierarchy) Runtime.SendToObject(to.gameObject, message, arg);
		}

		internal static void Reset()
		{
			triggerPairs.Clear();
			collisionPairs.Clear();
		}
	}
}
