/*
 * Handles the title menu: NewGameClick wipes all saved preferences, seeds weapon, fire rate, ammo
 * and equipment defaults, and loads Indoor1. LoadGameClick resumes the saved scene, or loads
 * Indoor1 when none is stored.
 */
using UnityEngine;

public class GameStart : MonoBehaviour
{
	void Awake ()
	{}
	

	
	public void NewGameClick ()
	{


		PlayerPrefs.DeleteAll ();

		PlayerPrefs.SetInt ("WeaponPower", 1);

		PlayerPrefs.SetFloat ("FireRate", 0.5f);



		PlayerPrefs.SetInt ("ItemTAMA", 20);

		PlayerPrefs.SetString ("SOUBI", "普通");

		Application.LoadLevel ("Indoor1");
		
	}
	
	public void LoadGameClick ()
	{
		
		if (PlayerPrefs.HasKey ("PlayerSceneName")) {
		
			Application.LoadLevel(PlayerPrefs.GetString("PlayerSceneName"));
		
		}else{

			Application.LoadLevel ("Indoor1");

		}

		
		
	}


}
