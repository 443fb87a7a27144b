// Stand-ins for the Unity engine's UI components: they draw nothing and hold their values (text,
// colour, sprite, fill, slider value); Button.onClick is invoked by EngineHost.Click.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float size;
	}

	public class GridLayoutGroup : MonoBehaviour { }
}
