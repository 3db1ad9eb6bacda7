/*
 * Hurts the player once per instance. When a Player-tagged collider stays in the trigger, it sends
 * Damage with the amount and Damage2 with this object, then sets Stop to ignore later contacts.
 */
using UnityEngine;

public class playerdamage_ObjDestoy : MonoBehaviour {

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
