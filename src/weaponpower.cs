using UnityEngine;
using UnityEngine.UI;

public class weaponpower : MonoBehaviour {

    public Text weaponPowerLV;
    public Text Soubiweapon;

	// Use this for initialization
	void Start ()
    {	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Reread every frame so the text follows values saved elsewhere. Missing keys show 0 and
        // an empty string.
        weaponPowerLV.text = "威力Lv " + PlayerPrefs.GetInt("WeaponPower");

        Soubiweapon.text = PlayerPrefs.GetString("SOUBI");
    }
}
