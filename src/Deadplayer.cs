/*
 * Copies the saved scene and position from the "2" keys into the current keys, then loads the
 * GAMEOVER scene five seconds later.
 */
using UnityEngine;

public class Deadplayer : MonoBehaviour {



	void Awake () {

	}

	void Start () {

		PlayerPrefs.SetString ("PlayerSceneName", PlayerPrefs.GetString ("PlayerSceneName2"));
		PlayerPrefs.SetFloat ("PlayerPositionX", PlayerPrefs.GetFloat ("PlayerPositionX2"));
		PlayerPrefs.SetFloat ("PlayerPositionY", PlayerPrefs.GetFloat ("PlayerPositionY2"));
		Invoke ("Des", 5f);
	}
	
	void Des(){
		Application.LoadLevel ("GAMEOVER");
	}

}
