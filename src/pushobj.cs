/*
 * Moves this object 0.3 units per second along its own up or right axis while a direction is set.
 * CONVERin sets the direction and CONVERout clears it; any string other than up, down, left or
 * right matches no case and leaves it still.
 */
using UnityEngine;

public class pushobj : MonoBehaviour {
    string ROTEP;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (ROTEP != null)
        {
            switch (ROTEP)
            {
                case "up":
                    transform.position += transform.up * 0.3f * Time.deltaTime;

                    break;
                case "down":
                    transform.position -= transform.up * 0.3f * Time.deltaTime;

                    break;
                case "left":
                    transform.position -= transform.right * 0.3f * Time.deltaTime;

                    break;
                case "right":
                    transform.position += transform.right * 0.3f * Time.deltaTime;
                    break;
            }
            
        }
    }
    void CONVERin(string Protate)
    {
        ROTEP = Protate;
    }
    void CONVERout()
    {
        ROTEP = null;
    }
    
}
