/*
 * A one-shot fuse. The first transmit call spawns FireAnim and schedules both the fire and the
 * object itself for removal after two seconds. Its ignition at 1.5 s triggers the IeTransmit and
 * IeBoom objects within one cell.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引爆
/// </summary>
public class Delayedignition : MonoBehaviour, IeTransmit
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
    /// <summary>
    /// Guards SetFire so that only the first transmit call spawns the fire effect and the delayed
    /// destruction; later calls skip both.
    /// </summary>
    private bool Fire;

    //点到时候在此判断为点到
    public void transmit()
    {
        StartCoroutine(Gettransmit());

    }




    IEnumerator Gettransmit()
    {
        countdown();
        StartCoroutine(SetFire());

        yield return new WaitForSeconds(1.5f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        if (Ontransmit == false)
        {
            IteListSet.GetListObject(new RayAround(this.gameObject,1).GetAroundObject());
            // This flag is never cleared in this class, so at most one ignition happens. A later
            // transmit call waits 1.5 s and then finds the flag set or the object already
            // destroyed.
            Ontransmit = true;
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
        if (Fire == false)
        {
            GameObject fire = Instantiate(FireAnim,transform.position,Quaternion.identity);

            Fire = true;
            yield return new WaitForSeconds(2);
            Destroy(fire);
            Destroy(this.gameObject);
        }
        

    }

    void countdown()
    {

    }


}
