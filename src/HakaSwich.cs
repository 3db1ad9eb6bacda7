using UnityEngine;

/// <summary>
/// Has no behavior.
/// </summary>
public class HakaSwich : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
