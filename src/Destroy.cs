/*
 * Destroys its own object DesTime seconds after Start.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	public float DesTime;

	void Start () {
		Invoke ("DES", DesTime);
	}

	void DES(){
		Destroy(gameObject);
	}

}
