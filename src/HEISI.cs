/*
 * On DES, the message that BOSS, BOSS2 and BOSS3 send, spawns DeadPlayer at this pose, sends
 * Sendmesse to IVENT and destroys this object.
 */
using UnityEngine;

public class HEISI : MonoBehaviour {

	public GameObject DeadPlayer;
	public GameObject IVENT;
	public string Sendmesse;

	// Use this for initialization
	void Start () {
	
	}
	

	
	void DES(){
	
		Instantiate (DeadPlayer, transform.position, transform.rotation);
	

		IVENT.SendMessage(Sendmesse);
		
		Destroy (gameObject);

	
	}
}
