// Stand-in for the Unity engine's Transform: plain in-memory position, rotation and scale in a
// parent/child hierarchy. World values compose the parents' (scale is taken per axis, ignoring rotation).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue;
		internal Quaternion localRotationValue = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;

		public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
		public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value; }
		public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

		public Vector3 position
		{
			get => parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
			set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
			set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}

		public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotationValue.eulerAngles; set => localRotationValue = Quaternion.Euler(value); }

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(rotation) * (p - position);
			var s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent { get => parentValue; set => SetParent(value, true); }

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentValue) return;
			var pos = position;
			var rot = rotation;
			var scale = lossyScale;
			parentValue?.children.Remove(this);
			parentValue = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				var ps = p == null ? Vector3.one : p.lossyScale;
				localScaleValue = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Runtime.ParentChanged(gameObject);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Only direct children match, by exact name, here; Unity's Transform.Find also accepts
		/// slash-separated paths into deeper descendants.
		/// </summary>
		public Transform Find(string n)
		{
			foreach (var c in children)
				if (c.name == n) return c;
			return null;
		}

		public bool IsChildOf(Transform p)
		{
			for (var t = this; t != null; t = t.parentValue)
				if (t == p) return true;
			return false;
		}

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			var dir = worldPosition - position;
			if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir);
		}

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z, Space.Self);
		public void Rotate(float x, float y, float z) => Rotate(x, y, z, Space.Self);

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			var q = Quaternion.Euler(x, y, z);
			if (relativeTo == Space.Self) localRotationValue = localRotationValue * q;
			else rotation = q * rotation;
		}

		// Makes a RectTransform take this Transform's place (pose, parent, children) on its object.
		internal void ReplaceWithRect()
		{
			var r = new RectTransform { gameObject = gameObject, localPositionValue = localPositionValue,
				localRotationValue = localRotationValue, localScaleValue = localScaleValue, parentValue = parentValue };
			if (parentValue != null) parentValue.children[parentValue.children.IndexOf(this)] = r;
			foreach (var c in children) { c.parentValue = r; r.children.Add(c); }
			gameObject.components[gameObject.components.IndexOf(this)] = r;
			gameObject.transform = r;
			destroyed = true;
		}
	}
}
