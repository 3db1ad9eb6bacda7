/*
 * Saves the target scene name, player rotation and x, y position in PlayerPrefs, spawns the sound
 * object, then loads that scene. GameStart.LoadGameClick reads the same scene key.
 */
using UnityEngine;

public class DoorSceneChange : MonoBehaviour {

	public string SceneName;

	public string Playerrotation;

	public float x;

	public float y;
	
	public GameObject otonotane;


	// Use this for initialization
	void Start () {
	
	}

	void ACTION(){
		
		Instantiate (otonotane);

		PlayerPrefs.SetString ("PlayerSceneName",SceneName);

		PlayerPrefs.SetString ("PlayerRotation",Playerrotation);

		PlayerPrefs.SetFloat ("PlayerPositionX",x);

		PlayerPrefs.SetFloat ("PlayerPositionY",y);

		Application.LoadLevel (SceneName);


	}
}
