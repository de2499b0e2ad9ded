/*
 * Keeps the object carrying this component alive across scene loads.
 */
using UnityEngine;

public class Main_DontDes : MonoBehaviour {


    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}
