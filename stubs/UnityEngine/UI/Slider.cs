// Stand-ins for the Unity engine's UI Slider and Scrollbar: they hold their value and size.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float size;
	}
}
