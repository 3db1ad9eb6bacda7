/*
 * Removes the dead-enemy object one second after it appears.
 */
using UnityEngine;

public class Deadenemy : MonoBehaviour {

	
	void Start () {
		Invoke ("Des", 1f);
	}
	
	void Des(){
		Destroy (gameObject);
	}
}
