/*
 * Spins around the z axis at 100 degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour {


	void Start() {


	}

	void Update() {

		transform.Rotate(0, 0, 100 * Time.deltaTime);
	}
}
