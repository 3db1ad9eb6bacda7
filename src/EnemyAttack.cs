/*
 * Attack opens a hit window of time seconds. The first Player collider found inside it gets Damage
 * with damage and Damage2 with this object, then the window closes until the next Attack.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

	public bool attackon = false;
	public float time;
	
	public float damage = 10f;

void Start () {
	
	}
	
	void Update () {
	
	}
	void Attack(){

		attackon = true;

		if (attackon) {
			Invoke ("a", time);
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if (col.tag == "Player" && attackon) {
			col.SendMessage ("Damage",damage,SendMessageOptions.DontRequireReceiver);
			col.SendMessage ("Damage2",gameObject,SendMessageOptions.DontRequireReceiver);
			Debug.Log ("Attack");
			attackon = false;
		}
	}
	
	void a(){
		attackon = false;
	}
}
