/*
 * A relay that, half a second after transmit is called, triggers the IeTransmit and IeBoom objects
 * within one cell and stays in place. Each call also schedules a reset of the fired flag 2.5 s
 * later, so the relay can pass a signal on again after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引爆
/// </summary>
public class Continuoustransmission : MonoBehaviour, IeTransmit
{
    public GameObject FireAnim;
    bool Ontransmit;
    public bool istransmit { get => Ontransmit; set => Ontransmit = value; }
    List<GameObject> AroundGameobject = new List<GameObject>();
    IteListSet IteListSet;
    // Start is called before the first frame update
    void Start()
    {
        IteListSet = new IteListSet(AroundGameobject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void transmit()
    {
        StartCoroutine(Gettransmit());

    }




    IEnumerator Gettransmit()
    {
        countdown();
        StartCoroutine(SetFire());

        yield return new WaitForSeconds(0.5f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        if (Ontransmit == false)
        {
            IteListSet.GetListObject(new RayAround(this.gameObject,1).GetAroundObject());
            // This sets the flag through this object's IeTransmit component. It stays true until a
            // pending SetFire reset; for example, a call at 0 s fires at 0.5 s and re-arms at 2.5
            // s.
            GetComponent<IeTransmit>().istransmit = true;
            foreach (GameObject gams in AroundGameobject)
            {
                if (gams.GetComponent<IeTransmit>() != null)
                {
                    gams.GetComponent<IeTransmit>().transmit();
                }
                if (gams.GetComponent<IeBoom>() != null)
                {
                    gams.GetComponent<IeBoom>().Boom();
                }
            }
        }
    }

    IEnumerator SetFire()
    {
        yield return new WaitForSeconds(2.5f);
        Ontransmit = false;
    }

    void countdown()
    {

    }


}
