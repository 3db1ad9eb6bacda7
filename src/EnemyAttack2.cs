/*
 * Sends Damage and Damage2 to a Player-tagged collider on every physics step it stays in the
 * trigger, with no window or cooldown.
 */
using UnityEngine;

public class EnemyAttack2 : MonoBehaviour {
	public float damage = 10f;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D col){
		if (col.tag == "Player") {
			col.SendMessage ("Damage",damage,SendMessageOptions.DontRequireReceiver);
			col.SendMessage ("Damage2",gameObject,SendMessageOptions.DontRequireReceiver);
		

}
	}
}
