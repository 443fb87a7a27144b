// Stand-in for the ad SDK's GBNHZinit: load listeners; the host's Load() tells them the result,
// always false since no ad is fetched here.
using System;
using System.Collections.Generic;

public static class GBNHZinit
{
	static readonly List<Action<bool>> listeners = new List<Action<bool>>();

	public static void AddOnLoadListener(Action<bool> listener) => listeners.Add(listener);
	public static void RemoveOnLoadListener(Action<bool> listener) => listeners.Remove(listener);

	public static void Load()
	{
		foreach (var l in listeners.ToArray()) l(false);
	}
}
