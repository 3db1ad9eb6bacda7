/*
 * Swaps obj1 for obj2 once the FLAGCity1ManholeFLAG key exists, checking in Awake and then every
 * frame until it appears, and removes this component after swapping.
 */
using UnityEngine;

public class manhole : MonoBehaviour {
    public GameObject obj1;
    public GameObject obj2;
    // Use this for initialization
    void Awake () {
		if(PlayerPrefs.HasKey("FLAGCity1ManholeFLAG") == true)
        {
            obj1.SetActive(false);
            obj2.SetActive(true);
            Destroy(this);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.HasKey("FLAGCity1ManholeFLAG") == true)
        {
            obj1.SetActive(false);
            obj2.SetActive(true);
            Destroy(this);
        }
    }
}
