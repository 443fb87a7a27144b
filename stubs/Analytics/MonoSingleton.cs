// Stand-in for the Flurry analytics SDK's MonoSingleton: the scene's T, else a new object with one.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		public static T Instance
		{
			get
			{
				var found = FindObjectOfType<T>();
				return found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>();
			}
		}
	}
}
