/*
 * After a 0.2 s wait, the first trigger through File sets the isFlip flag, toggles No and Yes
 * tiles in a plus shape of arm length dircent around this object through FlipTileAround, and
 * destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class FlipBoom : MonoBehaviour,IEFlipBoom
{
    bool FlipBoomisboom;
    /// <summary>
    /// Arm length in steps of one world unit; 0 touches only the centre.
    /// </summary>
    public int dircent;
    bool IEFlipBoom.isFlip
    {
        get { return FlipBoomisboom; }
        set
        {
            FlipBoomisboom = value;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void File()
    {
        StartCoroutine(Filp());
    }

    IEnumerator Filp()
    {
        yield return new WaitForSeconds(0.2f);
        if(FlipBoomisboom == false)
        {
            FlipBoomisboom = true;
            IEFlip iEFlip = new FlipTileAround(gameObject.transform.position, dircent, No, Yes);
            iEFlip.TileFlip();
            Destroy(gameObject);        
        }
    }

    public TileBase No;
    public TileBase Yes;
}
