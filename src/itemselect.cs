/*
 * Click shows the name with its stored count, such as "name × 3" (0 when the key is missing), and
 * the description.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemselect : MonoBehaviour
{

    public Text ItemText;
    public Text SetumeiText;
    public string ItemName;
    public int Itemnum;
    public string Setumei;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Click()
    {
        ItemText.text = ItemName + " × " + PlayerPrefs.GetInt("ItemNum" + Itemnum);
        SetumeiText.text = Setumei;

    }
}
