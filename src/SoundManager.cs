using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;
	public AudioSource[] audioSources;

	void Awake(){
		Instance = this;
	}

	public void PlayAudioSourceWithName(string name){
		foreach (AudioSource source in audioSources) {
			if (source.name == name) {
				source.Play ();
			}
		}
	}
}
