/*
 * Gives an object hit points. Each Damage message plays a sound, lowers life and flashes the
 * sprite red for 0.1 s. Update spawns the effect and removes the object once life is zero or
 * below.
 */
using UnityEngine;

public class DamageDestroyObj : MonoBehaviour {

	public int life;
	public SpriteRenderer thissprite;
	Color c;
	public AudioSource audi;
	public AudioClip SE;
	public GameObject effect ;
	void Start () {

		c = thissprite.color;
	}
	
	void Update () {
		if (life <= 0) {
			Des ();
		}
	}
	void Damage(int dam){

		audi.PlayOneShot (SE,5f);

		life -= dam;

		thissprite.color = Color.red;
		Invoke ("a", 0.1f);
	}
	void a(){
		thissprite.color = c;
	}

	void  Des() {
		Instantiate(effect , transform.position, transform.rotation);
		Destroy (gameObject);
	}


}
