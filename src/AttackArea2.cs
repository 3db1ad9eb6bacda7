/*
 * Relays a Player-tagged collider entering and leaving this trigger to ThisEnemy as Attack2On and
 * Attack2Off messages, passing the player object; colliders with other tags are ignored, and a
 * missing receiver is not an error.
 */
using UnityEngine;

public class AttackArea2 : MonoBehaviour {
    public GameObject ThisEnemy;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            ThisEnemy.SendMessage("Attack2On", col.gameObject, SendMessageOptions.DontRequireReceiver);
        }

    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            ThisEnemy.SendMessage("Attack2Off", col.gameObject, SendMessageOptions.DontRequireReceiver);
        }


    }
}
