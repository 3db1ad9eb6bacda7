/*
 * Opens a door that may be locked: a locked door needs a positive ItemNum count for num, consumes
 * it, stores FLAG plus its object name and removes itself. Once that flag exists, Key is cleared,
 * so later loads open the door freely.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
	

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

		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name) && Key) {
			
			Key = false;
					
		}
		
		if (Key && messagewindou == null) {

			messagewindou = GameObject.Find("Message");

		}
	
	}

	void ACTION(){

		if (Key) {


			if (PlayerPrefs.GetInt ("ItemNum" + num) > 0) {
				
				
				// Removes the whole stored count, so 3 items become 0, not 2.
				PlayerPrefs.DeleteKey ("ItemNum" + num);
				
				PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);

				messagewindou.SendMessage("message",Messagekotoba1,SendMessageOptions.DontRequireReceiver);
				
				Instantiate (otonotane);

				Destroy (gameObject);

			}else{

				messagewindou.SendMessage("message",Messagekotoba2,SendMessageOptions.DontRequireReceiver);
				

			}

		} else {
			// Unlocked path: spawns the sound object and removes the door.
			Instantiate (otonotane);
			
			Destroy (gameObject);

		}


	}

}
