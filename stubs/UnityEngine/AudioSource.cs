// Stand-in for the Unity engine's AudioSource: plays nothing; keeps whether it is playing.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
