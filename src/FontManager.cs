/*
 * Exposes an array of UI fonts through a static field set in Awake.
 */
using UnityEngine;

public class FontManager : MonoBehaviour {
    public static FontManager Instance;
    public Font[] Font_UI;
	void Awake () {
        Instance = this;
	}
}
