/*
 * Mutes the assigned audio source on Awake whenever the saved bgmoff value is nonzero.
 */
using UnityEngine;

public class BGM_GAME : MonoBehaviour {
	public AudioSource thisaudio;

	void Awake(){
		if(PlayerPrefs.GetInt("bgmoff")==0){
			thisaudio.mute=false;
		}
		else{
			thisaudio.mute=true;
		}
	}
}
