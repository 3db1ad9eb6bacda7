/*
 * A toggle switch whose state persists as FLAG plus the object name. Start restores the on state;
 * ACTION plays both sounds and flips the flag, driving the Animator and the legacy clip at 0.7
 * speed, forward for on, backward for off.
 */
using UnityEngine;

public class Swich : MonoBehaviour {

    public Animator ani;
    public Animation ani2;
    public AudioSource audi;
    public AudioClip ani1_SE;
    public AudioClip ani2_SE;
    void Start () {
        if (PlayerPrefs.GetInt("FLAG" + gameObject.name) == 1)
        {
            ani.SetTrigger("on");
            ani2[ani2.clip.name].time = 0;
            ani2[ani2.clip.name].speed = 0.7f;
            ani2.Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void ACTION()
    {
        audi.PlayOneShot(ani1_SE);
        audi.PlayOneShot(ani2_SE);

        if (PlayerPrefs.GetInt("FLAG" + gameObject.name) == 1)
        {
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 0);
            ani.SetTrigger("off");
            // Backward playback starts at the clip's end so the negative speed has frames to play.
            ani2[ani2.clip.name].time = ani2.clip.length;
            ani2[ani2.clip.name].speed = -0.7f;
            ani2.Play();
        }
        else
        {
            ani.SetTrigger("on");
            ani2[ani2.clip.name].time = 0;
            ani2[ani2.clip.name].speed = 0.7f;
            ani2.Play();
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
        }
    }
}
