/*
 * On scene start, stores the "bgm" preference as 1 for game or 0 for lobby, then calls
 * BGM_MANAGER.SetBgm.
 */
using UnityEngine;

public class BGM_SET : MonoBehaviour {
	public enum State_BGM{
		TOGAME,
		TOLOBBY,

				};
	public State_BGM STATE_BGM_;
	

	// Use this for initialization
	void Start () {
		switch(STATE_BGM_){
		case State_BGM.TOGAME:
			PlayerPrefs.SetInt("bgm",1);
			BGM_MANAGER.instance.SetBgm();
			break;
		case State_BGM.TOLOBBY:
			PlayerPrefs.SetInt("bgm",0);
			BGM_MANAGER.instance.SetBgm();
			break;
		}
	}
}
