/*
 * Initializes Tapjoy with SdkName on start, then requests the named placement after a 1.5-second
 * delay. ShowTapjoy shows that placement only when its content is available. GetGold adds the
 * points to the saved gems and spends the same amount through Tapjoy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class Tapjoy_Script : MonoBehaviour {
	public string SdkName;
	public string PlacementName;

	void Start () {
		Tapjoy.init( SdkName, true );
		// The coroutine is started by its name string, so renaming InitTapjoyADS stops the request
		// silently.
		StartCoroutine("InitTapjoyADS");
	}

	IEnumerator InitTapjoyADS(){
		yield return new WaitForSeconds(1.5f);
		Tapjoy.requestPlacement( PlacementName );
	}



	void GetGold(int getpoint){
		Singleton<DataManager>.Instance.gameData.gem += getpoint;
		Singleton<DataManager>.Instance.SaveData();
		Tapjoy.spendCurrency( getpoint );
		RewardManager.instance.GetData("FREE GEM : +"+getpoint);
		DebugManager.instance.GetData("FREE GEM : +"+getpoint);
		EffectManager.instance.AudioPlay(1);

	}



	private void ShowTapjoy()
	{
		if( Tapjoy.isPlacementContentAvailable( PlacementName ) ) //Placement 체크
		{
			Tapjoy.showPlacementContent( PlacementName );
		}
	}

	void GetAvailGem(){
		Tapjoy.getCurrencyBalance();
	}



}
