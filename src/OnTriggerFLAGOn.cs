using UnityEngine;

public class OnTriggerFLAGOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Once a flag exists for this object name, the component removes itself.
        if (PlayerPrefs.HasKey("FLAG" + gameObject.name))
        {
            Destroy(this);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            // The value is not read back, only whether the key exists.
            PlayerPrefs.SetInt("FLAG" + gameObject.name, 1);
        }
    }
}
