// Stand-ins for the Unity engine's UI graphics (Graphic, Text, Image): they draw nothing and hold
// their colour, text, sprite and fill.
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
}
