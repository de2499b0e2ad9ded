using UnityEngine;

public class BGM_MANAGER : MonoBehaviour
{
    public static BGM_MANAGER instance;
    /// <summary>
    /// Indexed by the "bgm" PlayerPrefs value: 0 lobby, 1 game.
    /// </summary>
    public AudioClip[] BGM_Clip;

    /// <summary>
    /// Set in Awake so the Start of BGM_SET and Comic_Script finds it.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(this);
        instance = this;
    }

    public void SetBgm()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = BGM_Clip[PlayerPrefs.GetInt("bgm")];
        source.Play();
    }
}
