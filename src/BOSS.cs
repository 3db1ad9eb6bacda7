/*
 * Lowers its object at 0.3 units per second until y drops below posi, then plays the attack
 * trigger and sound once and, one second later, sends DES to heisi.
 */
using UnityEngine;

public class BOSS : MonoBehaviour {

	public Animator ani;

	public GameObject heisi;

	public AudioSource audi;

	public AudioClip SE;

	public float posi;

	private bool stop = false;

	public BOSS2 enemyscript2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (!stop) {
			
			this.transform.position -= transform.up * 0.3f * Time.deltaTime;
		}

		if (this.transform.position.y < posi && !stop) {

			Invoke ("Attack", 1);
			
			ani.SetTrigger ("Attack");

			audi.PlayOneShot (SE);

			stop = true;
		}
	
	}

	void Attack(){ 	
	
		heisi.SendMessage ("DES");
	
	}

	void ivent(){
	
		ani.SetTrigger ("R");

		enemyscript2.enabled = true;

		// Removes only this component, so this Update stops while the now enabled BOSS2 moves the
		// object.
		Destroy (this);

	}
}
