/*
 * In test mode, writes the language chosen in the inspector into the saved Language setting as an
 * integer code. The write happens in Awake, so scripts that read the setting in Start see the
 * override.
 */
using UnityEngine;

public class Language_Test : MonoBehaviour {
    public bool TestMode;
    public enum TestMode_Language{
        English, Korean, Janpan, Chianese
    }
    public TestMode_Language Language_;
	void Awake () {
        if (TestMode)
        {
            // Codes follow enum order: English 0, Korean 1, Janpan 2, Chianese 3.
            switch (Language_)
            {
                case TestMode_Language.English:
                    PlayerPrefs.SetInt("Language", 0);
                    break;

                case TestMode_Language.Korean:
                    PlayerPrefs.SetInt("Language", 1);
                    break;

                case TestMode_Language.Janpan:
                    PlayerPrefs.SetInt("Language", 2);
                    break;

                case TestMode_Language.Chianese:
                    PlayerPrefs.SetInt("Language", 3);
                    break;
            }
        }
	}
}
