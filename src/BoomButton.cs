/*
 * A pressable bomb. When triggered, it shows its pressed sprite and starts its Animator. Half a
 * second later it ignites objects within one cell, triggering relays and bombs and destroying
 * Target objects, and it removes itself 0.3 seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoomButton : MonoBehaviour,IEBoomButton
{
    public GameObject FireAnim;
    public Sprite ButtonDown;
    bool Ontransmit;
    List<GameObject> AroundGameobject = new List<GameObject>();
    IteListSet IteListSet;
    // Start is called before the first frame update
    void Start()
    {
        IteListSet = new IteListSet(AroundGameobject);

    }

    void IEBoomButton.BoomButton()
    {
        StartCoroutine(BoomButtonDown());
    }

    IEnumerator BoomButtonDown()
    {
        countdown();
        // SetFire clears the fired flag 0.01 s after each press, well before the 0.5 s wait ends,
        // so the check below sees false unless another run set it in between.
        StartCoroutine(SetFire());
        yield return new WaitForSeconds(0.5f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        if (Ontransmit == false)
        {
            IteListSet.GetListObject(new RayAround(this.gameObject, 1).GetAroundObject());
            Ontransmit = true;
            
           foreach(GameObject obj in AroundGameobject)
            {
                if(obj.GetComponent<IeTransmit>() != null)
                {
                    obj.GetComponent<IeTransmit>().transmit();
                }

                if (obj.GetComponent<IeBoom>() != null)
                {
                    obj.GetComponent<IeBoom>().Boom();
                }
                if (obj.GetComponent<IeRedBoom>() != null)
                {
                    obj.GetComponent<IeRedBoom>().Boom();
                }

                if (obj.GetComponent<IeFlyBoom>() != null)
                {
                    obj.GetComponent<IeFlyBoom>().Boom();
                }

                if (obj.tag == "Target")
                {
                    Destroy(obj);
                }
            }
            yield return new WaitForSeconds(0.3f);
            Destroy(this.gameObject);

        }
    }

    IEnumerator SetFire()
    {
        yield return new WaitForSeconds(0.01f);
        Ontransmit = false;
    }

    void countdown()
    {
        // countdown only swaps the sprite and enables the Animator; the timing comes from the
        // coroutine.
        GetComponent<SpriteRenderer>().sprite = ButtonDown;
        GetComponent<Animator>().enabled = true;
    }


}
