// Stand-in for the Unity engine's UnityEvent and UnityAction: listeners "the scene set" (added by
// EngineHost.AddPersistentListener, counted by GetPersistentEventCount) and runtime listeners;
// Invoke calls the persistent ones, then the runtime ones.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		[SerializeField] internal List<UnityAction> persistent = new List<UnityAction>();
		[NonSerialized] List<UnityAction> runtime = new List<UnityAction>();

		public void AddListener(UnityAction call) => runtime.Add(call);
		public void RemoveListener(UnityAction call) => runtime.Remove(call);
		public void RemoveAllListeners() => runtime.Clear();
		public int GetPersistentEventCount() => persistent.Count;

		public void Invoke()
		{
			foreach (var call in persistent.ToArray()) call();
			foreach (var call in runtime.ToArray()) call();
		}
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized] List<UnityAction<T0>> runtime = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => runtime.Add(call);
		public void RemoveListener(UnityAction<T0> call) => runtime.Remove(call);
		public void RemoveAllListeners() => runtime.Clear();

		public void Invoke(T0 arg0)
		{
			foreach (var call in runtime.ToArray()) call(arg0);
		}
	}
}
