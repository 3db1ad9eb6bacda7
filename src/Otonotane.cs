/*
 * Keeps its object alive across scene loads and destroys it once five seconds of frame time have
 * passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Otonotane : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    float timer;
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer >= 5)
        {
            Destroy(gameObject);
        }
    }
}
