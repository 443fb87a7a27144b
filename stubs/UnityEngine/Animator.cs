// Stand-in for the Unity engine's Animator: animates nothing; keeps the parameters it is given so
// they can be read back (a trigger reads as a bool that stays set).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) => floats[name] = value;
		public void SetInteger(string name, int value) => ints[name] = value;
		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => bools[name] = true;

		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}
}
