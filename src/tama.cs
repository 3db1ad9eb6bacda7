/*
 * A projectile that moves along its local right and/or up axes. On trigger contact it sends Damage
 * to ENEMY-tagged colliders and destroys itself when KESU is true.
 */
using UnityEngine;

public class tama : MonoBehaviour {

    public float speed;
    public bool axisx;
    public bool axisy;
    public int damage;

    public bool KESU = true;

	// Use this for initialization
	void Start ()
    {
        // Start replaces any inspector damage with the saved WeaponPower, which is 0 when the key
        // is absent.
        damage = PlayerPrefs.GetInt("WeaponPower");  
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (axisx)
        {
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
            col.gameObject.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
            // With KESU false the projectile passes through and keeps flying after every hit.
            if (KESU)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (KESU)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
