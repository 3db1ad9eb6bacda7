/*
 * Activates obj1 and deactivates obj2 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class OnTriggerEventSetActive2 : MonoBehaviour {
    public GameObject obj1;
    public GameObject obj2;
	// Use this for initialization
	void Start () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            obj1.SetActive(true);
            obj2.SetActive(false);
        }
    }
}
