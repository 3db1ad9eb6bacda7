/*
 * Sends Messagekotoba1 to the Message window and spawns otonotane on each ACTION. With on set,
 * ACTION also untags the object and stores FLAG plus the object name, and Start untags it on later
 * loads whenever that key exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MONITA : MonoBehaviour {
    public GameObject otonotane;
    GameObject messagewindou;
    public string Messagekotoba1;
    public bool on;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.HasKey("FLAG" + gameObject.name))
        {
            gameObject.tag = "Untagged";
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Retried every frame until found, because ACTION uses it without a null check.
        if (messagewindou == null)
        {
            messagewindou = GameObject.Find("Message");
        }
    }
    void ACTION()
    {
        if (on != true)
        {
            messagewindou.SendMessage("message", Messagekotoba1, SendMessageOptions.DontRequireReceiver);
            Instantiate(otonotane);
        }
        else if (on == true)
        {
            messagewindou.SendMessage("message", Messagekotoba1, SendMessageOptions.DontRequireReceiver);
            Instantiate(otonotane);
            gameObject.tag = "Untagged";
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
        }
    }
}
