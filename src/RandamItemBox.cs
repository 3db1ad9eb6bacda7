/*
 * An item box that survives Start only on a one-in-five roll. ACTION untags it and opens it; the
 * next frame finds Message, shows Messagekotoba, adds one of item num or num to PlayerItems.TAMA,
 * then removes this component.
 */
using UnityEngine;

public class RandamItemBox : MonoBehaviour {
    GameObject messagewindou;
    public string Messagekotoba;
    public bool TamaGet;
    public int num;
    bool on;
    public Animator ani;
    // Use this for initialization
    void Start () {
        // Integer Random.Range excludes 5, so only 4 of 0 to 4 keeps the box.
        int AN = Random.Range(0, 5);
        if (AN == 4)
        {
            
        }
        else Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update () {

        if (on == true && messagewindou == null)
        {
            messagewindou = GameObject.Find("Message");
        }
        
        if (messagewindou != null)
        {
            messagewindou.SendMessage("message", Messagekotoba, SendMessageOptions.DontRequireReceiver);
            if (TamaGet != true)
            {
                PlayerPrefs.SetInt("ItemNum" + num, PlayerPrefs.GetInt("ItemNum" + num)+1);
            }
            else
            {
                PlayerItems.TAMA += num;
                PlayerPrefs.SetInt("ItemTAMA", PlayerItems.TAMA);
            }
            Destroy(this);
        }
    }
    void ACTION()
    {
        on = true;
        gameObject.tag = "Untagged";
        ani.SetTrigger("Open");
    }
}
