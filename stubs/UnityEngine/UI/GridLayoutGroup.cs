// Stand-in for the Unity engine's UI GridLayoutGroup: lays nothing out; only switches on and off.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : MonoBehaviour { }
}
