using UnityEngine;

public class DestroyEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}

	/// <summary>
	/// Marks this object as gone, under FLAG plus its name, whatever caused the destruction.
	/// </summary>
	void OnDestroy(){

		// Objects with the same name share one flag.
		PlayerPrefs.SetInt ("FLAG" + gameObject.name,1);


	}
}
