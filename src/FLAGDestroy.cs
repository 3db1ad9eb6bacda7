using UnityEngine;

/// <summary>
/// Removes this object once the named flag exists, both on load and while the scene runs.
/// </summary>
public class FLAGDestroy : MonoBehaviour {

	public string FLAGName;

	// Use this for initialization
	void Awake () {

		if (PlayerPrefs.HasKey ("FLAG" + FLAGName) ){

			Destroy (gameObject);
		
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.HasKey ("FLAG" + FLAGName) ){
			
			Destroy (gameObject);
			
		}
	
	
	}

}
