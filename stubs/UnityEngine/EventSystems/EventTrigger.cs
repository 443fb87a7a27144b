// Stand-in for the Unity engine's EventTrigger: a list of entries, each an event type with a
// callback; EngineHost.Click invokes the first entry's callback.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	public class BaseEventData { }

	public class EventTrigger : MonoBehaviour
	{
		[Serializable]
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();
	}
}
