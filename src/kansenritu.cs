/*
 * Tracks an infection percentage in Virus and shows it on a slider and text. Damage adds to it and
 * sets kansensita, after which Update raises it by 0.8 per second and plays a heartbeat-style clip
 * whose pitch depends on the level. Above 100 it sends Dead to the Player object, and Kaifuku
 * resets everything. The value is saved under KANSENRITU on pause, quit and destroy, and Start
 * reloads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class kansenritu : MonoBehaviour {

    public float Virus = 0f;
    public Text VirusText;
    public Slider VirusMater;
    private GameObject Pl;
    private GameObject Cam;
    private bool stop;
    public AudioSource audi;
    public AudioClip Dokkun_SE;
    private float time = 1f;
    private float timer;
    private float timer2 = 0f;
    public bool kansensita = false;

    // Use this for initialization
    void Start ()
    {
        // Player and MainCamera are looked up once, because setting stop keeps the Find calls from
        // repeating even when they returned null.
        if (Pl == null && !stop)
        {
            Pl = GameObject.Find("Player");
            Cam = GameObject.Find("MainCamera");
            stop = true;
        }
        // Any positive saved value resumes the rise at once: a saved 40 starts Virus at 40 with
        // kansensita true, while 0 leaves it idle.
        if (PlayerPrefs.GetFloat("KANSENRITU") > 0)
        {
            Virus = PlayerPrefs.GetFloat("KANSENRITU");
            kansensita = true;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Pl == null && !stop)
        {
            Pl = GameObject.Find("Player");
            Cam = GameObject.Find("MainCamera");
            stop = true;
        }
        if(Virus > 100)
        {
            if (Pl != null)
            {
                Virus = 100;
                VirusText.text = "" + Virus.ToString("f0") + "%";
                // Clearing the camera's parent before Dead is sent means the camera no longer
                // moves with the player's transform.
                Cam.transform.parent = null;
                Pl.SendMessage("Dead", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (kansensita)
            {
                timer += Time.deltaTime;
                // At 60 frames per second each frame adds about 0.013, so climbing from 0 to 100
                // takes 125 seconds.
                Virus += 0.8f * Time.deltaTime;
                VirusMater.value = Virus;
                VirusText.text = "" + Virus.ToString("f0") + "%";
                // timer counts up to time, which is 1 second, so the clip plays about once per
                // second.
                if (timer >= time)
                {
                    audi.PlayOneShot(Dokkun_SE, 1.5f);
                    timer = 0;
                }
                // Below 50 the pitch is 1.2, from 50 to 80 it is 1.5, and above 80 it is 2.2.
                if(Virus >= 50 && Virus <= 80)
                {
                    audi.pitch = 1.5f;
                }
                else if(Virus >= 80)
                {
                    audi.pitch = 2.2f;
                }
                else
                {
                    audi.pitch = 1.2f;
                }
            }
        }
    }
    void Kaifuku()
    {
        kansensita = false;
        Virus = 0;
        PlayerPrefs.SetFloat("KANSENRITU", 0);
        VirusMater.value = Virus;
        VirusText.text = "" + Virus.ToString("f0") + "%";
    }
    void Damage(float damage)
    {
        kansensita = true;
        Virus = Virus + damage;
    }

    void OnApplicationPause()
    {
        PlayerPrefs.SetInt("ItemTAMA", PlayerItems.TAMA);
        // Only values up to 100 are stored, so a reading pushed past 100 keeps the last saved
        // value.
        if(Virus <= 100)
        {
            PlayerPrefs.SetFloat("KANSENRITU", Virus);
        }
    }
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("ItemTAMA", PlayerItems.TAMA);
        if (Virus <= 100)
        {
            PlayerPrefs.SetFloat("KANSENRITU", Virus);
        }
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt("ItemTAMA", PlayerItems.TAMA);
        if (Virus <= 100)
        {
            PlayerPrefs.SetFloat("KANSENRITU", Virus);
        }
    }
}
