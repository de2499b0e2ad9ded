/*
 * Adds a given gem amount to the saved game data, then shows a reward message, logs it and plays
 * sound 1. While TestMode is set, it draws a button that opens the Adpopcorn offerwall.
 */
using UnityEngine;
using IgaworksUnityPluginAOS;

public class Adpopcon_Script : MonoBehaviour {
	public bool TestMode = false;
	
	void Start () {
	}

	void GetGold(int getgoldint){
		Singleton<DataManager>.Instance.gameData.gem += getgoldint;
		// Saving right after the increment stores the new gem total before it is reported.
		Singleton<DataManager>.Instance.SaveData();
		RewardManager.instance.GetData("FREE GEM : +"+getgoldint);
		DebugManager.instance.GetData("FREE GEM : +"+getgoldint);
		EffectManager.instance.AudioPlay(1);
	}
	
	void OnGUI(){
		if(TestMode)
		if(GUI.Button(new Rect(0,0,100,100),"AD"))
			ViewFreeShop();	
	}
	
	private void ViewFreeShop(){
		Adpopcorn.openOfferwall();
	}
}
