// Stand-in for the Unity engine's Animation: Play only records that it was played.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play()
		{
			isPlaying = true;
			return true;
		}
	}
}
