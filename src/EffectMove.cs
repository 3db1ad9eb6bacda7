using UnityEngine;

/// <summary>
/// Moves this object along effect's up direction, so turning effect steers it.
/// </summary>
public class EffectMove : MonoBehaviour {
	public float Speed;
	public GameObject effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position += effect.transform.up*Speed*Time.deltaTime;
		
	}
}
