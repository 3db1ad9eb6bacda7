using UnityEngine;

public class continu : MonoBehaviour {
    void Awake()
    {
        // Removes itself unless a scene was saved, so it stays only when there is progress to
        // continue.
        if (PlayerPrefs.HasKey("PlayerSceneName"))
        {

        }
        else { Destroy(gameObject); }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
