/*
 * A bomb that acts half a second after Boom is called. It spawns BoomAnim effects at the cells
 * AroundPostion returns for radius 2. It then triggers the relays and bombs found within two cells
 * and destroys the Target and Candestroy objects among them. Finally it destroys itself. The
 * isboom flag is checked after the wait, so repeated Boom calls run the blast once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boomchang : MonoBehaviour,IeBoom
{
    public GameObject BoomAnim;
    public bool selfisboom;
    private List<GameObject> AroundGameobject = new List<GameObject>();
    IteListSet IteListSet;
    AroundPostion aroundPostion;

    public bool isboom { get => selfisboom; set => selfisboom = value; }

    void Start()
    {
        selfisboom = false;
        IteListSet = new IteListSet(AroundGameobject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void IeBoom.Boom()
    {
        StartCoroutine(GetBoom());
    }


    IEnumerator GetBoom()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        if (selfisboom == false)
        {
            Postion();
            IteListSet.GetListObject(new RayAround(this.gameObject,2).GetAroundObject());

            // The flag is set before the loop, so a neighbouring bomb that calls Boom back on this
            // object finds it already exploded after its own wait.
            GetComponent<IeBoom>().isboom = true;
            foreach(GameObject gams in AroundGameobject)
            {
                if (gams.GetComponent<IeTransmit>() != null)
                {
                    gams.GetComponent<IeTransmit>().transmit();
                }
                if(gams.GetComponent<IeBoom>() !=null)
                {
                    gams.GetComponent<IeBoom>().Boom();
                }
                if (gams.tag == "Target" || gams.tag == "Candestroy" )
                {
                    Destroy(gams);
                }
            }
            Destroy(gameObject);

        }
    }


    void InstateBoom(Vector3 Postion)
    {
        Instantiate(BoomAnim, Postion, Quaternion.identity);

    }

    void Postion()
    {
        // AroundPostion can return repeated positions, so the same cell may get more than one
        // effect.
        List<Vector3> postions = new AroundPostion(this.gameObject.transform.position, 2).GetPostion();
        for (int a = 0; a < postions.Count; a++)
        {
            InstateBoom(postions[a]);
        }
    }


}
