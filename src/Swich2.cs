/*
 * A persistent toggle for a Convea component. Start restores the flag stored as FLAG plus the
 * object name, and ACTION flips it; each state sets the animator trigger, the Convea on field and
 * the indicator panel together.
 */
using UnityEngine;

public class Swich2 : MonoBehaviour
{
    public Animator ani;
    public GameObject onpanel;
    public AudioSource audi;
    public AudioClip ani1_SE;
    public Convea script;
    void Start()
    {
        // A missing key reads as 0, so a switch never toggled starts off.
        if (PlayerPrefs.GetInt("FLAG" + gameObject.name) == 1)
        {
            ani.SetTrigger("on");
            script.on = true;
            onpanel.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    void ACTION()
    {
        audi.PlayOneShot(ani1_SE);
        if (PlayerPrefs.GetInt("FLAG" + gameObject.name) == 1)
        {
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 0);
            ani.SetTrigger("off");
            script.on = false;
            onpanel.SetActive(false);
        }
        else
        {
            ani.SetTrigger("on");
            script.on = true;
            onpanel.SetActive(true);
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
        }
    }
}
