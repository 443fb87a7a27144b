// Part of the Unity engine stand-in: Instantiate. Clones a GameObject with its children and
// components, copying fields the way Unity serialization would: public and [SerializeField] fields
// of scripts (all value fields of the built-in components), [Serializable] classes, lists and arrays
// deep, references into the cloned hierarchy pointed at the clone's parts, other references kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldPose, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) throw new NotSupportedException("The stand-in instantiates only GameObjects and components.");

			var map = new Dictionary<Object, Object>();
			var clone = CreateTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map, c.GetType().Assembly == typeof(Object).Assembly);

			var t = clone.transform;
			var src = source.transform;
			// Given a parent, the copied pose is local to it; without one the clone takes the original's
			// world pose.
			if (parent != null)
			{
				t.localPositionValue = src.localPositionValue;
				t.localRotationValue = src.localRotationValue;
				t.localScaleValue = src.localScaleValue;
				t.parentValue = parent;
				parent.children.Add(t);
			}
			else
			{
				t.localPositionValue = src.position;
				t.localRotationValue = src.rotation;
				t.localScaleValue = src.lossyScale;
			}
			if (worldPose)
			{
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			// Joins the scene (unless parented under a prefab): Awake and OnEnable now, if active.
			Runtime.ParentChanged(clone);
			return original is Component ? (Object)map[original] : clone;
		}

		// The objects and components, not yet with their field values; kept out of the scene (no
		// lifecycle) until the whole clone is ready.
		static GameObject CreateTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
			{
				tag = source.tag,
				layer = source.layer,
				activeSelfValue = source.activeSelfValue,
				inScene = false
			};
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children)
			{
				var childCopy = CreateTree(child.gameObject, map);
				var ct = childCopy.transform;
				ct.parentValue = go.transform;
				go.transform.children.Add(ct);
				ct.localPositionValue = child.localPositionValue;
				ct.localRotationValue = child.localRotationValue;
				ct.localScaleValue = child.localScaleValue;
			}
			return go;
		}

		// Engine bookkeeping lives in these classes and is never copied (Behaviour.enabled is copied by hand).
		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool allFields)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledValue = b.enabledValue;
			for (var t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, allFields) && Copy(f.GetValue(from), map, out var v)) f.SetValue(to, v);
		}

		static bool Serialized(FieldInfo f, bool allFields) =>
			!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (allFields || f.IsPublic || f.IsDefined(typeof(SerializeField)));

		// False for what Unity does not serialize (dictionaries and other system classes): the clone
		// keeps its own default there.
		static bool Copy(object value, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (value == null || value is string) return true;
			// A listener on a part of the cloned hierarchy calls the clone's part, as Unity's persistent calls do.
			if (value is Delegate d)
			{
				if (d.Target is Object target && map.TryGetValue(target, out var mappedTarget))
					copy = Delegate.CreateDelegate(d.GetType(), mappedTarget, d.Method);
				return true;
			}
			if (value is Object o)
			{
				if (map.TryGetValue(o, out var mapped)) copy = mapped;
				return true;
			}
			var type = value.GetType();
			if (type.IsPrimitive || type.IsEnum) return true;
			if (value is Array a)
			{
				var arr = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					if (Copy(a.GetValue(i), map, out var item)) arr.SetValue(item, i);
				copy = arr;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var element in (IList)value)
					list.Add(Copy(element, map, out var item) ? item : null);
				copy = list;
				return true;
			}
			bool unityType = type.Assembly == typeof(Object).Assembly;
			if (!unityType && (!type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace?.StartsWith("System") == true))
				return false;
			if (type.IsValueType) return true;
			copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, copy, map, false);
			return true;
		}
	}
}
