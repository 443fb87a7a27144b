// Stand-in for the Unity engine's MonoBehaviour: the base of scripts. Messages (Awake, Update, ...)
// are found by reflection and sent by the runtime; coroutines are stepped each frame.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);
		public void StopAllCoroutines() => Coroutine.StopAll(this);

		public static void print(object message) => Debug.Log(message);
	}
}
