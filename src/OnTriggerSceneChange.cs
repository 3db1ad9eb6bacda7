/*
 * Sends the player to SceneName when a Player-tagged collider enters this trigger. It spawns
 * otonotane, stores the scene name, facing string and x, y position in PlayerPrefs, and then loads
 * the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnTriggerSceneChange : MonoBehaviour {
    public string SceneName;
    public string Playerrotation;
    public float x;
    public float y;
    public GameObject otonotane;

	// Use this for initialization
	void Start () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            Instantiate(otonotane);
            PlayerPrefs.SetString("PlayerSceneName", SceneName);
            PlayerPrefs.SetString("PlayerRotation", Playerrotation);
            PlayerPrefs.SetFloat("PlayerPositionX", x);
            PlayerPrefs.SetFloat("PlayerPositionY", y);
            SceneManager.LoadScene(SceneName);
        }
    }
}
