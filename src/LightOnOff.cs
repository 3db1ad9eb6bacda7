using UnityEngine;

public class LightOnOff : MonoBehaviour {
    public PlayerItems script;
    public GameObject kurayami;
    public GameObject akari;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the dark and lit objects follow lighton with no event needed
        // from PlayerItems.
        if (script.lighton)
        {
            akari.SetActive(true);
            kurayami.SetActive(false);
        }
        else
        {
            akari.SetActive(false);
            kurayami.SetActive(true);
        }
	}
}
