/*
 * Runs a scripted closing scene. The first Player entry disables the Player and kansenritu
 * scripts, destroys Sound, shows the canvas and an exclamation mark, and 0.5 seconds later shows
 * the message. Each Click then advances by num: 1 shows a second mark and, 0.5 seconds later, the
 * heisi object with new text; 2 plays the final line and both animations and shows ENDPANEL two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LastIvent2 : MonoBehaviour {
    public Player script;
    public kansenritu script2;
    public GameObject Sound;
    public GameObject bikkuri;
    public GameObject bikkuri2;
    public GameObject heisi;
    public AudioSource audi;
    public Text Messagetext;
    public AudioClip SE1;
    public AudioClip SE2;
    public GameObject canvas;
    public GameObject message;
    int num;
    public Animation ani;
    public Animator ani2;
    bool on;
    public GameObject ENDPANEL;
	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && on != true)
        {
            script2.enabled = false;
            Destroy(Sound);
            canvas.SetActive(true);
            script.enabled = false;
            bikkuri.SetActive(true);
            audi.PlayOneShot(SE1);
            // Set so that entering the trigger again cannot restart the scene.
            on = true;
            Invoke("ivent2", 0.5f);
        }
    }
    public void Click()
    {
        switch (num)
        {
            case 1:
                ivent3();
                // num is zeroed on each handled click, so clicks during a pending Invoke do
                // nothing until the next step sets it.
                num = 0;
                break;
            case 2:
                ivent5();
                num = 0;
                break;
            case 3:
                message.SetActive(false);
                num = 0;
                break;
        }
    }
    void ivent2()
    {
        bikkuri.SetActive(false);
        audi.PlayOneShot(SE2);
        message.SetActive(true);
        num = 1;
    }
    void ivent3()
    {
        bikkuri2.SetActive(true);
        audi.PlayOneShot(SE1);
        Invoke("ivent4", 0.5f);
       
    }
    void ivent4()
    {
        bikkuri2.SetActive(false);
        heisi.SetActive(true);
        audi.PlayOneShot(SE2);
        Messagetext.text = "太好了……还有活着的人!!";
        num = 2;
    }
    void ivent5()
    {
        audi.PlayOneShot(SE2);
        Messagetext.text = "已经安全了。好了，来这边。";
        ani2.SetTrigger("on");
        ani.Play();
        Invoke("END", 2f);
    }
    void END()
    {
        ENDPANEL.SetActive(true);
    }
}
