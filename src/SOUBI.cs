using UnityEngine;

/// <summary>
/// Empty component that carries no state or logic.
/// </summary>
public class SOUBI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
