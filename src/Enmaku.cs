/*
 * Sends Konran to any collider tagged ENEMY that it touches, logging each contact.
 */
using UnityEngine;

public class Enmaku : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "ENEMY") {  //エネミーに接触
			col.SendMessage("Konran",SendMessageOptions.DontRequireReceiver);  //エネミーのコンランを有効
			Debug.Log("enmaaa");
		}
	}
}
