/*
 * On start, rolls a number from 0 to 99. If PersentAD is at least that roll, it initializes Unity
 * Ads and shows the free-gold object; otherwise it hides the object. A fully watched video adds
 * GiveGold gold.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAds_InGame : MonoBehaviour {
	public string AD_ID;
	public string AD_ID_IOS;
	public int GiveGold;
	public GameObject FREEGOLDOB;
	int RandomNumber;
	public int PersentAD;
	
	void Start () {
		RandomNumber = UnityEngine.Random.Range(0,100);

		// Because the test is >=, PersentAD 30 passes on rolls 0 to 30 (31%), and 0 still passes
		// on a roll of 0.
		if(PersentAD >= RandomNumber){
			Advertisement.Initialize(AD_ID, false);
			FREEGOLDOB.SetActive(true);
		}else{
			FREEGOLDOB.SetActive(false);
		}


		
	}
	
	private void ViewViedeo(){
		if(Advertisement.isReady())
		{
			ShowOptions option = new ShowOptions();
			option.pause = true;
			option.resultCallback = ((ShowResult result)=>{
				// Only a finished view pays out, so skipped or failed results change nothing.
				if(result.ToString() == "Finished"){
					Singleton<DataManager>.Instance.gameData.gold += GiveGold;
					Singleton<DataManager>.Instance.SaveData();
					FREEGOLDOB.SetActive(false);
					RewardManager.instance.GetData("FREE GOLD(VIEW VIDEO) : +"+GiveGold);
					DebugManager.instance.GetData("FREE GOLD(VIEW VIDEO) : +"+GiveGold);
					EffectManager.instance.AudioPlay(1);
				}
				});
			Advertisement.Show(null, option);
		}
	}
}
