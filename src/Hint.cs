using UnityEngine;

/// <summary>
/// Opens a hint canvas; Toziru is the public close handler for a UI button.
/// </summary>
public class Hint : MonoBehaviour {
	
	public GameObject messagecanvas;
	
	public AudioSource audi;
	
	public AudioClip SE1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void ACTION(){
		
		messagecanvas.SetActive (true);
		
		audi.PlayOneShot (SE1);
		
	}
	
	public void Toziru(){
		
		
		
		messagecanvas.SetActive (false);
		
		
		audi.PlayOneShot (SE1);



	}
}
