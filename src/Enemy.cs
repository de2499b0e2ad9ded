using UnityEngine;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Found by name once in Start and not used afterwards.
	/// </summary>
	GameObject playerob;
	public int HP;
	
	public Enemy ()
	{
	}

	void Start()
	{
		// Null if no object named "Player" exists.
		playerob = GameObject.Find ("Player");
	}

	void Update ()
	{
	}
	
	/*	何かが衝突したときに呼び出される。
	引数otherには衝突した相手のColliderが入る。
	 */
	void OnTriggerEnter (Collider other)
	{
		//衝突したオブジェクトのタグがSwordだったときに処理を行う
		if (other.tag == "Sword") 
		{
					
			//エフェクトを出す
			Instantiate (
			Game.instance.ef_hit [0],
			other.gameObject.transform.position,
			other.gameObject.transform.rotation); 
			
		}
	}

	/// <summary>
	/// Sent by a bullet that strikes; the enemy is gone once its HP is used up.
	/// </summary>
	void Hit (int dam)
	{
		HP -= dam;
		if (HP <= 0)
		{
			Destroy (gameObject);
		}
	}

}
