/*
 * Opens a chest once per save: ACTION plays Open and untags it. Update then waits for an active
 * Message object, shows the text, and adds one to ItemNum for num or adds num to ammo. It then
 * stores FLAG plus its object name.
 */
using UnityEngine;

public class ItemBox : MonoBehaviour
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

		// An already looted chest starts open and untagged, and this component is removed.
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name)) {

			gameObject.tag = "Untagged";
			
			ani.SetTrigger ("Open");
			
			Destroy (this);
			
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

			if (!TamaGet) {
				
				PlayerPrefs.SetInt ("ItemNum" + num, PlayerPrefs.GetInt ("ItemNum" + num) + 1);
				
			} else {
				
				
				
				PlayerItems.TAMA += num;
				
				PlayerPrefs.SetInt ("ItemTAMA", PlayerItems.TAMA);
				
				
				
			}

			PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);
			
			Destroy (this);
			
		}

		// Catches a flag that is set after Start while this chest was not opened here.
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name) && ! on) {

			gameObject.tag = "Untagged";
			
			ani.SetTrigger ("Open");
			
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
