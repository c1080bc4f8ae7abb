/*
 * Makes an object act as a relay in a chain reaction. transmit() starts a delayed coroutine that
 * runs once: it collects neighbouring objects through a direction-specific finder, triggers every
 * IeTransmit, IeBoom, IeRedBoom and IeFlyBoom among them, then plays a fire effect and removes
 * itself. The istransmit flag is set before the neighbours are triggered, so any later coroutine
 * skips the trigger block. IteListSet is created in Start, so transmit must not run before Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class Transmit : MonoBehaviour, IeTransmit
{
    public enum Raydirect
    {
        Around,
        Up,
        Left,
        Right,
        Down
    }
    public GameObject FireAnim;
     public Raydirect raydirect;
    /// <summary>
    /// The same list is handed to IteListSet in Start and then read by the loop after
    /// GetListObject.
    /// </summary>
    List<GameObject> AroundGameobject = new List<GameObject>();
     bool Ontransmit;
    public bool istransmit
    {
        get
        {
            return Ontransmit;
        }
        set
        {
            Ontransmit = value;
        }
    }
    IteListSet IteListSet;
    void Start()
    {
        IteListSet = new IteListSet(AroundGameobject);
    }
    void Update()
    {
    }
    IEnumerator Gettransmit()
    {
       
        // Timeline: with transmit at t, neighbours fire at t+0.7 s and this object is gone at
        // t+1.2 s.
        yield return new WaitForSeconds(0.7f);
        // The layer changes even when the relay has already fired.
        this.gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        // When several transmit calls arrive, each starts its own coroutine; the first one to
        // finish sets the flag and the rest skip.
        if (!Ontransmit)
        {
            IeGetAroundObject aroundObject= GetAroundObject();
            IteListSet.GetListObject(aroundObject.GetAroundObject());
           gameObject.GetComponent<IeTransmit>().istransmit = true;
            // Each check is independent, so a neighbour implementing several interfaces receives
            // every matching call.
            foreach (GameObject i in AroundGameobject)
            {
                if (i.GetComponent<IeTransmit>() != null)
                {
                    i.GetComponent<IeTransmit>().transmit();
                }
                if (i.GetComponent<IeBoom>() != null)
                {
                    i.GetComponent<IeBoom>().Boom();
                }
                if (i.GetComponent<IeRedBoom>() != null)
                {
                    i.GetComponent<IeRedBoom>().Boom();
                }
                if (i.GetComponent<IeFlyBoom>() != null)
                {
                    i.GetComponent<IeFlyBoom>().Boom();
                }

            }
            StartCoroutine(SetFire());
        }
    }
    public void transmit()
    {
        StartCoroutine(Gettransmit());
    }

    IEnumerator SetFire()
    {
        // Spawns FireAnim here, removes it after 0.5 s, then destroys this object, which stops its
        // coroutines.
        GameObject T = Instantiate(FireAnim, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Destroy(T);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Builds a finder for the chosen direction with argument 1, and returns null for a value
    /// outside the five cases.
    /// </summary>
    public IeGetAroundObject GetAroundObject()
    {
        switch (raydirect)
        {
            case Raydirect.Around:
                return new RayAround(this.gameObject, 1);
            case Raydirect.Up:
                return new RayUp(this.gameObject, 1);
            case Raydirect.Left:
                return new RayLeft(this.gameObject, 1);
            case Raydirect.Right:
                return new RayRight(this.gameObject, 1);
            case Raydirect.Down:
                return new RayDown(this.gameObject, 1);
        }
        return null;
    }
}
