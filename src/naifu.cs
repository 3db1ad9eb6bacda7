/*
 * Moves a projectile along its own right and/or up axes at speed each frame. On any trigger
 * contact it destroys itself, first sending SibireDamage with damage to an ENEMY-tagged collider.
 */
using UnityEngine;

public class naifu : MonoBehaviour {

    public float speed;
    public bool axisx;
    public bool axisy;

    public int damage;

	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (axisx)
        {
            // With both flags set, both steps apply and the projectile moves diagonally.
            transform.position += transform.right * speed * Time.deltaTime;
        }
        if (axisy)
        {
            transform.position += transform.up * speed * Time.deltaTime;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ENEMY")
        {
            col.SendMessage("SibireDamage", damage, SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
