using UnityEngine;

/// <summary>
/// Writes fixed test values every frame, overwriting item num and the ammo count.
/// </summary>
public class Inventry : MonoBehaviour
{
	
	public int itemnum;

	public int i;

	public int tamasuu;

	public string Weapon;

	// Use this for initialization
	void Start ()
	{

		PlayerPrefs.SetString("SOUBI", Weapon);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		PlayerPrefs.SetInt ("ItemNum" + itemnum,i);

		PlayerItems.TAMA = tamasuu;

		Debug.Log(PlayerPrefs.GetInt("ItemTAMA"));
		
		
	}
}
