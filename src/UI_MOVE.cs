/*
 * Replays an animation clip through the legacy Animation component each time the object is
 * enabled, at Animation_Speed, with 0 treated as normal speed.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {

    public AnimationClip Animation_Move;
    private string Animation_Name;
    public float Animation_Speed;

    void OnEnable()
    {
        StartAnimation();
    }
	

    private void StartAnimation(){
            
        if (Animation_Speed == 0)
            Animation_Speed = 1;
        
        Animation_Name = Animation_Move.name;
        animation[Animation_Name].speed = Animation_Speed;
        // StopAll halts any other clip on the component first; the clip must already be registered
        // on the component under its own name.
        animation.Play(Animation_Name, PlayMode.StopAll);

    }

}
