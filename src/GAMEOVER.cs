/*
 * Sets the Dead key read by HelpItemBox2, then returns to title2 after two seconds.
 */
using UnityEngine;

public class GAMEOVER : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("go", 2);
		PlayerPrefs.SetInt ("Dead",1);
	
	}

	void go(){


		Application.LoadLevel ("title2");

	}


}
