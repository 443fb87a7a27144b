// Part of the Unity engine stand-in: the in-memory scene and the player loop. Keeps every
// GameObject in creation order, sends the script messages found by reflection (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, ...), runs frames, destroys at the
// end of the frame and loads the scenes registered by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int activeScene = -1;
		static int pendingScene = -1;
		// While a scene builder runs, lifecycle messages wait until it returns.
		static bool building;
		static double fixedTimeLeft;
		static GameObject mouseOver;

		internal static void Register(GameObject go) => objects.Add(go);

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g.inScene && !g.destroyed);

		internal static IEnumerable<GameObject> ActiveObjects() => SceneObjects().Where(g => g.activeInHierarchy);

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The script's own method of that name, private or public, declared on its class or on a class
		// between it and MonoBehaviour.
		// A message with an argument may also be declared without the parameter.
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		// Sends a message to one component; an exception is logged and the frame goes on, as in Unity.
		internal static void Send(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			var m = Method(c.GetType(), name);
			if (m == null || (arg == null && m.GetParameters().Length == 1)) return;
			try
			{
				// A message declared as IEnumerator (such as Start) runs as a coroutine, as in Unity.
				if (m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator routine)
					((MonoBehaviour)c).StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void SendToObject(GameObject go, string name, object arg)
		{
			foreach (var c in go.components.ToArray())
				if (!c.destroyed) Send(c, name, arg);
		}

		// ---- lifecycle ----

		// Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
		internal static void Refresh(Component c)
		{
			if (building) return;
			var go = c.gameObject;
			bool live = !c.destroyed && go.inScene && !go.destroyed && go.activeInHierarchy;
			if (live && !c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
				live = !c.destroyed && go.activeInHierarchy;
			}
			bool enable = live && (!(c is Behaviour b) || b.enabledValue);
			if (enable && !c.enabledState)
			{
				c.enabledState = true;
				Send(c, "OnEnable");
			}
			else if (!enable && c.enabledState)
			{
				c.enabledState = false;
				Send(c, "OnDisable");
			}
		}

		// After a change of activation: the object and its children, parents first.
		internal static void Refresh(GameObject go)
		{
			if (building) return;
			if (!go.activeInHierarchy) Coroutine.StopOn(go);
			foreach (var c in go.components.ToArray()) Refresh(c);
			foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void ParentChanged(GameObject go)
		{
			SetInScene(go, go.transform.parent == null ? !go.assetRoot : go.transform.parent.gameObject.inScene);
			Refresh(go);
		}

		static void SetInScene(GameObject go, bool value)
		{
			go.inScene = value;
			foreach (var child in go.transform.children) SetInScene(child.gameObject, value);
		}

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Send(mb, "Start");
		}

		// Enabled scripts on active objects, in creation order, ready to get the message.
		static List<MonoBehaviour> Running() => ActiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>()
			.Where(m => m.enabledState && !m.destroyed).ToList();

		static void Broadcast(string name)
		{
			foreach (var mb in Running())
			{
				if (!mb.enabledState || mb.destroyed) continue;
				EnsureStarted(mb);
				if (mb.enabledState && !mb.destroyed) Send(mb, name);
			}
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, bool immediate)
		{
			if (Object.IsNull(obj)) return;
			if (!immediate) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); return; }
			if (obj is GameObject go) DestroyObject(go, true);
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.enabledState) { c.enabledState = false; Send(c, "OnDisable"); }
			if (c.awoken) Send(c, "OnDestroy");
			if (c is MonoBehaviour mb) Coroutine.StopAll(mb);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void DestroyObject(GameObject go, bool detach)
		{
			if (go.destroyed) return;
			Coroutine.StopOn(go);
			foreach (var c in go.components.ToArray())
				if (c.enabledState) { c.enabledState = false; Send(c, "OnDisable"); }
			foreach (var c in go.components.ToArray())
				if (c.awoken) Send(c, "OnDestroy");
			foreach (var child in go.transform.children.ToArray()) DestroyObject(child.gameObject, false);
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (detach) go.transform.parentValue?.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void DestroyAllSceneObjects()
		{
			foreach (var go in SceneObjects().Where(g => g.transform.parent == null).ToList()) DestroyObject(go, true);
			toDestroy.Clear();
			Physics.Reset();
			mouseOver = null;
		}

		// ---- frames ----

		internal static void RunFrame()
		{
			Time.frameCount++;
			Time.unscaledTime += Time.FrameLength;
			Time.scaledTime += Time.FrameLength * Time.timeScale;
			Input.buttonThisFrame = Input.pendingButton;
			Input.pendingButton = -1;

			foreach (var mb in Running()) if (mb.enabledState && !mb.destroyed) EnsureStarted(mb);

			fixedTimeLeft += Time.FrameLength * Time.timeScale;
			while (fixedTimeLeft >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try { Broadcast("FixedUpdate"); }
				finally { Time.inFixedStep = false; }
				Physics.Step();
			}

			MouseMessages();
			Broadcast("Update");
			Coroutine.RunFramePass();
			Broadcast("LateUpdate");
			Coroutine.RunEndOfFramePass();

			while (toDestroy.Count > 0)
			{
				var batch = toDestroy.ToList();
				toDestroy.Clear();
				foreach (var obj in batch) Destroy(obj, true);
			}
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				Load(scene);
			}
		}

		// The collider under the mouse: a ray from the main camera, offset by the mouse position along
		// the camera's right and up, going along its forward.
		static void MouseMessages()
		{
			var cam = Camera.main;
			GameObject over = null;
			if (cam != null)
			{
				var t = cam.transform;
				var m = Input.mousePosition;
				if (Physics.Raycast(t.position + t.right * m.x + t.up * m.y, t.forward, out var hit)) over = hit.collider.gameObject;
			}
			if (mouseOver != null && mouseOver != over) SendToObject(mouseOver, "OnMouseExit", null);
			mouseOver = over;
			if (over == null) return;
			SendToObject(over, "OnMouseOver", null);
			if (Input.buttonThisFrame == 0 && over) SendToObject(over, "OnMouseDown", null);
		}

		// ---- scenes ----

		internal static void RequestLoad(int index, string error)
		{
			if (index < 0) Debug.LogError(error);
			else pendingScene = index;
		}

		internal static void Load(int index)
		{
			DestroyAllSceneObjects();
			pendingScene = -1;
			activeScene = index;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			// As when Unity loads a scene: Awake then OnEnable for each script, in creation order.
			foreach (var go in SceneObjects().ToList())
				foreach (var c in go.components.ToArray())
					Refresh(c);
		}

		internal static void Reset()
		{
			DestroyAllSceneObjects();
			pendingScene = -1;
			activeScene = -1;
			fixedTimeLeft = 0;
			Coroutine.Reset();
		}
	}
}
