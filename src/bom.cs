/*
 * Moves along its local right axis, up axis or both (diagonally) at speed units per second. It
 * spawns effect and destroys itself on its first trigger contact or after 2 seconds.
 */
using UnityEngine;

public class bom : MonoBehaviour
{

	public float speed;
	public bool axisx;
	public bool axisy;
	public GameObject effect;
	private float timer;

	void Start()
	{


	}

	void Update()
	{

		timer += Time.deltaTime;
		if (timer >= 2)
		{
			BOOM();
		}


		if (axisx)
		{

			transform.position += transform.right * speed * Time.deltaTime;

		}

		if (axisy)
		{

			transform.position += transform.up * speed * Time.deltaTime;

		}

	}
	void OnTriggerEnter2D(Collider2D col)
	{
		Instantiate(effect, transform.position, effect.transform.rotation);
		Destroy(gameObject);

	}


	void BOOM()
	{
		Instantiate(effect, transform.position, effect.transform.rotation);
		Destroy(gameObject);
	}
}
