/*
 * Changes a sprite's alpha each frame over TransTime seconds, then loads the scene named NextScne.
 * FadeIn loads the scene as soon as alpha reaches 1. FadeOut starts a coroutine once alpha reaches
 * 0; the coroutine waits WaitTime and then loads the scene.
 */
using UnityEngine;
using System.Collections;

public class NextScene_Alpha : MonoBehaviour {

    private UISprite ThisSprite;

    public float TransTime;// 페이드인 or 페이드아웃 시간
    public float WaitTime;// 다른 Type일 때 페이드 아웃 이후 다음 씬으로 이동하는 시간
    public string NextScne;// 다음 Scene 이름

    public enum TYPE { FadeIn,FadeOut,R3,R4 };
    public TYPE ThisType;


    private Color ThisColor;// 알파 값 Color
    private float AlphaFloat;// 진짜 알파 값

    /// <summary>
    /// Set once a fade finishes, so the scene load is triggered only once.
    /// </summary>
    private bool UseIt;

	void Start () {
        ThisSprite = GetComponent<UISprite>();
        ThisColor = ThisSprite.color;

        UseIt = false;
        switch( ThisType ){
        case TYPE.FadeIn:
            // For R3 or R4, AlphaFloat keeps its default of 0, so Update holds the sprite fully
            // transparent.
            AlphaFloat = 0;        
            break;

        case TYPE.FadeOut:
            AlphaFloat = 1;
            break;
        }        
    }

    IEnumerator GOnext()
    {
        // Switching away from FadeOut stops Update from calling the fade functions, while alpha
        // stays at its last value.
        ThisType = TYPE.R3;
        yield return new WaitForSeconds(WaitTime);
        Application.LoadLevel(NextScne); 

    }
	
	void Update () {        

        switch (ThisType)
        {
            case TYPE.FadeIn:
                FadeIn_Function();
                break;

            case TYPE.FadeOut:
                FadeOut_Function();
                break;

        }

        // This runs every frame for every type, so any alpha set on the sprite elsewhere is
        // overwritten by AlphaFloat.
        ThisColor.a = AlphaFloat;
        ThisSprite.color = ThisColor;
	}

    private void FadeIn_Function()
    {
        if (!UseIt)
        {
            // Example: with TransTime 2 at 60 fps, alpha rises by about 0.0083 per frame and
            // reaches 1 after roughly 120 frames.
            AlphaFloat += Time.deltaTime / TransTime;

            if (AlphaFloat >= 1)
            {
                Debug.Log("페이드인 끝.");
                Application.LoadLevel(NextScne);
                UseIt = true;
            }
        }
    }

    private void FadeOut_Function()
    {
        if (!UseIt)
        {
            AlphaFloat -= Time.deltaTime / TransTime;
            if (AlphaFloat <= 0)
            {
                Debug.Log("페이드아웃 끝.");
                StartCoroutine("GOnext");
                UseIt = true;
            }
        }
    }
}
