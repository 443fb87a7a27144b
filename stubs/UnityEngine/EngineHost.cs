// Part of the Unity engine stand-in, facing the host program (the example and the tests): it plays
// the engine's part of loading a scene (built by registered code), running frames and passing input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineHost
	{
		// The build index is the order of registration; registering a name again replaces its builder.
		public static void RegisterScene(string name, Action build)
		{
			int i = Runtime.scenes.FindIndex(s => s.name == name);
			if (i >= 0) Runtime.scenes[i] = (name, build);
			else Runtime.scenes.Add((name, build));
		}

		// As SceneManager.LoadScene, but at once.
		public static void LoadScene(string name)
		{
			int i = Runtime.scenes.FindIndex(s => s.name == name);
			if (i < 0) SceneManagement.SceneManager.LoadScene(name); // logs Unity's error
			else Runtime.Load(i);
		}

		// An asset outside the scene: no lifecycle, not found by Find*; Instantiate clones it into the scene.
		public static GameObject CreatePrefab(string name)
		{
			var go = new GameObject(name) { assetRoot = true, inScene = false };
			return go;
		}

		public static void RegisterPrefab(string resourcesPath, GameObject prefab) => Resources.prefabs[resourcesPath] = prefab;

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Runtime.RunFrame();
		}

		// Button.onClick, else the first EventTrigger entry, of the named active object. A button that
		// is not interactable (or disabled) takes the click and does nothing, as in Unity.
		// "NAME#i" clicks the i-th active object of that name (rows made from one prefab share a name).
		public static bool Click(string objectName)
		{
			var parts = objectName.Split('#');
			var go = parts.Length == 2 && int.TryParse(parts[1], out var i)
				? Runtime.ActiveObjects().Where(g => g.name == parts[0]).ElementAtOrDefault(i)
				: GameObject.Find(objectName);
			if (go == null) return false;
			var button = go.GetComponent<Button>();
			var trigger = go.GetComponent<EventTrigger>();
			if (button == null && (trigger == null || trigger.triggers.Count == 0)) return false;
			// An exception in a listener is logged, as Unity's event system does.
			try
			{
				if (button != null) { if (button.interactable && button.enabled) button.onClick.Invoke(); }
				else trigger.triggers[0].callback.Invoke(new BaseEventData());
			}
			catch (Exception e) { Debug.LogException(e); }
			return true;
		}

		public static void SetAxis(string name, float value) => UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis(name, value);

		// The mouse position; a button >= 0 is down during the next frame.
		public static void SetMouse(int button, float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.pendingButton = button;
		}

		// Also inactive objects.
		public static GameObject FindAny(string name) => Runtime.SceneObjects().FirstOrDefault(g => g.name == name);

		public static IEnumerable<GameObject> AllObjects => Runtime.SceneObjects().ToList();

		public static void AddPersistentListener(UnityEvent ev, UnityAction call) => ev.persistent.Add(call);

		// Destroys the scene objects (prefabs and registrations stay), restarts time and input, forgets
		// the last ad shown, reseeds Random and reloads PlayerPrefs from the folder GAME_DATA_PATH names.
		public static void Reset()
		{
			Runtime.Reset();
			Time.Reset();
			Input.Reset();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
			GBNHZshow.Instance.Reset();
			Random.Reseed();
			Application.ResetDataPath();
			PlayerPrefs.Reload();
		}
	}
}
