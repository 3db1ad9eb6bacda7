using UnityEngine;

public class water : MonoBehaviour
{
    public GameObject water2;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The second layer flips every 0.3 seconds; zeroing the timer drops overshoot, so each
        // phase runs slightly longer.
        if(timer >= 0.3f)
        {
            if (water2.activeSelf)
            {
                water2.SetActive(false);
            }
            else
            {
                water2.SetActive(true);
            }
            timer = 0;
        }
    }
}
