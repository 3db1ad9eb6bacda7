using UnityEngine;

public class Damage : MonoBehaviour {
    public int damage;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Sends the damage amount to colliders tagged ENEMY. All others are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ENEMY")
        {
            col.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
}
