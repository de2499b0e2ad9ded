using UnityEngine;

public class Billboard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forward = Camera.main.transform.forward;
		// Dropping the vertical part keeps the sprite upright when the camera tilts; a camera
		// looking straight down gives a zero vector here.
		forward.y = 0.0f;
		transform.rotation = Quaternion.LookRotation(forward);
	}
}
