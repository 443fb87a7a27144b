// Stand-in for the Unity engine's PlayerPrefs: ints, floats and strings kept in a JSON file in
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Store Data
		{
			get
			{
				if (store == null) Reload();
				return store;
			}
		}

		internal static void Reload()
		{
			store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
		}

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));

		public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Data.floats.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value) => Set(Data.ints, key, value);
		public static void SetFloat(string key, float value) => Set(Data.floats, key, value);
		public static void SetString(string key, string value) => Set(Data.strings, key, value);

		// A key holds one kind of value: setting it removes the others.
		static void Set<T>(Dictionary<string, T> kind, string key, T value)
		{
			if (kind.TryGetValue(key, out var old) && EqualityComparer<T>.Default.Equals(old, value)) return;
			RemoveKey(key);
			kind[key] = value;
			// Every changed value is written to the file at once, unlike Unity, which writes on
			// Save or when the application quits; setting a key to the value it already holds
			// writes nothing.
			Save();
		}

		public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			// DeleteKey also writes the file straight away, which Unity leaves to Save or quit.
			if (RemoveKey(key)) Save();
		}

		static bool RemoveKey(string key) => Data.ints.Remove(key) | Data.floats.Remove(key) | Data.strings.Remove(key);

		public static void DeleteAll()
		{
			store = new Store();
			Save();
		}
	}
}
