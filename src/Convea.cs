/*
 * Runs a conveyor that, while on, keeps its collider in place, loops its audio and flips Convea2
 * every 0.3 seconds. While off, the collider is moved up one unit and the audio stops. Tagged
 * colliders that enter get CONVERin with rotatePower, and those that leave get CONVERout.
 */
using UnityEngine;

public class Convea : MonoBehaviour {

	public GameObject Convea2;

	float timer;

	public string rotatePower;

	public bool on;

	public BoxCollider2D col2d;
	
	Vector2 colposi;
	
	public AudioSource audi;


	// Use this for initialization
	void Start () {


		colposi = col2d.offset;
	}
	
	// Update is called once per frame
	void Update () {
	

		if (!on) {

			col2d.offset = new Vector2(colposi.x,colposi.y+1);

			audi.Stop();
		}
		else{
			col2d.offset = colposi;
			
			if(!audi.isPlaying){
				audi.Play();
			}
		}

		// The timer also runs while off, so switching on can flip Convea2 on the very next frame.
		timer += Time.deltaTime;

		if (timer >= 0.3f && on) {
			
			if(Convea2.activeSelf){
				
				Convea2.SetActive(false);
				
			}else {
				
				Convea2.SetActive(true);
				
			}
			
			timer = 0;
			
		}
	
	}

	void OnTriggerEnter2D(Collider2D col){
		
		if (col.tag == "Player" || col.tag == "PushObj") {

			col.SendMessage("CONVERin",rotatePower,SendMessageOptions.DontRequireReceiver);
			
		}
		
	}

	void OnTriggerExit2D(Collider2D col){
		
		if (col.tag == "Player"|| col.tag == "PushObj") {
			
			col.SendMessage("CONVERout",SendMessageOptions.DontRequireReceiver);
			
		}
		
	}
}
