using UnityEngine;

/// <summary>
/// Sways the camera sideways around its start position, one unit each way, over a period of about
/// 63 seconds.
/// </summary>
public class Cam : MonoBehaviour {

	public Vector3 orizin;

	// Use this for initialization
	void Start () {
	
		// Stored once so the sway is always measured from the start point.
		orizin = transform.position;

	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3(orizin.x + Mathf.Sin (Time.time * 0.1f) ,orizin.y,orizin.z);
		
	}
}
