/*
 * Offers a box only after a game over: without the Dead key, the object is destroyed at Start.
 * Opening it shows the text, adds one to ItemNum0 and clears Dead.
 */
using UnityEngine;

public class HelpItemBox2 : MonoBehaviour
{
	
	private GameObject messagewindou;
	
	private bool on;

	public string Messagekotoba;

	public Animator ani;
	
	// Use this for initialization
	void Start ()
	{

		if (PlayerPrefs.HasKey ("Dead")) {
			
			
		} else {
			
			
			Destroy (gameObject);
			
			
		}
		

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (on && messagewindou == null) {
			
			messagewindou = GameObject.Find ("Message");
			
		}
		
		if (messagewindou != null) {
			
			
			messagewindou.SendMessage ("message", Messagekotoba, SendMessageOptions.DontRequireReceiver);
			
			
			
				
				PlayerPrefs.SetInt ("ItemNum" + 0, PlayerPrefs.GetInt ("ItemNum" + 0) + 1);

			// Clearing Dead keeps the box absent on later loads until the next game over sets the
			// key again.
			PlayerPrefs.DeleteKey("Dead");
			

			Destroy (this);
			
		}
		
		
		
		
	}
	
	void ACTION ()
	{
		
		
		on = true;
		
		gameObject.tag = "Untagged";
		
		ani.SetTrigger ("Open");
		
		
		
		
		
		
		
	}
	
}
