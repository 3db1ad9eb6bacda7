using UnityEngine;

/// <summary>
/// Shows the held count of item 4.
/// </summary>
public class KyoukaPatuSyozisuu : MonoBehaviour {

	public UnityEngine.UI.Text SyozisuuText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		SyozisuuText.text = "强化部件 × " + PlayerPrefs.GetInt("ItemNum"+4);
	
	}
}
