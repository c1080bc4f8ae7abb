/*
 * When Boom is called, the bomb shows its pressed sprite and waits 0.4 s. Unless it is already
 * exploding, it then flips the connected tile region and spawns a blast effect at each position
 * AroundPostion gives, triggers or destroys the objects found around it, and plays a sound.
 * Neighbours are set off through whichever of IeBoom, IeTransmit, IeFlyBoom and IeRedBoom they
 * carry, so chains run through their own coroutines. BoomRangeAnim separately places preview
 * markers at the same positions as children of this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoonBoom : MonoBehaviour,IeBoom,IeRedBoom,IEBoomRangeAnim
{
    bool thisisboom;
    public int dircent;

    FlipBoomManger flipManger;
    List<GameObject> AroundGameobject = new List<GameObject>();

    IteListSet IteListSet;

    AroundPostion aroundPostion;

    public GameObject Soundobject;

    public GameObject BoomAnim;

    public GameObject BoomRange;

    List<GameObject> RangeAnimlist = new List<GameObject>();

    public Sprite Down;
    public Sprite UnDown;
    public bool isboom
    {
        get { return thisisboom; }
        set
        {
            thisisboom = value;
        }
    }

    public void Boom()
    {
        StartCoroutine(GetBoom());
    }
    // Start is called before the first frame update
    void Start()
    {
        thisisboom = false;
        IteListSet = new IteListSet(AroundGameobject);
        // One manager serves every blast of this bomb, so cells it has flipped once are skipped by
        // its later blasts.
        flipManger = new FlipBoomManger();
    }

    // Update is called once per frame
    void Update()
    {
              
    }

    IEnumerator GetBoom()
    {
        DownspriteChange();
        yield return new WaitForSeconds(0.4f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        // isboom stays true from here until 0.5 s after the blast, past the scans of the neighbours
        // set off here, so they leave this bomb out. Triggers that finish waiting in that window are
        // dropped, and later ones blast again.
        if (thisisboom == false)
        {
            thisisboom = true;
            Postion();
            RayAround rayAround = new RayAround(gameObject, dircent);
            // AroundGameobject is the list handed to IteListSet in Start; the loop below reads
            // whatever this call leaves in it.
            IteListSet.GetListObject(rayAround.GetAroundObject());

            // An object can match several checks, and every matching call runs. Destroy takes
            // effect at the end of the frame, so the tag checks can follow the calls.
            foreach (GameObject T in AroundGameobject)
            {
                if(T.GetComponent<IeBoom>() != null)
                {
                    T.GetComponent<IeBoom>().Boom();
                }
                if(T.GetComponent<IeTransmit>() != null)
                {
                    T.GetComponent<IeTransmit>().transmit();
                }
                if (T.GetComponent<IeFlyBoom>()!= null)
                {
                    T.GetComponent<IeFlyBoom>().Boom();
                }
                if(T.GetComponent<IeRedBoom>() != null)
                {
                    T.GetComponent<IeRedBoom>().Boom();
                }
                if (T.tag == "Target")
                {
                    Destroy(T);
                }
                if (T.tag == "Candestroy")
                {
                    Destroy(T);
                }
            }

            Instantiate(Soundobject);

            yield return new WaitForSeconds(0.1f);
            UpspriteChange();
            // Emptied so the next blast starts from a fresh neighbour list.
            AroundGameobject.Clear();
            gameObject.layer = LayerMask.NameToLayer("Default");
            yield return new WaitForSeconds(0.4f);
            thisisboom = false;
        }
    }

    void InstateBoom(Vector3 Postion)
    {
        Instantiate(BoomAnim, Postion, Quaternion.identity);
    }

    void Postion()
    {
        List<Vector3> vectors = new AroundPostion(gameObject.transform.position, dircent).GetPostion();
        foreach (Vector3 Postion in vectors)
        {
            // Each position flood-fills its own region; cells this manager has already flipped are
            // skipped.
            flipManger.SuchTile(Postion);
            InstateBoom(Postion);
        }
    }


    void DownspriteChange()
    {
        GetComponent<SpriteRenderer>().sprite = Down;
    }

    void UpspriteChange()
    {
        GetComponent<SpriteRenderer>().sprite = UnDown;
    }

    public void BoomRangeAnim()
    {
        StartCoroutine(AnimBoonRane());
    }

    IEnumerator AnimBoonRane()
    {
        yield return new WaitForSeconds(0.1f);
        // Removes markers from an earlier preview before the new ones are placed.
        CleanRangeAnim();
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");
        List<Vector3> vectors = new AroundPostion(gameObject.transform.position, dircent).GetPostion();
        foreach (Vector3 Postion in vectors)
        {
            InstateBoomRangeAnim(Postion);
        }
        gameObject.layer = LayerMask.NameToLayer("Default");
    }

    void InstateBoomRangeAnim(Vector3 Postion)
    {
        // Markers are parented to the bomb, so they move and are destroyed with it.
        GameObject rangeAnim = Instantiate(BoomRange, Postion, Quaternion.identity,gameObject.transform);
        RangeAnimlist.Add(rangeAnim);
    }

    public void CleanRangeAnim()
    {
        if(RangeAnimlist.Count > 0)
        {
            foreach (GameObject T in RangeAnimlist)
            {
                Destroy(T);
            }
        }
    }
}
