// Stand-in for Unity Standard Assets' on-screen Joystick: only a component here (the host sets the
// axes it would drive).
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public class Joystick : MonoBehaviour { }
}
