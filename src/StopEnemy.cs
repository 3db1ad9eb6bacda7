/*
 * Fires effect from posi when the animated sprite reaches AttackSprite, then waits a random number
 * of whole seconds before setting the "on" trigger again. Damage lowers Life and flashes red; Life
 * at or below zero destroys the object.
 */
using UnityEngine;

public class StopEnemy : MonoBehaviour
{

	public int Life;

	public SpriteRenderer thisSprite;
	public Sprite AttackSprite;

	public Sprite StopSprite;

	public GameObject posi;
	public GameObject effect;

	/// <summary>
	/// The original tint, which a() restores 0.1 s after each hit.
	/// </summary>
	private Color c;

	private bool Stop;
	private float timer;

	private int i;

	public AudioSource audi;
	public AudioClip Damage_SE;

	public Animator ani;

	void Start()
	{

		c = thisSprite.color;

		// Integer Range excludes the maximum, so the first wait is 0 to 4 seconds.
		i = Random.Range(0, 5);
	}

	void Update()
	{
		timer += Time.deltaTime;
		// Once the wait has passed, "on" is set every frame until the attack sprite appears and
		// resets timer.
		if (timer >= i)
		{
			Stop = false;
			ani.SetTrigger("on");
		}

		if (thisSprite.sprite == AttackSprite && !Stop)
		{
			Instantiate(effect, posi.transform.position, posi.transform.rotation);
			Stop = true;
			timer = 0;

		
			// Later waits are 2 to 6 seconds.
			i = Random.Range(2, 7);
		} else if (thisSprite.sprite == StopSprite && Stop)
		{
			Stop = false;
		}

			if (Life <= 0)
		{
			Dead();
		}
	}

	void Damage(int damege)
	{
		Life -= damege;

		thisSprite.color = Color.red;
		audi.PlayOneShot(Damage_SE, 5);
		Invoke("a", 0.1f);
	}

	void a()
	{
		thisSprite.color = c;
	}

	void Dead()
	{
		Destroy(gameObject);
	}
}
