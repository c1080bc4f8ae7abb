/*
 * Runs a bomb's delayed explosion and its range preview. IeBoom.Boom starts GetBoom, which swaps
 * the sprite, waits 0.4 seconds, and spawns blast effects and tile flips on the AroundPostion
 * cells. It then has IteListSet fill AroundGameobject from RayAround, triggers or destroys those
 * neighbours, plays a sound and destroys itself. Start must run before Boom, since it creates
 * IteListSet and flipManger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class Boom : MonoBehaviour, IeBoom, IEBoomRangeAnim {
    /// <summary>
    /// Shared with IteListSet, which appends to this same list.
    /// </summary>
    List<GameObject> AroundGameobject = new List<GameObject>();
    List<GameObject> RangeAnimlist = new List<GameObject>();
    private FlipBoomManger flipManger;

    public Grid TileGrid;
    public Tilemap WallTile, BaseTile, TargetTile, ItemTile,BaseItem;
    public Sprite BoomDown;
    public GameObject BoomAnim;
    public GameObject BoomRange;
    public int dircent;
    public GameObject Soundobject;
    public bool selfisboom;
    IteListSet IteListSet;
    private AroundPostion aroundPostion;
    public bool isboom {
        get { return selfisboom; }
        set { selfisboom = value; }
    }
  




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
    void IeBoom.Boom() {
        StartCoroutine(GetBoom());
    }
    private void spriteChange() {
        GetComponent<SpriteRenderer>().sprite = BoomDown;
    }

    IEnumerator GetBoom() {
        spriteChange();
      
        yield return new WaitForSeconds(0.4f);
        gameObject.layer=LayerMask.NameToLayer("MouseBoom");

        // Keeps a second Boom call made during the wait from exploding again.
        if (!selfisboom) {
            Postion();
            IteListSet.GetListObject(new RayAround(gameObject, dircent).GetAroundObject());
     
            selfisboom = true;
            // Only IeBoom, IeTransmit and IeFlyBoom components are called here, so an object with
            // only IeRedBoom, such as RedBoom, is collected by IteListSet but not set off by this
            // loop. Target and Candestroy objects are destroyed after any calls on them.
            foreach (GameObject item in AroundGameobject)
            {
                if (item.GetComponent<IeBoom>() != null)
                {
                    item.GetComponent<IeBoom>().Boom();
                }
                if (item.GetComponent<IeTransmit>() != null)
                {
                    item.GetComponent<IeTransmit>().transmit();
                }
                if (item.GetComponent<IeFlyBoom>() != null)
                {
                    item.GetComponent<IeFlyBoom>().Boom();
                }
                if (item.tag == "Target" || item.tag == "Candestroy")
                {
                    Destroy(item);
                }
            }

            Instantiate(Soundobject);

            Destroy(gameObject);
        }
    }
    void InstateBoom(Vector3 Postion) {
        Instantiate(BoomAnim,Postion,Quaternion.identity);
    }

    void InstateBoomRangeAnim(Vector3 Postion) {

        GameObject rangeAnim = Instantiate(BoomRange, Postion,Quaternion.identity,gameObject.transform);
        RangeAnimlist.Add(rangeAnim);
    }
    void Postion() {
      
        // Each cell gets a BoomAnim effect, then a flipManger.SuchTile call.
        foreach (Vector3 postion in new AroundPostion(gameObject.transform.position, dircent).GetPostion()) {
            InstateBoom(postion);
            flipManger.SuchTile(postion);
        }
    }
    public void BoomRangeAnim()
    {
        StartCoroutine(AnimBoonRane());
    }
    public void CleanRangeAnim() {
        if (RangeAnimlist.Count > 0) {
            foreach (GameObject item in RangeAnimlist)
            {
            
                Destroy(item);
            }
        }
    }
    /// <summary>
    /// After 0.1 seconds, destroys earlier markers and spawns one child marker per cell, so markers
    /// also go when the bomb is destroyed; the layer returns to Default in the same frame.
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

    


}
