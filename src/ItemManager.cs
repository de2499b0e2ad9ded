/*
 * Holds an array of item objects, reachable through a static field set in Start.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
    public GameObject[] Item;
    public static ItemManager instance;
    
	void Start () {

        instance = this;


	}
}
