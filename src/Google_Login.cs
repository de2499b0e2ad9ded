/*
 * On start, begins Play Games sign-in unless the player is already signed in.
 */
using UnityEngine;
using Prime31;
using JsonFx.Json;

public class Google_Login : MonoBehaviour {
	private void Start(){

		if (!PlayGameServices.isSignedIn()){
			PlayGameServices.authenticate();
		}

	}
}
