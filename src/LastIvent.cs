/*
 * Runs a trigger cutscene: when the player enters, it disables the Player and kansenritu scripts,
 * removes Sound and shows the canvas. Dialogue steps then advance by Click, with num as the
 * current step. Step 1 reveals heisi, step 2 enables BOSS and plays the animations, and step 3
 * sends ivent to ENEMY.
 */
using UnityEngine;

public class LastIvent : MonoBehaviour {

	public Player script;

	public kansenritu script2;

	public GameObject Sound;
	
	public GameObject bikkuri;

	public GameObject bikkuri2;

	public GameObject heisi;

	public AudioSource audi;

	public UnityEngine.UI.Text Messagetext;
	
	public AudioClip SE1;
	
	public AudioClip SE2;
	
	public GameObject canvas;

	public GameObject message;

	int num;

	public Animation ani;

	public Animator ani2;

	public GameObject ENEMY ;

	public BOSS  Enemyscript1;

	bool on;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){

		// on makes the scene fire only once.
		if (col.tag == "Player" && on == false) {

			script2.enabled = false;

			Destroy(Sound);

			canvas.SetActive(true);

			script.enabled = false;

			bikkuri.SetActive (true);

			audi.PlayOneShot(SE1);

			on = true;
			
			Invoke("ivent2",0.5f);

		}

	}

	public void Click(){

		// num is 0 during the delays, so clicks between steps do nothing; ivent2, ivent4 and
		// ivent7 set the next step.
		switch (num) {
			
		case 1:

			ivent3();
			
			num = 0;

			break;
			
		case 2:
			
			ivent5();
			
			num = 0;

			break;
			
		case 3:
			
			ENEMY.SendMessage("ivent");
			
			message.SetActive(false);

			num = 0;


			break;

		}


	}
	void ivent2(){

		bikkuri.SetActive (false);

		audi.PlayOneShot(SE2);

		message.SetActive(true);

		num = 1;
	
	}

	void ivent3(){

		bikkuri2.SetActive (true);
		
		audi.PlayOneShot(SE1);
		
		Invoke("ivent4",0.5f);


	}

	void ivent4(){

		bikkuri2.SetActive (false);
		
		heisi.SetActive (true);
		
		audi.PlayOneShot(SE2);

		Messagetext.text = "太好了……还有活着的人!!";

		num = 2;

	}

	void ivent5(){

		Enemyscript1.enabled = true;

		audi.PlayOneShot(SE2);

		Messagetext.text = "已经安全了。好了，来这边。";

		ani2.SetTrigger("on");
		
		ani.Play();

	}



	/// <summary>
	/// Flashes bikkuri with both sounds, then after 0.6 seconds ivent7 sets UP and step 3.
	/// </summary>
	void ivent6(){
		
		bikkuri.SetActive (true);
		
		audi.PlayOneShot(SE1);

		audi.PlayOneShot(SE2);

		Messagetext.text = "!!!!!!!!!!!!!!!!!!!!!!!";
		
		Invoke("ivent7",0.6f);
	
	}
	
	void ivent7(){
		
		bikkuri.SetActive (false);
		
		audi.PlayOneShot(SE2);
		
		ani2.SetTrigger("UP");
		
		Messagetext.text = "怎……怎么回事这家伙——!!";

		num = 3;

	}

	/// <summary>
	/// Hands control back by re-enabling both scripts that were disabled on entry.
	/// </summary>
	void ivent8(){

		script.enabled = true;

		script2.enabled = true;

	}
}
