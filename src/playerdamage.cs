/*
 * The first time a Player-tagged collider stays in this trigger, it sends Damage with damage and
 * Damage2 with this object. After that, Stop blocks every later hit from this instance.
 */
using UnityEngine;

public class playerdamage : MonoBehaviour {

    public float damage = 10;

    private bool Stop;

	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Player" && Stop == false)
        {
            col.gameObject.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
            col.gameObject.SendMessage("Damage2", this.gameObject, SendMessageOptions.DontRequireReceiver);
            Stop = true;
        }
    }
}
