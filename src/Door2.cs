/*
 * Works like Door, but stores FLAG plus its object name at the start of every ACTION, before the
 * key is checked. Update does not recheck that flag.
 */
using UnityEngine;

public class Door2 : MonoBehaviour {

	public GameObject otonotane;
	
	public bool Key;
	
	private GameObject messagewindou;
	
	public string Messagekotoba1;
	
	public string Messagekotoba2;
	
	public int num;
	
	
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name)) {
			
			Key = false;
			
		}
		

		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		
		// GameObject.Find sees only active objects, so the lookup repeats each frame until an
		// active Message object exists.
		if (Key && messagewindou == null) {
			
			messagewindou = GameObject.Find("Message");
			
		}
		
	}
	
	void ACTION(){
		
		// This runs even when the item is missing, so the next Start clears Key and the door then
		// opens without the item.
		PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);

			
			if (Key) {
				
			
				
				if (PlayerPrefs.GetInt ("ItemNum" + num) > 0) {
					
					
					PlayerPrefs.DeleteKey ("ItemNum" + num);
					
					PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);
					
					messagewindou.SendMessage("message",Messagekotoba1,SendMessageOptions.DontRequireReceiver);
					
					Instantiate (otonotane);
					
					Destroy (gameObject);
					
				}else{
					
					messagewindou.SendMessage("message",Messagekotoba2,SendMessageOptions.DontRequireReceiver);
					
					
				}
				
			} else {
				Instantiate (otonotane);
				
				Destroy (gameObject);
				
			}

		
		
	}
	
}
