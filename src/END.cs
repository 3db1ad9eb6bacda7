using UnityEngine;

/// <summary>
/// Ending screen: fades image and text in, then returns to the title after ten seconds.
/// </summary>
public class END : MonoBehaviour {
	
	public UnityEngine.UI.Image fa;

	public UnityEngine.UI.Text te;
	
	Color co1; 

	Color co2; 

	// Use this for initialization
	void Start () {
	
		
		co1 = fa.color;

		co2 = te.color;

		Invoke ("a", 10);

	}
	
	// Update is called once per frame
	void Update () {

		fa.color = co1;

		te.color = co2;
		
		// Alpha climbs one unit per second, so it goes from 0 to full in about a second.
		co1.a += 1f * Time.deltaTime;

		co2.a += 1f * Time.deltaTime;
	
	}

	void a(){


		Application.LoadLevel ("title2");

		

	}
}
