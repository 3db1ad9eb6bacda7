using UnityEngine;
using UnityEngine.UI;

public class titlefade : MonoBehaviour
{

    public Image fa;
    Color co;
    public GameObject otonotane;
    public GameObject canvas;
    public string name;
    // Start is called before the first frame update
    void Start()
    {
        co = fa.color;
        Instantiate(otonotane);
        Invoke("a", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        fa.color = co;
        // Alpha gains one per second, so from zero it is opaque when a() fires.
        co.a += 1f * Time.deltaTime;
    }

    void a()
    {
        canvas.SendMessage(name);
    }
}
