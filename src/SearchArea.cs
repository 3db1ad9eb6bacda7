/*
 * Forwards the Player GameObject that enters this trigger to ThisEnemy's Search method.
 */
using UnityEngine;

public class SearchArea : MonoBehaviour
{
	public GameObject ThisEnemy;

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
			ThisEnemy.SendMessage("Search", col.gameObject, SendMessageOptions.DontRequireReceiver);
		}

	}
}
