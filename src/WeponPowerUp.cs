/*
 * A weapon upgrade station. ACTION opens the panel and disables kansenritu until Toziru closes it.
 * PowerUp spends one of item 4 to raise WeaponPower, and KAIZOU stores a weapon name under SOUBI;
 * both show a message, and one second later a() applies the stored weapon and hides the message.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeponPowerUp : MonoBehaviour {
    public GameObject PowerUPwindou;
    public GameObject Messageobj;
    public Text Message;
    public AudioSource audi;
    public AudioClip SE1;
    public AudioClip SE2;
    public AudioClip SE3;

    GameObject Player2;
    kansenritu script;
    // Use this for initialization
    void Start () {
        script = GameObject.Find("kansenritu").GetComponent<kansenritu>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void ACTION()
    {
        audi.PlayOneShot(SE3);
        PowerUPwindou.SetActive(true);
        Player2 = GameObject.Find("Player");
        script = GameObject.Find("kansenritu").GetComponent<kansenritu>();
        script.enabled = false;
    }
    public void Toziru()
    {
        PowerUPwindou.SetActive(false);
        script.enabled = true;
    }

    public void PowerUp()
    {
        Messageobj.SetActive(true);
        // A missing key reads as 0, so the upgrade is refused until at least one of item 4 is
        // held.
        if (PlayerPrefs.GetInt("ItemNum" + 4) > 0)
        {
             Message.text = "武器的威力上升了。";
            audi.PlayOneShot(SE1);
            PlayerPrefs.SetInt("ItemNum" + 4, PlayerPrefs.GetInt("ItemNum" + 4) - 1);
            PlayerPrefs.SetInt("WeaponPower", PlayerPrefs.GetInt("WeaponPower") + 1);
            // Player2 is set only in ACTION, so PowerUp relies on the panel having been opened
            // that way.
            Player2.SendMessage("UseItem", (4), SendMessageOptions.DontRequireReceiver);
            Invoke("a", 1.0f);
        }
        else
        {
             Message.text = "强化部件不足。";
            audi.PlayOneShot(SE2);
            Invoke("a", 1.0f);
        }
    }
    public void KAIZOU(string WeaponName)
    {
        Messageobj.SetActive(true);
         Message.text = "改造了。";
        audi.PlayOneShot(SE1);
        PlayerPrefs.SetString("SOUBI", WeaponName);
        Invoke("a", 1.0f);

    }
    void a()
    {
        string w = PlayerPrefs.GetString("SOUBI");
        if (w != null)
        {
            // Maps each of the four known names to a weapon index and a fire rate value, stored in
            // PlayerPrefs and on the static Player.RateOfFire; e.g. the third name gives index 2
            // and 0.2. Any other name matches no case and leaves both unchanged.
            switch (w)
            {
                case "普通":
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
                    PlayerPrefs.SetFloat("FireRate", 1.1f);
                    Player.RateOfFire = 1.1f;
                    break;
            }
        }
        
        Messageobj.SetActive(false);
    }
}
