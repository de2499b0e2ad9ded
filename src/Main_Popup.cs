/*
 * Asks the LiveOps plugin for popup resources at start, then shows the popup for SpaceKey two
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class Main_Popup : MonoBehaviour {
    public string SpaceKey;


    void Start () {
        IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
        StartCoroutine("ShowPopup");
	}

    IEnumerator ShowPopup()
    {
        // The show call waits a fixed two seconds and does not check whether the request has
        // finished.
        yield return new WaitForSeconds(2);
        IgaworksUnityPluginAOS.LiveOps.showPopUp(SpaceKey);        
    }
}
