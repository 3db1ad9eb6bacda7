/*
 * Keeps the player's item stock in PlayerPrefs under keys "ItemNum0" to "ItemNum8", shows a panel
 * for each slot whose key exists, and displays the static ammo count TAMA. Start and ItemCheck
 * sync the panels with the stored keys; ItemCheck also saves TAMA and reloads the fire rate.
 * UseItem and UseItem2 lower a stored count, trigger effects by sound or SendMessage, and delete
 * the key at zero. When a key is deleted they may clear the equipped slot ("SoubiNum" and
 * Soubipanel) through SoubiItemCheck2. Update caps TAMA at 99 and redraws its text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerItems : MonoBehaviour
{

	/// <summary>
	/// Static, so other classes can read and change it. Start overwrites the 30 with the stored
	/// ItemTAMA, which is 0 when that key was never saved.
	/// </summary>
	public static int TAMA = 30;
	public Text TAMAsyozisuu;
	/// <summary>
	/// Indexed by item number; the loops reach index 8, so it needs at least nine entries.
	/// </summary>
	public GameObject[] ItemPanels;
	public int[] Items;
	public GameObject kansenmator;
	public Image Soubipanel;
	public Sprite nonepanel;
	public AudioSource audi;
	/// <summary>
	/// Indexed by item number for the slots that play a sound (0 to 3 and 7).
	/// </summary>
	public AudioClip[] SE;
	/// <summary>
	/// Compared by reference with Soubipanel.sprite to tell whether the used item is the equipped
	/// one.
	/// </summary>
	public Sprite[] itemsprite;
	/// <summary>
	/// Switched by UseItem2 slot 7, and cleared by Update whenever the equipped slot is not 7.
	/// </summary>
	public bool lighton;

	void Start()
	{
		// A panel shows only if its key exists, whatever count it holds; counts are deleted on
		// reaching zero, so an existing key means stock remains.
		for (int i = 0; i < 9; i++)
		{
			if (PlayerPrefs.HasKey("ItemNum" + i))
			{
				ItemPanels[i].SetActive(true);
			}
			else
			{
				ItemPanels[i].SetActive(false);
			}
		}

		TAMA = PlayerPrefs.GetInt("ItemTAMA"); 

	}

	void Update()
	{
		// GetInt returns 0 for a missing SoubiNum, so once SoubiItemCheck2 deletes it the light
		// goes off on the next frame.
		if (lighton && PlayerPrefs.GetInt("SoubiNum") != 7)
		{
			lighton = false;
		}

		// For example, 105 becomes 99 and is saved at once; values below 99 are saved only by
		// ItemCheck.
		if (TAMA >= 99)
		{
			TAMA = 99;
			PlayerPrefs.SetInt("ItemTAMA", TAMA);
		}
		TAMAsyozisuu.text = "" + TAMA;  
	}

	/// <summary>
	/// Runs at the end of every use branch so the saved ammo, the fire rate and the panel
	/// visibility match PlayerPrefs.
	/// </summary>
	public void ItemCheck()
	{
		PlayerPrefs.SetInt("ItemTAMA", TAMA);
		// A FireRate never stored reads as 0.
		Player.RateOfFire = PlayerPrefs.GetFloat("FireRate");
		for (int i = 0; i < 9; i++)
		{
			if (PlayerPrefs.HasKey("ItemNum" + i))
			{
				ItemPanels[i].SetActive(true);
			}
			else
			{
				ItemPanels[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// After this, Soubipanel shows nonepanel, so UseItem2 ignores every slot until an item is
	/// equipped again.
	/// </summary>
	void SoubiItemCheck2()
	{
		PlayerPrefs.DeleteKey("SoubiNum");
		Soubipanel.sprite = nonepanel;
	}

	/// <summary>
	/// Each counting case reads the stored count, writes it back minus one and deletes the key at
	/// zero or below; for example, 1 becomes 0, the key is removed and ItemCheck hides the panel. A
	/// missing key reads as 0, becomes -1 and is deleted.
	/// </summary>
	void UseItem(int itemnum)
	{
		switch (itemnum)
		{
			// Slot 0 also plays its sound and sends Kaifuku to kansenmator. It clears the equipped
			// slot only when that slot shows itemsprite[0].
			case 0:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				audi.PlayOneShot(SE[itemnum]);
				kansenmator.SendMessage("Kaifuku", SendMessageOptions.DontRequireReceiver);
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					if (itemsprite[itemnum] == Soubipanel.sprite)
					{
						SoubiItemCheck2();
					}
				}
				ItemCheck();
				break;
			// This case and the other counting cases except 0 clear the equipped slot whenever
			// their count runs out, without checking which item is equipped.
			case 1:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;
			case 2:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;
			case 3:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;

			// Does not decrement. It maps the stored SOUBI string to a weapon index and a fire
			// rate; an unmatched string changes neither.
			case 4:
				
				switch (PlayerPrefs.GetString("SOUBI"))
				{
					case "普通":
						// Selects the prefab and sound that action.Fire uses.
						action.WeaponNum = 0;
						PlayerPrefs.SetFloat("FireRate", 0.5f);
						Player.RateOfFire = 0.5f;
						break;
					case "火焰喷射":
						action.WeaponNum = 1;
						PlayerPrefs.SetFloat("FireRate", 0.3f);
						Player.RateOfFire = 0.3f;
						break;
					case "连射":
						action.WeaponNum = 2;
						PlayerPrefs.SetFloat("FireRate", 0.2f);
						Player.RateOfFire = 0.2f;
						break;
					case "散弹枪":
						action.WeaponNum = 3;
						PlayerPrefs.SetFloat("FireRate", 1.2f);
						Player.RateOfFire = 1f;
						break;
				}

				// Because nothing was subtracted, the key is removed only if its stored count was
				// already zero or below.
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					if (itemsprite[itemnum] == Soubipanel.sprite)
					{
						SoubiItemCheck2();
					}
				}
				// ItemCheck reloads Player.RateOfFire from the stored FireRate, so the value saved
				// in PlayerPrefs is the one that stays.
				ItemCheck();
				break;

			case 5:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;
			case 6:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;

			case 7:

				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;
			case 8:
				PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
				if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
				{
					PlayerPrefs.DeleteKey("ItemNum" + itemnum);
					SoubiItemCheck2();
				}
				ItemCheck();
				break;
		}
	}

	/// <summary>
	/// Does nothing while the equipped panel shows nonepanel.
	/// </summary>
	void UseItem2(int itemnum) //主人公への影響があるアイテム
	{
		if (Soubipanel.sprite != nonepanel)
		{
			switch (itemnum)
			{
				case 0:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					audi.PlayOneShot(SE[itemnum]);
					kansenmator.SendMessage("Kaifuku", SendMessageOptions.DontRequireReceiver);
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();

					}
					ItemCheck();


					break;
				case 1:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					audi.PlayOneShot(SE[itemnum]);
					// Slots 1 to 3 send their effect message to this GameObject, so any component
					// on it that has a matching method handles it.
					gameObject.SendMessage("Bom", SendMessageOptions.DontRequireReceiver);
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;
				case 2:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					audi.PlayOneShot(SE[itemnum]);
					gameObject.SendMessage("Enmakudan", SendMessageOptions.DontRequireReceiver);
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;
				case 3:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					audi.PlayOneShot(SE[itemnum]);
					gameObject.SendMessage("Sibirenaifu", SendMessageOptions.DontRequireReceiver);
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;

				// Unlike UseItem, this slot is counted down here.
				case 4:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						if (itemsprite[itemnum] == Soubipanel.sprite)
						{
							SoubiItemCheck2();
						}
					}
					ItemCheck();
					break;

				case 5:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;
				case 6:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;
				
				// Toggles the light without using up stock.
				case 7:
					audi.PlayOneShot(SE[itemnum]);
					if (!lighton)
					{
						lighton = true;
					}
					else
					{
						lighton = false;
					}
					ItemCheck();
					
					
					
					break;
				case 8:
					PlayerPrefs.SetInt("ItemNum" + itemnum, (PlayerPrefs.GetInt("ItemNum" + itemnum) - 1));
					if (PlayerPrefs.GetInt("ItemNum" + itemnum) <= 0)
					{
						PlayerPrefs.DeleteKey("ItemNum" + itemnum);
						SoubiItemCheck2();
					}
					ItemCheck();
					break;
			}
		}
	}
}
