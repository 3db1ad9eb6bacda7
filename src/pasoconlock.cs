/*
 * A computer lock puzzle. ACTION opens the panel, and Lockkaizyo compares the typed code with a
 * fixed value; on a match it swaps the camera image, disables the input and sets FLAGdensilock.
 * Toziru then closes the panel and, with the flag set, untags the object, activates zombi and
 * removes this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class pasoconlock : MonoBehaviour {
    public Image cam;
    public Sprite cam2image;
    public Text message;
    public AudioSource audi;
    public AudioClip pinponSE;
    public AudioClip booSE;
    public AudioClip onSE;
    public AudioClip offSE;
    public InputField inputf;
    public GameObject pasoconpanel;
    public GameObject zombi;

    void Awake()
    {
        if(PlayerPrefs.HasKey("FLAGdensilock") == true)
        {
            gameObject.tag = "Untagged";
            Destroy(this);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ACTION()
    {
        pasoconpanel.SetActive(true);
        audi.PlayOneShot(onSE);
    }
    public void Toziru()
    {
        pasoconpanel.SetActive(false);
        audi.PlayOneShot(offSE);
        // zombi appears only on the first close after unlocking, since later loads remove this
        // component in Awake.
        if (PlayerPrefs.HasKey("FLAGdensilock") == true)
        {
            gameObject.tag = "Untagged";
            zombi.SetActive(true);
            Destroy(this);
        }
    }
    public void Lockkaizyo(string num)
    {
        if (num == "1735"|| num == "1735")
        {
            message.enabled = true;
             message.text = "电子锁被解除了";
            cam.sprite = cam2image;
            audi.PlayOneShot(pinponSE);
            inputf.enabled = false;
            PlayerPrefs.SetInt("FLAGdensilock", 1);
        }
        else
        {
            message.enabled = true;
             message.text = "密码错误";
            audi.PlayOneShot(booSE);
        }
    }
}
