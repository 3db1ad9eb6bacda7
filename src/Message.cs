/*
 * Shows the window for two seconds after each message call, then hides it. The timer starts at 3
 * so nothing shows at load; past 3 seconds neither branch runs, leaving the enabled state as it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour {
    public Image messageWindou;
    public Text messageText;
    public AudioSource audi;
    public AudioClip SE;
    float timer = 3.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer <= 2f)
        {
            messageWindou.enabled = true;
            messageText.enabled = true;
        }
        else if (timer <= 3f)
        {
            messageWindou.enabled = false;
            messageText.enabled = false;
        }
    }
    void message(string message)
    {
        timer = 0;
        audi.PlayOneShot(SE);
        messageText.text = message;
    }

}
