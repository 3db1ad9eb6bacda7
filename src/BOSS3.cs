/*
 * Attacks as soon as it starts with the attack trigger and sound. One second later heisi gets DES,
 * and a second after that BOSSobj is spawned at this pose while TriggerIvent and this object are
 * destroyed.
 */
using UnityEngine;

public class BOSS3 : MonoBehaviour {

	public Animator ani ;

	public AudioSource audi;
	
	public AudioClip SE;

	public Animation anime ;

	public GameObject heisi;

	public GameObject TriggerIvent;

	public GameObject BOSSobj;
	
	// Use this for initialization
	void Start () {
	
		ani.SetTrigger ("Attack");
		audi.PlayOneShot (SE);
		
		Invoke("Attack",1);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Attack(){
		
	
		
		heisi.SendMessage ("DES");

		Invoke("STA",1);
		
	}
	
	void STA(){
		
		Instantiate(BOSSobj,transform.position,transform.rotation);
		
		Destroy (TriggerIvent,0);

		Destroy (gameObject,0);
		
	}
}
