/*
 * Plays clips in order on this object's AudioSource and starts the next one whenever nothing is
 * playing. The order wraps round, so with three clips the fourth start plays clips[0] again.
 */
using UnityEngine;

public class USAV_Jukebox : MonoBehaviour {

	private static USAV_Jukebox instance;	
	public AudioClip[] clips;
	public float volume = 1.0f;
	
	int next = 0;
	AudioClip currentClip;

	void Awake(){
		instance = this;
		audio.volume = volume;
	}
	
	void Update () {
		if(currentClip == null){
			if(!audio.isPlaying){
				if(clips.Length > 0){
					currentClip = clips[next % clips.Length];
					audio.clip = currentClip;
					audio.Play();
					currentClip = null;
					next++;
					
				}
			}
		}
	}
}
