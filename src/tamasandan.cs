/*
 * A spread-shot projectile that moves in a fixed direction posi. On trigger contact it sends
 * Damage to ENEMY-tagged colliders and destroys itself when KESU is true.
 */
using UnityEngine;

public class tamasandan : MonoBehaviour {

    public float speed;
    public int damage;
    public Vector3 posi;

    public bool KESU = true;

	// Use this for initialization
	void Start ()
    {
        // Deals one less than WeaponPower: 3 gives 2, and 1 gives 0, which is raised to 1.
        damage = PlayerPrefs.GetInt("WeaponPower") - 1;
        if(damage == 0)
        {
            damage = 1;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // posi is in world space, so rotation does not turn it, and its length scales the speed.
        transform.position += posi * speed *Time.deltaTime;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ENEMY")
        {
            col.gameObject.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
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
