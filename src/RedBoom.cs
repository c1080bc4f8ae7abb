/*
 * Explodes a red bomb the same way Boom does, differing in which neighbours it sets off and in
 * calling flipManger.SuchTile before spawning each blast effect. Boom starts GetBoom, which swaps
 * the sprite, waits 0.4 seconds, acts on the AroundPostion cells, collects neighbours with
 * RayAround into AroundGameobject through IteListSet, triggers or destroys them, plays AudioObject
 * and destroys itself. Start must run first to create IteListSet and flipManger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class RedBoom : MonoBehaviour,IeRedBoom,IEBoomRangeAnim{
    List<GameObject> AroundGameobject=new List<GameObject>();
    List<GameObject> RangeAnimlist = new List<GameObject>();
    public GameObject BoomAnim;
    public GameObject BoomRange;
    public int dircent;
    /// <summary>
    /// Private here, read and written only through isboom, which IteListSet checks before
    /// collecting this bomb.
    /// </summary>
    bool selfisboom;
    IteListSet IteListSet;
    public bool isboom
    {
        get { return selfisboom;}
        set {selfisboom = value;}
    }

    public Sprite BoomDown;
    private AroundPostion aroundPostion;
    private FlipBoomManger flipManger;

    // Start is called before the first frame update
    void Start()
    {
        selfisboom = false;
        IteListSet = new IteListSet(AroundGameobject);
        flipManger = new FlipBoomManger();
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    
    public void Boom() {
        StartCoroutine(GetBoom());
    }
    private void spriteChange() {
        GetComponent<SpriteRenderer>().sprite = BoomDown;
    }

    IEnumerator GetBoom() {
        spriteChange();
      
        yield return new WaitForSeconds(0.4f);
        gameObject.layer = LayerMask.NameToLayer("MouseBoom");

        // Guards against a second Boom call during the wait exploding this bomb again.
        if (!selfisboom) {
           
            Postion();
            IteListSet.GetListObject(new RayAround(gameObject,dircent).GetAroundObject());
            selfisboom = true;
              // Calls IeTransmit, IeRedBoom and IeFlyBoom components but not IeBoom, so a plain
              // Boom that IteListSet collected is not set off by this loop. Target and Candestroy
              // objects are destroyed after any calls on them.
              foreach (GameObject item in AroundGameobject) {
                if (item.GetComponent<IeTransmit>() != null)
                {
                    item.GetComponent<IeTransmit>().transmit();
                }
                if (item.GetComponent<IeRedBoom>() != null)
                {
                    item.GetComponent<IeRedBoom>().Boom();
                }
                if (item.GetComponent<IeFlyBoom>() != null)
                {
                    item.GetComponent<IeFlyBoom>().Boom();
                }
                if (item.tag == "Target"|| item.tag == "Candestroy") {
                    Destroy(item);
                }
              }
            Instantiate(AudioObject);
            Destroy(gameObject);
            }
    }
    void InstateBoom(Vector3 Postion) {
        Instantiate(BoomAnim,Postion,Quaternion.identity);
    }
    void Postion() {

        foreach (Vector3 postion in new AroundPostion(gameObject.transform.position, dircent).GetPostion()) {

            flipManger.SuchTile(postion);
   
            InstateBoom(postion);
        }
    }

    public void BoomRangeAnim()
    {
  StartCoroutine(AnimBoonRane());
    }
    /// <summary>
    /// Replaces earlier range markers after 0.1 seconds with one child marker per cell, then
    /// restores the Default layer in the same frame.
    /// </summary>
    IEnumerator AnimBoonRane() {
        yield return new WaitForSeconds(0.1f);
        CleanRangeAnim();
        gameObject.layer=LayerMask.NameToLayer("MouseBoom");
        foreach (Vector3 postion in new AroundPostion(gameObject.transform.position, dircent).GetPostion())
        {

            InstateBoomRangeAnim(postion);
        }
        gameObject.layer = LayerMask.NameToLayer("Default");
    }

    void InstateBoomRangeAnim(Vector3 Postion)
    {

        GameObject rangeAnim = Instantiate(BoomRange, Postion,Quaternion.identity,gameObject.transform);
        RangeAnimlist.Add(rangeAnim);
    }
  
    public void CleanRangeAnim() {
        if (RangeAnimlist.Count > 0) {
            foreach (GameObject item in RangeAnimlist)
            {
            
                Destroy(item);
            }
        }
    }
    public GameObject AudioObject;
}
