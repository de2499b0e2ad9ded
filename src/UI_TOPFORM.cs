/*
 * Every frame, writes the saved gold and gem totals into their two labels as text.
 */
using UnityEngine;

public class UI_TOPFORM : MonoBehaviour {
	public UILabel LABEL_GOLD;
	public UILabel LABEL_GEM;
	
	// Update is called once per frame
	void Update () {
		SetUI();
	}

	void SetUI(){
		LABEL_GOLD.text = ""+Singleton<DataManager>.Instance.gameData.gold;
		LABEL_GEM.text = ""+Singleton<DataManager>.Instance.gameData.gem;

	}
}
