/*
 * On start, shows the sprite for the stored SoubiNum; with no key the panel keeps its sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Soubi : MonoBehaviour
{
	public Image Soubiitempanel;
	public Sprite[] SoubiItems;

	void Start()
	{
		if (PlayerPrefs.HasKey("SoubiNum"))
		{
			Soubiitempanel.sprite = SoubiItems[PlayerPrefs.GetInt("SoubiNum")];

			Debug.Log(PlayerPrefs.GetInt("SoubiNum"));
		}
	}
}
