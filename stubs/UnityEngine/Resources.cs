// Stand-in for the Unity engine's Resources: text assets are Resources/<path>.json or .txt beside
// the program; GameObjects are the prefabs the host registered with EngineHost.RegisterPrefab.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return prefabs.TryGetValue(path, out var go) ? (T)(Object)go : null;
			if (typeof(T) == typeof(TextAsset))
				foreach (var ext in new[] { ".json", ".txt" })
				{
					var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
			return null;
		}
	}
}
