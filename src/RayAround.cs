/*
 * Finds the objects a blast reaches along the four axis directions from a given object.
 * GetAroundObject casts a RaycastAll each way over distance, ignoring layer 8, and keeps hits
 * whose own cell and every cell along the path hold a Base tile, as judged by the per-direction
 * check methods and Tagtile. Transmitters are collected and the scan keeps going past them, while
 * the first qualifying bomb, red bomb, Target or Candestroy object ends that direction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;


//获取四周物体
public class RayAround : IeGetAroundObject
{
    GameObject RaygameObject;
    float distance;
    /// <summary>
    /// Built once in the constructor, so the Base tilemap is looked up when the RayAround is
    /// created and reused for every check.
    /// </summary>
    Tagtile tagtile ;
    public RayAround(GameObject RaygameObject,float distance) {
        this.RaygameObject = RaygameObject;
        this.distance = distance;
        tagtile = new Tagtile();
    }

    /// <summary>
    /// Returns true only when every whole-cell step k from 0 up to T, going left from the origin,
    /// lands on a Base tile. k is an int compared with the float T, so T 2.5 checks offsets 0, 1
    /// and 2, and T 0 checks just the origin cell.
    /// </summary>
    public bool rayleftdisticeCheck(float T) {
        Vector3 postion = RaygameObject.transform.position;
        for (int k = 0; k <= T; k++)
        {
            if (!tagtile.inBasetile(new Vector3(postion.x-k,postion.y , postion.z)))
            {
                return false;
            }
            tagtile.inBasetile(new Vector3(postion.x - k, postion.y, postion.z));
        }
        return true;
    }


    /// <summary>
    /// Same walk as rayleftdisticeCheck, stepping along +x.
    /// </summary>
    public bool rayrightdisticeCheck(float T)
    {
        Vector3 postion = RaygameObject.transform.position;
        for (int k = 0; k <= T; k++)
        {
            if (!tagtile.inBasetile(new Vector3(postion.x+k, postion.y , postion.z)))
            {
                return false;
            }
            tagtile.inBasetile(new Vector3(postion.x + k, postion.y, postion.z));
        }
        return true;
    }
    /// <summary>
    /// Same walk, stepping along +y.
    /// </summary>
    public bool rayUpdisticeCheck(float T)
    {
        Vector3 postion = RaygameObject.transform.position;
        for (int k = 0; k <= T; k++)
        {
            if (!tagtile.inBasetile(new Vector3(postion.x, postion.y+k, postion.z)))
            {
                return false;
            }
            tagtile.inBasetile(new Vector3(postion.x , postion.y+k, postion.z));
        }
        return true;
    }
    /// <summary>
    /// Same walk, stepping along -y.
    /// </summary>
    public bool rayDowndisticeCheck(float T)
    {
        Vector3 postion = RaygameObject.transform.position;
        for (int k = 0; k <= T; k++)
        {
            if (!tagtile.inBasetile(new Vector3(postion.x, postion.y-k, postion.z)))
            {
                return false;
            }
            tagtile.inBasetile(new Vector3(postion.x , postion.y-k, postion.z));
        }
        return true;
    }

    public List<GameObject> GetAroundObject()
    {
        // Hits are appended in direction order left, right, up, down; an object passing both the
        // transmitter test and the blocker test in one direction is added twice.
        List<GameObject> objects = new List<GameObject>();
        Vector3 thisPostion = RaygameObject.transform.position;

        // Bit 8 is set and then inverted, so the mask covers every layer except layer 8.
        LayerMask layerMask =1<<8;
        layerMask =~layerMask;
        // distance is the dircent value passed by the bomb, in world units.
        RaycastHit2D[] hitleft= Physics2D.RaycastAll(thisPostion, Vector2.left, distance, layerMask);
        RaycastHit2D[] hitright = Physics2D.RaycastAll(thisPostion, Vector2.right, distance, layerMask);
        RaycastHit2D[] hitup = Physics2D.RaycastAll(thisPostion, Vector2.up, distance, layerMask);
        RaycastHit2D[] hitdown = Physics2D.RaycastAll(thisPostion, Vector2.down, distance, layerMask);
        if (hitleft.Length!=0) {

            for (int i = 0; i < hitleft.Length; i++) {
                // Transmitters are kept without a break, so the loop goes on to objects farther
                // along the same ray.
                if (hitleft[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    // hit.distance is the world distance from the origin, which the check walks
                    // cell by cell; the hit's own position must also sit on a Base tile.
                    if ( rayleftdisticeCheck(hitleft[i].distance)&& tagtile.inBasetile(hitleft[i].collider.gameObject.transform.position)) {

                        objects.Add(hitleft[i].collider.gameObject);
                    }
                }
                // Bombs, red bombs and Target or Candestroy objects block: the first one passing
                // the tile checks ends this direction, while one that fails them is skipped and
                // the search goes on.
                if (hitleft[i].collider.gameObject.GetComponent<IeBoom>() != null
                    || hitleft[i].collider.gameObject.GetComponent<IeRedBoom>() != null || hitleft[i].collider.gameObject.tag == "Candestroy" || hitleft[i].collider.gameObject.tag == "Target")
                {
                    if (rayleftdisticeCheck(hitleft[i].distance) && tagtile.inBasetile(hitleft[i].collider.gameObject.transform.position))
                    {
                        objects.Add(hitleft[i].collider.gameObject);
                        break;
                    }

                }
            

            }
        }
        if (hitright.Length != 0)
        {

            for (int i = 0; i < hitright.Length; i++)
            {
                if (hitright[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    // Right, up and down repeat the left pass, each with its own walk check.
                    if (rayrightdisticeCheck(hitright[i].distance) && tagtile.inBasetile(hitright[i].collider.gameObject.transform.position))
                    {

                        objects.Add(hitright[i].collider.gameObject);
                    }
                }
                if (hitright[i].collider.gameObject.GetComponent<IeBoom>() != null
                    || hitright[i].collider.gameObject.GetComponent<IeRedBoom>() != null|| hitright[i].collider.gameObject.tag == "Candestroy" || hitright[i].collider.gameObject.tag == "Target")
                {
                    if (rayrightdisticeCheck(hitright[i].distance) && tagtile.inBasetile(hitright[i].collider.gameObject.transform.position))
                    {
                        objects.Add(hitright[i].collider.gameObject);
                        break;
                    }

                }
              

            }
        }
        if (hitup.Length != 0)
        {
            for (int i = 0; i < hitup.Length; i++)
            {
                if (hitup[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    if (rayUpdisticeCheck(hitup[i].distance) && tagtile.inBasetile(hitup[i].collider.gameObject.transform.position))
                    {

                        objects.Add(hitup[i].collider.gameObject);
                    }
                }

                if (hitup[i].collider.gameObject.GetComponent<IeBoom>() != null
                    || hitup[i].collider.gameObject.GetComponent<IeRedBoom>() != null || hitup[i].collider.gameObject.tag == "Candestroy" || hitup[i].collider.gameObject.tag == "Target")
                {
                    if (rayUpdisticeCheck(hitup[i].distance) && tagtile.inBasetile(hitup[i].collider.gameObject.transform.position))
                    {
                        objects.Add(hitup[i].collider.gameObject);
                        break;
                    }

                }
             
            }
        }


        if (hitdown.Length != 0)

        {

            for (int i = 0; i < hitdown.Length; i++)
            {
                if (hitdown[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    if (rayDowndisticeCheck(hitdown[i].distance) && tagtile.inBasetile(hitdown[i].collider.gameObject.transform.position))
                    {

                        objects.Add(hitdown[i].collider.gameObject);
                    }
                }
                if (hitdown[i].collider.gameObject.GetComponent<IeBoom>() != null 
                    || hitdown[i].collider.gameObject.GetComponent<IeRedBoom>() != null || hitdown[i].collider.gameObject.tag == "Candestroy" || hitdown[i].collider.gameObject.tag == "Target")
                {
                    if (rayDowndisticeCheck(hitdown[i].distance) && tagtile.inBasetile(hitdown[i].collider.gameObject.transform.position))
                    {
                        objects.Add(hitdown[i].collider.gameObject);
                        break;
                    }

                }

            }
        }
        // Empty when no direction yields a hit that passes the tile checks.
        return objects;
    }
}
