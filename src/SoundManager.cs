/*
 * Keeps one child object for each configured sound, each with an AudioSource, and plays, stops or
 * sets the volume of these children by name. Start reuses or creates a child for each entry in
 * clips and copies its clip, loop and volume. Instance finds a SoundManager in the scene on first
 * access and caches it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager _instance;
	public static SoundManager Instance {
		get {
			if (_instance == null) _instance = FindObjectOfType<SoundManager>();
			return _instance;
		}
	}
	
	[System.Serializable]
	private class Sound {
		public string name;
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// This is a percentage: Start multiplies it by 0.01, so 100 gives volume 1.0 and 50 gives
		/// 0.5.
		/// </summary>
		public float volume = 100;
	}
	
	[SerializeField]
	private Sound[] clips	;
	
	public void PlayRandomSound(string name){
		
	}
	
	/// <summary>
	/// Only the direct children of tr are searched, and if several share the name, the last match
	/// is used.
	/// </summary>
	public void PlaySoundAt(string name, Transform tr, bool value = true){
		Transform obj = null;
			for (int i = 0; i < tr.childCount; i++){
			if (tr.GetChild(i).name == name) obj = tr.GetChild(i); 
		};
		
		if (obj != null) PlaySound(name, obj, value);
		else Debug.LogWarning ("Cant find object");
	}
	
	public void PlaySound(string name, bool play = true){
		Transform obj = transform.Find(name);
		if (obj && obj.GetComponent<AudioSource>()) PlaySound(name, obj, play);
		else Debug.LogWarning ("Cant find object");
	}
	
	public void PlaySound(string name, Transform tr, bool play = true){
		if (play) tr.GetComponent<AudioSource>().Play();
		else tr.GetComponent<AudioSource>().Stop();
	}
	
	/// <summary>
	/// value goes straight to AudioSource.volume on its 0 to 1 scale, not the 0 to 100 scale of
	/// Sound.volume.
	/// </summary>
	public void SetVolume(string name, float value){
		Transform obj = transform.Find(name);
		if (obj) obj.GetComponent<AudioSource>().volume = value;
		else Debug.LogWarning ("Cant find object");
	}
	
	void Start () {
		for (int i = 0; i < clips.Length; i++) {
			GameObject obj = null;
			Transform up = transform.Find (clips[i].name);
			if (up) obj = up.gameObject;
			else {
				obj = new GameObject (clips[i].name);
				obj.transform.SetParent (transform);
				obj.AddComponent<AudioSource>();
			}
			
			obj.GetComponent<AudioSource>().volume = clips[i].volume*0.01f;
			obj.GetComponent<AudioSource>().clip = clips[i].clip;
			obj.GetComponent<AudioSource>().loop = clips[i].loop;
		}
	}
	
}
