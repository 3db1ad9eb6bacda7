/*
 * Gives a pickup from a box while ammo is low: ACTION opens it. Once a Message object is found,
 * Update shows the text, grants the reward and removes this component.
 */
using UnityEngine;

public class HelpItemBox : MonoBehaviour
{
	
	private GameObject messagewindou;
	
	private bool on;

	public string Messagekotoba;
	
	
	public bool TamaGet;
	
	public int num;
	
	public Animator ani;
	
	// Use this for initialization
	void Start ()
	{

		// The box is kept only while PlayerItems.TAMA is under 30; at 30 or more the whole object
		// is destroyed.
		if (PlayerItems.TAMA < 30) {
			
			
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
			
			// No FLAG is stored here, unlike ItemBox, so the box offers its reward again on each
			// load while ammo is low.
			if (!TamaGet) {
				
				PlayerPrefs.SetInt ("ItemNum" + num, PlayerPrefs.GetInt ("ItemNum" + num) + 1);
				
			} else {
				
				
				
				PlayerItems.TAMA += num;
				
				PlayerPrefs.SetInt ("ItemTAMA", PlayerItems.TAMA);
				
				
				
			}

			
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
