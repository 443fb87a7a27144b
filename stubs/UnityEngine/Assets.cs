// Stand-ins for the Unity engine's asset types that only carry a name and values here: Mesh,
// Material, Sprite, AudioClip and TextAsset.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(string name) { this.name = name; }

		public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
		public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out var v) ? v : 0;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}
}
