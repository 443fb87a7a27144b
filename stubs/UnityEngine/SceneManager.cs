// Stand-in for the Unity engine's SceneManager: scenes are builders registered by EngineHost;
// a script's load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static int sceneCountInBuildSettings => Runtime.scenes.Count;

		public static Scene GetActiveScene() => new Scene
		{
			buildIndex = Runtime.activeScene,
			name = Runtime.activeScene >= 0 ? Runtime.scenes[Runtime.activeScene].name : ""
		};

		public static void LoadScene(string sceneName) => Runtime.RequestLoad(Runtime.scenes.FindIndex(s => s.name == sceneName),
			"Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");

		public static void LoadScene(int sceneBuildIndex) => Runtime.RequestLoad(sceneBuildIndex >= 0 && sceneBuildIndex < Runtime.scenes.Count ? sceneBuildIndex : -1,
			"Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
	}
}
