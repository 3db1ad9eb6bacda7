using UnityEngine;

/// <summary>
/// Has no behaviour of its own; adding it to an object changes nothing.
/// </summary>
public class DontDestroy : MonoBehaviour {


	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
