using UnityEngine;

/// <summary>
/// Sets a flag under this object's own name when the player enters.
/// </summary>
public class GESUIDOOR : MonoBehaviour {

	public Door script;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		
		if (col.tag == "Player") {
			
			PlayerPrefs.SetInt("FLAG" + gameObject.name,1);

			
		}
		
	}

}
