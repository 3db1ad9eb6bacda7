using UnityEngine;

public class tagChange : MonoBehaviour
{
    public GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        if (obj == null)
        {
            gameObject.tag = "action";
            Destroy(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Destroyed objects compare equal to null; removing this component stops checking after
        // the retag.
        if (obj == null)
        {
            gameObject.tag = "action";
            Destroy(this);
        }
    }
}
