using UnityEngine;

public class DamageChangeObj : MonoBehaviour {
    public Animator ani;
    public AudioSource audi;
    public AudioSource audi2;
    public AudioClip SE;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Reacts to the first hit only. The component removes itself, so later Damage messages do
    /// nothing.
    /// </summary>
    void Damage()
    {
        audi.PlayOneShot(SE,5.0f);
        ani.SetTrigger("Damage");
        audi2.enabled = true;
        audi2.Play();
        Destroy(this);
    }
}
