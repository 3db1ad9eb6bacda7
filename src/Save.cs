/*
 * A save point. ACTION plays a sound, writes the scene name and the player's position to
 * PlayerPrefs, shows a message and untags itself; one second later a() shows an interstitial ad
 * and restores the action tag so the point can be used again.
 */
using UnityEngine;

public class Save : MonoBehaviour {
    GameObject Player;
    GameObject messagewindou;
    public AudioSource audi;
    public AudioClip SE;
    public string Messagekotoba;
    // Use this for initialization
    void Start () {
        // Player and the window are looked up until Player exists; ACTION reads both directly.
        if (Player == null)
        {
            Player = GameObject.Find("Player");
            messagewindou = GameObject.Find("Message");
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Player == null)
        {
            Player = GameObject.Find("Player");
            messagewindou = GameObject.Find("Message");
        }
        
    }
    void ACTION()
    {
        audi.PlayOneShot(SE);
        PlayerPrefs.SetString("PlayerSceneName2", Application.loadedLevelName);
        PlayerPrefs.SetFloat("PlayerPositionX2", Player.transform.position.x);
        PlayerPrefs.SetFloat("PlayerPositionY2", Player.transform.position.y);
        // These plain keys are the same ones OnTriggerSceneChange writes, so saving overwrites
        // them too.
        PlayerPrefs.SetFloat("PlayerPositionX", Player.transform.position.x);
        PlayerPrefs.SetFloat("PlayerPositionY", Player.transform.position.y);
        gameObject.tag = "Untagged";
        messagewindou.SendMessage("message", Messagekotoba, SendMessageOptions.DontRequireReceiver);
        Invoke("a", 1f);
    }
    void a()
    {
        NendUnityPlugin.AD.NendAdInterstitial.Instance.Show();
        gameObject.tag = "action";
    }
}
