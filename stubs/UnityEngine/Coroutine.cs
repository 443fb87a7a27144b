// Stand-in for the Unity engine's coroutines: a Coroutine steps its IEnumerator (and the nested
// ones it yields) each frame; WaitForSeconds counts scaled time, WaitForEndOfFrame waits for the
// end of the frame, a yielded Coroutine is waited for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public sealed class Coroutine
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		readonly List<Coroutine> waiters = new List<Coroutine>();
		bool done, endOfFrame;
		double resumeAt = -1;
		Coroutine waitingFor;
		int steppedFrame;

		Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(owner, routine);
			running.Add(c);
			c.Step();
			return c;
		}

		internal static void StopAll(MonoBehaviour owner) => StopWhere(c => c.owner == owner);
		internal static void StopOn(GameObject go) => StopWhere(c => c.owner.gameObject == go);
		internal static void Reset() => StopWhere(c => true);

		static void StopWhere(Predicate<Coroutine> match)
		{
			foreach (var c in running.FindAll(match)) c.done = true;
			running.RemoveAll(match);
		}

		// Runs until the next yield that waits. The first step runs inside StartCoroutine.
		void Step()
		{
			steppedFrame = Time.frameCount;
			endOfFrame = false;
			resumeAt = -1;
			waitingFor = null;
			while (!done)
			{
				var top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish();
					return;
				}
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) Finish();
					continue;
				}
				switch (top.Current)
				{
					case IEnumerator nested: stack.Push(nested); continue;
					case WaitForSeconds w: resumeAt = Time.scaledTime + w.seconds; return;
					case WaitForEndOfFrame _: endOfFrame = true; return;
					case Coroutine other when !other.done: waitingFor = other; other.waiters.Add(this); return;
					default: return; // null and anything else: the next frame
				}
			}
		}

		void Finish()
		{
			done = true;
			running.Remove(this);
			foreach (var w in waiters.ToArray())
				if (w.waitingFor == this && !w.done) w.Step();
		}

		// The pass after Update: next-frame and WaitForSeconds resumes.
		internal static void RunFramePass()
		{
			foreach (var c in running.ToArray())
			{
				if (c.done || c.endOfFrame || c.waitingFor != null || c.steppedFrame == Time.frameCount) continue;
				if (c.resumeAt < 0 || Time.scaledTime + 1e-6 >= c.resumeAt) c.Step();
			}
		}

		internal static void RunEndOfFramePass()
		{
			foreach (var c in running.ToArray())
				if (!c.done && c.endOfFrame) c.Step();
		}
	}
}
