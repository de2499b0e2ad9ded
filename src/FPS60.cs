/*
 * At startup, turns off vsync and sets the target frame rate to FrameRate.
 */
using UnityEngine;

public class FPS60 : MonoBehaviour {

    public int FrameRate;

	// Use this for initialization
	void Start () {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = FrameRate;
	}
}
