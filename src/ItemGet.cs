/*
 * Uses the same reward flow as ItemBox without an animator: ACTION only untags the object and sets
 * on. Once the Message object is found, Update grants either an ItemNum item or num ammo, and FLAG
 * plus the object name marks the item as taken.
 */
using UnityEngine;

public class ItemGet : MonoBehaviour {
	private GameObject messagewindou;
	
	private bool on;
	public string Messagekotoba;
	
	
	public bool TamaGet;
	
	public int num;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name)) {
			
			gameObject.tag = "Untagged";
			
			
			
			Destroy (this);
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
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
			
			// Destroy takes effect at the end of the frame, so the flag check below still runs,
			// but it is skipped because on is true.
			Destroy (this);
			
		}
		
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name) && ! on) {
			
			gameObject.tag = "Untagged";
			
			
			
			Destroy (this);
			
		}
	}
	
	void ACTION ()
	{
		
		
		on = true;
		
		gameObject.tag = "Untagged";
		
	}

}
