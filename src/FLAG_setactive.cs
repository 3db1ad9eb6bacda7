using UnityEngine;

/// <summary>
/// Turns obj on once the densilock flag is saved, then drops this component.
/// </summary>
public class FLAG_setactive : MonoBehaviour {

	public GameObject obj;

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.HasKey ("FLAGdensilock")) {
			
			obj.SetActive(true);
			
			// Removing the component stops the Update check from running again.
			Destroy (this);
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if (PlayerPrefs.HasKey ("FLAGdensilock")) {

			obj.SetActive(true);

			Destroy (this);
			
					
		}
	
	}
}
