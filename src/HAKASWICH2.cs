/*
 * Each ACTION plays the sound and flips the active state of HAKAS[0] and HAKAS[1]. The array needs
 * at least two entries, and any later entries are ignored.
 */
using UnityEngine;

public class HAKASWICH2 : MonoBehaviour {

	public GameObject[] HAKAS;

	public AudioSource audi;

	public AudioClip SE;


	// Use this for initialization
	void Start () {
	
	}
	
	void ACTION(){

		audi.PlayOneShot (SE);

		if (!HAKAS [0].activeSelf) {
			
			HAKAS [0].SetActive (true);
			
		} else {
			
			HAKAS [0].SetActive (false);
			
		}

		if (!HAKAS [1].activeSelf) {
			
			HAKAS [1].SetActive (true);
			
		} else {
			
			HAKAS [1].SetActive (false);
			
		}
		
	}
	
}
