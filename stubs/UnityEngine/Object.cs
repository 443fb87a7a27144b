// Stand-in for the Unity engine's Object: the base of every engine object, with Unity's null
// semantics (a destroyed object compares equal to null), Destroy, Instantiate and FindObject(s)OfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName = "";
		// Set once the object is really destroyed (at the end of the frame for Destroy).
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public int GetInstanceID() => id;

		public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => id;

		internal static bool IsNull(Object o) => o is null || o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		public static void Destroy(Object obj) => Runtime.Destroy(obj, false);
		public static void DestroyImmediate(Object obj) => Runtime.Destroy(obj, true);

		public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null, null);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Cloner.Instantiate(original, null, true, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) =>
			Cloner.Instantiate(original, parent, true, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Instantiate((Object)original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
			(T)Instantiate((Object)original, position, rotation, parent);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => Found(type).FirstOrDefault();

		// The array's runtime type is type[], so callers may cast it with `as T[]`.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Found(type).ToList();
			var result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}

		// Objects on active scene objects, in creation order; components enabled or not.
		static IEnumerable<Object> Found(Type type)
		{
			foreach (var go in Runtime.ActiveObjects())
			{
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (var c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}
	}
}
