/*
 * At start, sets the Scrollbar on this object to 1, the upper end of its range.
 */
using UnityEngine;
using UnityEngine.UI;
public class Scroll : MonoBehaviour
{
    public Scrollbar Scrollbar;
    void Start()
    {
        Scrollbar = GetComponent<Scrollbar>();
        Scrollbar.value = 1;
    }
    void Update()
    {
      
    }
}
