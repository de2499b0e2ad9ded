/*
 * Moves a projectile forward each frame and reacts to trigger contacts by bullet type, spawning an
 * effect and sending a Hit message with its damage.
 */
using UnityEngine;

public class Bim : MonoBehaviour {


	public float speed;
	public int dam;
	
	public enum BULLET_TYPE
	{
		NORMAL,
		ROCKET,
		ROCKET_GRAVITY,
		PASS_NORMAL
	};
	
	public BULLET_TYPE BulletType;
	


	void Start(){

			// Damage is taken from Game once at spawn, replacing any inspector value.
			dam = Game.instance.attack_damage;
		}
		
			void Update(){
			// Translate moves in local space with no deltaTime scaling, so speed is distance per
			// frame.
			transform.Translate (Vector3.forward*speed);
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Enemy"){
			if(BulletType==BULLET_TYPE.NORMAL){
				Instantiate (InGameEffectManager.instance.EF_OB[0],transform.position,transform.rotation);
				other.SendMessage("Hit",dam);
				Destroy(gameObject);
			}
			
			if (BulletType==BULLET_TYPE.ROCKET){
				Instantiate (InGameEffectManager.instance.EF_Bullet[1],transform.position,transform.rotation);
				Destroy(gameObject);
			}
			
			// Pass-through bullets hit every enemy they touch and stay alive.
			if (BulletType==BULLET_TYPE.PASS_NORMAL){
				Instantiate (InGameEffectManager.instance.EF_Bullet[0],transform.position,transform.rotation);
				other.SendMessage("Hit",dam);
			}
		}
		
		if(other.tag=="Ground"){
			if(BulletType==BULLET_TYPE.NORMAL){
				Instantiate (InGameEffectManager.instance.EF_OB[4],transform.position,transform.rotation);				
			}
			
			if (BulletType==BULLET_TYPE.ROCKET){
				Instantiate (InGameEffectManager.instance.EF_Bullet[1],transform.position,transform.rotation);
			}
			
			// Ground contact destroys every bullet type.
			Destroy(gameObject);
		}
	}
}
