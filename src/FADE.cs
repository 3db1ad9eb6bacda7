using UnityEngine;

/// <summary>
/// Fades the panel out at 0.7 alpha per second, removed at alpha 0.1 or after five seconds.
/// </summary>
public class FADE : MonoBehaviour {

	public UnityEngine.UI.Image FADEpanel;


	float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		FADEpanel.color -= new Color (0,0,0,0.7f* Time.deltaTime);

		// The timer ends the fade even if alpha never falls far enough.
		if (FADEpanel.color.a <= 0.1f || timer >= 5.0f) {


		
			Destroy (gameObject);
				
		}
	
	}
}
