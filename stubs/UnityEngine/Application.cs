// Stand-in for the Unity engine's Application: the data folder and the old scene loading calls.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath;

		// GAME_DATA_PATH, else a folder in the user's local application data; created if missing.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					var env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					dataPath = !string.IsNullOrEmpty(env) ? env
						: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SurvivalGame");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
		}

		internal static void ResetDataPath() => dataPath = null;

		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
	}
}
