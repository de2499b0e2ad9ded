/*
 * Plays a sound clip chosen by index through this object's AudioSource, unless the saved effectoff
 * value is nonzero.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
    public static EffectManager instance;
    public AudioClip[] AudioSound_;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this);
        instance = this;
    }

    public void AudioPlay(int AN)
    {
        // A missing key reads as 0, so sounds play by default.
        if(PlayerPrefs.GetInt("effectoff")==0){
            GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
        }
    }
}
