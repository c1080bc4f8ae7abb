/*
 * Creates LevelTotal buttons from SampleButton under Parent, numbered 1 to LevelTotal through an
 * added Grade component, wires each click to that button's Grade.SetLevel, and sets the scrollbar
 * value to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelChoice : MonoBehaviour
{
    public int LevelTotal;

    public GameObject SampleButton;
    public GameObject Parent;
    public GameObject Scrollbar;

    // Start is called before the first frame update
    void Start()
    {
        InstaneButton();
    }


    void InstaneButton ()
    {
        for (int i = 1; i <= LevelTotal; i++)
        {
            GameObject T = Instantiate(SampleButton,Parent.transform);

            T.AddComponent<Grade>();
            T.GetComponent<Grade>().Level = i;

            // T is declared inside the loop, so each delegate keeps its own button.
            T.GetComponent<Button>().onClick.AddListener(delegate () { T.GetComponent<Grade>().SetLevel(); });

        }
        Scrollbar.GetComponent<Scrollbar>().value = 1;
    }
}
