/*
 * Slides its object right at 0.3 units per second until x passes posix, then triggers D and sinks
 * until y drops below posiy, where it attacks once. One second later heisi gets DES, and a second
 * after that BOSSobj is spawned in its place.
 */
using UnityEngine;

public class BOSS2 : MonoBehaviour {

	public Animator ani;

	public float posix ;

	public float posiy ;

	private bool stop = false;

	private bool stop2 = false;

	private bool sita = false;

	public AudioSource audi;
	
	public AudioClip SE;

	public GameObject heisi;

	public GameObject TriggerIvent;

	public GameObject BOSSobj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!stop) {
			
			transform.position += transform.right * 0.3f * Time.deltaTime;
			
		}
		
		if (sita) {
			
			transform.position -= transform.up * 0.3f * Time.deltaTime;
			
		}
		
		
		if (transform.position.x > posix && !stop) {
			
			stop = true;
			sita = true;	
			ani.SetTrigger("D");
			
		}
		
		
		// This check does not depend on sita, so an object that starts below posiy attacks on its
		// first frame.
		if (transform.position.y < posiy && !stop2) {

			ani.SetTrigger ("Attack");
			audi.PlayOneShot (SE);
			
		

			Invoke("Attack",1);
			
			sita = false;

			stop2 = true;
			
		}
	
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
