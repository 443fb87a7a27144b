// Stand-in for the Unity engine's UI Button: onClick is invoked by EngineHost.Click.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;
	}
}
