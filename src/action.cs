/*
 * Shows an action marker and button while touching an object tagged "action", and Action sends
 * ACTION to that object. Fire spawns the bullet and plays the sound chosen by the static
 * WeaponNum; BOM, ENMAKUDAN and SIBIRENAIFU spawn fixed prefabs here.
 */
using UnityEngine;

public class action : MonoBehaviour
{

	public GameObject[] Tama;
	public GameObject Bom;
	public GameObject Enmakudan;
	public GameObject Sibirenaifu;
	public AudioSource audi;
	public AudioClip[] Fire_SE;
	/// <summary>
	/// Set by PlayerItems; it must be a valid index into both Tama and Fire_SE.
	/// </summary>
	public static int WeaponNum;

	public GameObject actionmarc;
	public GameObject actionbutton;
	public BoxCollider2D thiscol;

	private bool on;
	private GameObject ActionTarget;
	void Start()
	{

	}

	void Update()
	{
		// When thiscol is disabled, hides the prompt and clears on, so Action stops forwarding.
		if (!thiscol.enabled && on)
		{
			actionmarc.SetActive(false);
			actionbutton.SetActive(false);
			on = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "action")
		{
			actionmarc.SetActive(true);
			actionbutton. SetActive(true);
			// Remembers the last tagged object entered, and Action sends to it.
			ActionTarget = col.gameObject;
			on = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "action")
		{
			actionmarc.SetActive(false);
			actionbutton.SetActive(false);
		}
	}

	public void Action()
	{
		if (thiscol.enabled && on)
		{
			ActionTarget.SendMessage("ACTION", SendMessageOptions.DontRequireReceiver);

		}
	}

	void Fire()
	{
		audi.PlayOneShot(Fire_SE[WeaponNum]);
		Instantiate(Tama[WeaponNum], transform.position, transform.rotation);

	}

	void BOM()
	{
		Instantiate(Bom, transform.position, transform.rotation);
	}

	void ENMAKUDAN()
	{
		Instantiate(Enmakudan, transform.position, transform.rotation);
	}

	void SIBIRENAIFU()
	{
		Instantiate(Sibirenaifu, transform.position, transform.rotation);
	}

}
