/*
 * Opens the Play Games leaderboards or achievements when signed in. Otherwise it only starts
 * sign-in, so the player must trigger the action again.
 */
using UnityEngine;
using Prime31;

public class WORLDSCORE : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void showleaderboard(){
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showLeaderboards();
		}else{
			PlayGameServices.authenticate();
		}
	}

	void ShowAchieve(){
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showAchievements();
		}else{
			PlayGameServices.authenticate();
		}
	}

}
