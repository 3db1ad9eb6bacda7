/*
 * Acts as a pressure switch: onswich is active while a Player or PushObj collider touches the
 * trigger, and a sound plays on each change.
 */
using UnityEngine;

public class BUTTONSWICH : MonoBehaviour {

	public GameObject onswich;

	public AudioSource audi;
	
	public AudioClip SE;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "Player" || col.tag == "PushObj") {

			onswich.SetActive(true);

			audi.PlayOneShot (SE);

		}
		
	}

	/// <summary>
	/// A single tagged exit turns the switch off, even if another tagged collider is still inside.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		
		if (col.tag == "Player"|| col.tag == "PushObj") {
			
			audi.PlayOneShot (SE);

			onswich.SetActive(false);
			
		}
		
	}

}
