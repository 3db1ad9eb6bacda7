/*
 * ACTION forwards num to Kakusikaidan as an act message, and no receiver is required.
 */
using UnityEngine;

public class HAKA : MonoBehaviour {

	public GameObject Kakusikaidan;

	public int num;	

	// Use this for initialization
	void Start () {}

	void ACTION(){

		Kakusikaidan.SendMessage ("act",num,SendMessageOptions.DontRequireReceiver);

	}

}
