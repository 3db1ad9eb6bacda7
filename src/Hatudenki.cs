/*
 * Powers a device once: a positive ItemNum count for num is consumed, FLAG plus the object name is
 * stored, and the display swaps from offmonita to onmonita. While that flag exists, Start and
 * Update keep the swapped state.
 */
using UnityEngine;
public class Hatudenki : MonoBehaviour
{


	
	public GameObject otonotane;
	
	private GameObject messagewindou;
	
	public string Messagekotoba1;
	
	public string Messagekotoba2;
	
	public int num;
	
	public GameObject offmonita;
	
	public GameObject onmonita;

	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name)) {
			
			onmonita.SetActive (true);
			
			offmonita.SetActive (false);
			
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.HasKey ("FLAG" + gameObject.name)) {
			
			onmonita.SetActive (true);
			
			offmonita.SetActive (false);
			
		} 
		if (messagewindou == null) {
			messagewindou = GameObject.Find ("Message");
		}
	}
	
	void ACTION ()
	{
		// Without the item, the second message is shown and nothing is consumed. With it,
		// DeleteKey drops the whole count, not just one.
		if (PlayerPrefs.GetInt ("ItemNum" + num) > 0) {
			PlayerPrefs.DeleteKey ("ItemNum" + num);
			
			PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);
			messagewindou.SendMessage ("message", Messagekotoba1, SendMessageOptions.DontRequireReceiver);
			Instantiate (otonotane);
			onmonita.SetActive (true);
			offmonita.SetActive (false);
	} else {
				messagewindou.SendMessage ("message", Messagekotoba2, SendMessageOptions.DontRequireReceiver);


			}

			}
		
	}
