using UnityEngine;

/// <summary>
/// Plays the GATE animation once GATE is found, then removes itself a second later.
/// </summary>
public class ENDBOSS : MonoBehaviour {

	private Animation GATE;

	private bool Stop;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (GATE == null) {
			
			// Throws if no object named GATE exists in the scene.
			GATE = GameObject.Find("GATE").GetComponent<Animation>();
			
		} else if (!Stop) {
			
			GATE.Play ();
				
			Stop = true;
				
			Invoke ("Des", 1);
				
			
			}
			
	}
		
	void Des(){
			
			Destroy (gameObject);
		}

	}
