using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns ItemNumber copies of ItemUI under Parent and wires each one's click to its own Grade.
/// </summary>
public class BagChoice : MonoBehaviour
{
    public GameObject ItemUI;
    public GameObject Parent;
    public GameObject Scrollbar;
    public int ItemNumber;
    // Start is called before the first frame update
    void Start()
    {
        InstaneButton();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void InstaneButton()
    {
        for (int i = 1; i <= ItemNumber; i++)
        {
            GameObject T = Instantiate(ItemUI, Parent.transform);

            // T is declared inside the loop, so each listener captures its own copy.
            T.GetComponent<Button>().onClick.AddListener(delegate () { T.GetComponent<Grade>().SetLevel(); });
        }
        Scrollbar.GetComponent<Scrollbar>().value = 1;
    }
}
