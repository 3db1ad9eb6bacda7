/*
 * One second after spawning, replaces itself with NextSlaim at random x 1.5–6.3 and y 9.3–10.1.
 */
using UnityEngine;

public class SlaimZonbi : MonoBehaviour
{

	public GameObject NextSlaim;

	float x;
	float y;
	void Start()
	{
		Invoke("Des", 1f);
		x = Random.Range(1.5f, 6.3f);
		y = Random.Range(9.3f, 10.1f);

	}

	void Des()
	{
		Instantiate(NextSlaim, new Vector2(x, y), transform.rotation);
		Destroy(gameObject);
	}
}
