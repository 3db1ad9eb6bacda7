/*
 * Plays audi when the Player enters, then removes only this component, so it triggers once.
 */
using UnityEngine;

public class SoundSearchArea : MonoBehaviour
{

	public AudioSource audi;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player")
		{
			audi.Play();
			Destroy(this);
		}
	}
}
