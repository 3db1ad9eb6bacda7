using UnityEngine;

public class TV : MonoBehaviour {
    bool on;
    public Animator ani;
    public AudioSource audi;
	// Use this for initialization
	void Start () {

	}

    // Update is called once per frame
    
	void Update () {
		
	}
    /// <summary>
    /// Toggles the trigger, on flag and sound together. The state is not saved.
    /// </summary>
    void ACTION()
    {
        if (on != true)
        {
            ani.SetTrigger("ON");
            on = true;
            audi.Play();
        }
        else if (on == true)
        {
            ani.SetTrigger("OFF");
            on = false;
            audi.Stop();
        }
    }
}
