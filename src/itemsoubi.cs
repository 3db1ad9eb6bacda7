/*
 * ItempanelClick records the chosen slot; ItemSoubiClick saves it as SoubiNum and shows its
 * sprite, using whatever Itemnumber holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemsoubi : MonoBehaviour
{
	public int Itemnumber;

	public Image Soubiitempanel;
	public Sprite[] SoubiItems;

	public Itemsiyou script;
	public PlayerItems script2;

	void Start()
	{

	}

	void Update()
	{

	}

	public void ItempanelClick(int itemnum)
	{
		Itemnumber = itemnum;
		
	}

	public void ItemSoubiClick()
	{
		PlayerPrefs.SetInt("SoubiNum", Itemnumber);
		Soubiitempanel.sprite = SoubiItems[Itemnumber];
	}
}
