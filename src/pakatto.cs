/*
 * A container that grants a one-time reward. ACTION plays the sound and animation and untags it;
 * with item true, Update then finds Message, adds one of item num or num to PlayerItems.TAMA, sets
 * FLAG plus the object name, shows the message and removes this component.
 */
using UnityEngine;

public class pakatto : MonoBehaviour {
    public AudioSource audi;
    public Animator ani;
    public AudioClip SE;
    GameObject messagewindou;
    public string Messagekotoba;
    bool on;
    public bool item = true;
    public bool TamaGet;
    public int num;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (item == true)
        {
            if (on == true && messagewindou == null)
            {
                // Once the flag exists the window is never looked up, so an already collected
                // container grants nothing again.
                if (!PlayerPrefs.HasKey("FLAG" + gameObject.name))
                {
                    messagewindou = GameObject.Find("Message");
                }

            }

            if (messagewindou != null)
            {
                if (TamaGet != true)
                {
                    PlayerPrefs.SetInt("ItemNum" + num, PlayerPrefs.GetInt("ItemNum" + num) + 1);
                }
                else
                {
                    PlayerItems.TAMA += num;
                    PlayerPrefs.SetInt("ItemTAMA", PlayerItems.TAMA);
                }
                PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
                messagewindou.SendMessage("message", Messagekotoba, SendMessageOptions.DontRequireReceiver);
                Destroy(this);
            }
        }
    }

    void ACTION()
    {
        on = true;
        audi.PlayOneShot(SE);
        ani.SetTrigger("action");
        gameObject.tag = "Untagged";
    }
}
