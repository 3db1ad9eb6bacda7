/*
 * A gate tied to two switch objects. The first time both are active it plays its open animation
 * and sound and stores FLAG plus its name; after that it is destroyed when either switch goes
 * inactive, when its sprite becomes Sp, or at Start on a later load.
 */
using UnityEngine;

public class TETUGOUSI : MonoBehaviour {
    public GameObject onswich1;
    public GameObject onswich2;
    public AudioSource audi;
    public Animator ani;
    public SpriteRenderer Thissp;
    public Sprite Sp;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey("FLAG" + gameObject.name))
        {
            Destroy(gameObject);
        }
        
    }
	
	// Update is called once per frame
	void Update () {
		if (onswich1.activeSelf == true && onswich2.activeSelf == true)
        {
            if (!PlayerPrefs.HasKey("FLAG" + gameObject.name))
            {
                ani.SetTrigger("on");
                audi.Play();
                PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
            }
        }
            else if (PlayerPrefs.HasKey("FLAG" + gameObject.name))
            {
                Destroy(gameObject);
            }
        if(Thissp.sprite == Sp)
        {
            Destroy(gameObject);
        }
    }
}
