/*
 * Stores the item index chosen in the panel and, on use, asks the player object to use it, or the
 * saved SoubiNum equipment when soubisiyou is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Itemsiyou : MonoBehaviour {

	//選択しているアイテム
	public int Itemnumber;
	//プレイヤー
	public GameObject PlayerUseitem;
	//装備を使用するか
	public bool soubisiyou;
	void Start () {
	
	}
	void Update () {
	}

	public void ItempanelClick(int itemnum) //選んだアイテムを取る
	{
		Itemnumber = itemnum;
	}

	public void ItemTukauClick() //選択しているアイテムを使用
	{
		if (!soubisiyou) {
			PlayerUseitem.SendMessage("UseItem",Itemnumber, SendMessageOptions.DontRequireReceiver);
		} else {
			// The equipment number comes from PlayerPrefs, not from Itemnumber.
			PlayerUseitem.SendMessage("UseItem2",PlayerPrefs.GetInt("SoubiNum"), SendMessageOptions.DontRequireReceiver);
		}
	}
}
