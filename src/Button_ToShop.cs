/*
 * On click, stores which shop tab to open in the "SHOP" preference, plays sound 0 and loads the
 * 4_Shop scene.
 */
using UnityEngine;

public class Button_ToShop : MonoBehaviour {
	public enum State_Toshop{
		GOLD,
		GEM,
		FREE,
		SPEACIAL,
		MATERIAL
	};
	public State_Toshop STATE_IGAWDA;

	void OnClick(){
		// Each value stores its enum position, from GOLD as 0 to MATERIAL as 4; for example, GEM
		// stores 1.
		switch(STATE_IGAWDA){
		case State_Toshop.GOLD:
			PlayerPrefs.SetInt("SHOP",0);
			break;
		case State_Toshop.GEM:
			PlayerPrefs.SetInt("SHOP",1);
			break;
		case State_Toshop.FREE:
			PlayerPrefs.SetInt("SHOP",2);
			break;
		case State_Toshop.SPEACIAL:
			PlayerPrefs.SetInt("SHOP",3);
			break;
		case State_Toshop.MATERIAL:
			PlayerPrefs.SetInt("SHOP",4);
			break;
		}
		
		EffectManager.instance.AudioPlay(0);
		Application.LoadLevel("4_Shop");

	}
}
