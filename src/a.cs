using UnityEngine;

public class a : MonoBehaviour {
    GameObject audi;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Runs every frame, so any object named "Audio Source" is destroyed as soon as it exists.
        audi = GameObject.Find("Audio Source");
        Destroy(audi);
    }
}
