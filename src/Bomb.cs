/*
 * Spawns a damage effect and removes itself when it touches an Enemy-tagged collider.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {


	void OnTriggerEnter(Collider other){
				if(other.tag=="Enemy"){
					Instantiate (InGameEffectManager.instance.EF_DAMAGE[0],transform.position,transform.rotation);				
					Destroy(gameObject);
				}
			}
}
