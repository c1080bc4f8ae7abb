/*
 * Collects the grid positions an explosion centred on one point would reach, so that effects can
 * be spawned there. GetPostion casts 2D rays left, right, up and down up to the given distance,
 * ignoring layer 8. In each direction it then walks outward cell by cell. It keeps each position
 * the Tagtile map reports as a base tile and stops at the first cell that is not. A hit that
 * carries IeTransmit, IeBoom or IeRedBoom, or is tagged Candestroy or Target, adds its own
 * position when the straight path to it is all base tiles. The four ray*Check helpers perform that
 * path test and depend on the tagtile instance that GetPostion creates.
 */
using System.Collections.Generic;
using UnityEngine;

public class AroundPostion
{
    Vector3 ThisPostion;             //物体自身位置
    int  distance;                   //一次射线检测距离
    Tagtile tagtile;                 //地图tag数组类
    /// <summary>
    /// Results gather in this field and are never cleared, so a second GetPostion call on the same
    /// instance returns the first call's entries again plus the new ones.
    /// </summary>
    List<Vector3> AroundVector3 = new List<Vector3>();  //返回的四个方向向量列表

    /// <summary>
    /// distarc is both the ray length and the number of cells walked in a direction whose ray hits
    /// nothing.
    /// </summary>
    public AroundPostion(Vector3 ThisPostion,int distarc)
    {
        this.ThisPostion = ThisPostion;
        this.distance = distarc;
    }

    /// <summary>
    /// Tests whether every whole-cell step leftward from the start, offsets 0 through T inclusive,
    /// is a base tile; T=2.7 checks offsets 0, 1 and 2, and the first failing cell returns false.
    /// tagtile is only assigned in GetPostion, so this must run after it.
    /// </summary>
    public bool rayleftdisticeCheck(float T)
    {
        for (int i = 0; i <= T; i++)
        {
            if (!tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z)))
            {
                return false;
            }
            else
            {
                tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z));
            }
        }
        return true;
    }

    /// <summary>
    /// Same path test as the leftward check, but stepping in +x.
    /// </summary>
    public bool rayrightdisticeCheck(float T)
    {

        for (int i = 0; i <= T; i++)
        {
            if (!tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z)))
            {
                return false;
            }
            else
            {
                tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z));
            }
        }
        return true;
    }

    /// <summary>
    /// Same path test, stepping in +y.
    /// </summary>
    public bool rayUpdisticeCheck(float T)
    {
        for (int i = 0; i <= T; i++)
        {
            if (!tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z)))
            {
                return false;
            }
            else
            {
                tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z));
            }
        }
        return true;
    }

    /// <summary>
    /// Same path test, stepping in -y.
    /// </summary>
    public bool rayDowndisticeCheck(float T)
    {
        for (int i = 0; i <= T; i++)
        {
            if (!tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z)))
            {
                return false;
            }
            else
            {
                tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z));
            }
        }
        return true;
    }

    /// <summary>
    /// 得到四个方向进行射线检测，并在此范围内生成
    /// </summary>
    /// <returns></returns>
    public List<Vector3> GetPostion()
    {
        //获取Tilemap信息
        tagtile = new Tagtile();
        // Bit 8 is set and then inverted, so the rays see every layer except layer 8.
        LayerMask layerMask = (1 << 8);
        layerMask = ~layerMask;
  
        //左
        RaycastHit2D[] leftarrays = Physics2D.RaycastAll(ThisPostion, Vector2.left, distance,layerMask);
        //右
        RaycastHit2D[] rightarrays = Physics2D.RaycastAll(ThisPostion, Vector2.right, distance,layerMask);
        //上
        RaycastHit2D[] Uparrays = Physics2D.RaycastAll(ThisPostion, Vector2.up, distance,layerMask);
        //下
        RaycastHit2D[] Downarrays = Physics2D.RaycastAll(ThisPostion, Vector2.down, distance,layerMask);
        // Hits of one ray are scanned in order. A qualifying relay is added and the scan goes on.
        // A qualifying bomb, Candestroy or Target hit is added and ends the scan, so objects
        // behind it are not added.
        if (leftarrays.Length != 0)
        {
            for (int i = 0; i < leftarrays.Length; i++)
            {
                // An IeTransmit hit is added only when the cells up to its hit distance are base
                // tiles and the object's own position is a base tile.
                if (leftarrays[i].collider.gameObject.GetComponent<IeTransmit>()!=null)
                {
                    if (rayleftdisticeCheck(leftarrays[i].distance) && tagtile.inBasetile(leftarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(leftarrays[i].collider.gameObject.transform.position);
                    }
                }

                // A hit can match both this test and the IeTransmit test, in which case its
                // position is added twice.
                if (leftarrays[i].collider.gameObject.GetComponent<IeBoom>() != null || leftarrays[i].collider.gameObject.GetComponent<IeRedBoom>() != null ||
                    leftarrays[i].collider.gameObject.tag == "Candestroy" || leftarrays[i].collider.gameObject.tag == "Target")
                {
                    if (rayleftdisticeCheck(leftarrays[i].distance) && tagtile.inBasetile(leftarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(leftarrays[i].collider.gameObject.transform.position);
                        // The break leaves only the hit loop; the cell walk below still runs.
                        break;
                    }
                }

            }
            // RaycastAll orders hits by distance, so element 0 is the nearest. Its distance is
            // floored to a whole cell count; for example, a hit at 1.6 walks offsets 0 and 1.
            int hitDistance = Mathf.FloorToInt(leftarrays[0].distance);
            for (int i = 0; i <= hitDistance; i++)
            {
                
                // Offset 0 is the start position itself, so it is added once for each direction
                // that begins on a base tile, up to four times.
                if (tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z)))
                {
                    // The first non-base cell ends the walk, so cells past a gap are never added
                    // even when they are within range.
                    break;
                }
            }

        }
        // With no hit, the walk covers offsets 0 through distance inclusive; distance 2 gives up
        // to three cells.
        if (leftarrays.Length == 0)
        {
            for (int i = 0; i <=distance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x - i, ThisPostion.y, ThisPostion.z)))
                {
                    break;
                }
            }
        }

        // Right-hand pass, with the same rules as the left but stepping in +x.
        if (rightarrays.Length != 0)
        {
            for (int i = 0; i < rightarrays.Length; i++)
            {
                if (rightarrays[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    if (rayrightdisticeCheck(rightarrays[i].distance) && tagtile.inBasetile(rightarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(rightarrays[i].collider.gameObject.transform.position);

                    }
                }

                if (rightarrays[i].collider.gameObject.GetComponent<IeBoom>() != null || rightarrays[i].collider.gameObject.GetComponent<IeRedBoom>() != null ||
                    rightarrays[i].collider.gameObject.tag == "Candestroy" || rightarrays[i].collider.gameObject.tag == "Target")
                {
                    if (rayrightdisticeCheck(rightarrays[i].distance) && tagtile.inBasetile(rightarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(rightarrays[i].collider.gameObject.transform.position);
                        break;
                    }
                }

            }
            // The nearest right-hand hit, floored, sets the walk length, as on the left.
            int hitDistance = Mathf.FloorToInt(rightarrays[0].distance);
            for (int i = 0; i <= hitDistance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z)))
                {
                    break;
                }
            }

        }
        if (rightarrays.Length == 0)
        {
            for (int i = 0; i <= distance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x + i, ThisPostion.y, ThisPostion.z)))
                {
                    break;
                }
            }
        }

        // Upward pass, stepping in +y.
        if (Uparrays.Length != 0)
        {
            for (int i = 0; i < Uparrays.Length; i++)
            {
                if (Uparrays[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    if (rayUpdisticeCheck(Uparrays[i].distance) && tagtile.inBasetile(Uparrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(Uparrays[i].collider.gameObject.transform.position);

                    }
                }

                if (Uparrays[i].collider.gameObject.GetComponent<IeBoom>() != null || Uparrays[i].collider.gameObject.GetComponent<IeRedBoom>() != null ||
                    Uparrays[i].collider.gameObject.tag == "Candestroy" || Uparrays[i].collider.gameObject.tag == "Target")
                {
                    if (rayUpdisticeCheck(Uparrays[i].distance) && tagtile.inBasetile(Uparrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(Uparrays[i].collider.gameObject.transform.position);
                        break;
                    }
                }

            }
            int hitDistance = Mathf.FloorToInt(Uparrays[0].distance);
            for (int i = 0; i <= hitDistance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x , ThisPostion.y + i, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x , ThisPostion.y + i, ThisPostion.z)))
                {
                    break;
                }
            }

        }
        if (Uparrays.Length == 0)
        {
            for (int i = 0; i <= distance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y + i, ThisPostion.z)))
                {
                    break;
                }
            }
        }

        // Downward pass, stepping in -y.
        if (Downarrays.Length != 0)
        {
            for (int i = 0; i < Downarrays.Length; i++)
            {
                if (Downarrays[i].collider.gameObject.GetComponent<IeTransmit>() != null)
                {
                    if (rayDowndisticeCheck(Downarrays[i].distance) && tagtile.inBasetile(Downarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(Downarrays[i].collider.gameObject.transform.position);

                    }
                }

                if (Downarrays[i].collider.gameObject.GetComponent<IeBoom>() != null || Downarrays[i].collider.gameObject.GetComponent<IeRedBoom>() != null ||
                    Downarrays[i].collider.gameObject.tag == "Candestroy" || Downarrays[i].collider.gameObject.tag == "Target")
                {
                    if (rayDowndisticeCheck(Downarrays[i].distance) && tagtile.inBasetile(Downarrays[i].collider.gameObject.transform.position))
                    {
                        AroundVector3.Add(Downarrays[i].collider.gameObject.transform.position);
                        break;
                    }
                }

            }
            int hitDistance = Mathf.FloorToInt(Downarrays[0].distance);
            for (int i = 0; i <= hitDistance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x , ThisPostion.y - i, ThisPostion.z)))
                {
                    break;
                }
            }

        }
        if (Downarrays.Length == 0)
        {
            for (int i = 0; i <= distance; i++)
            {
                
                if (tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z)))
                {
                    AroundVector3.Add(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z));
                }
                else if (!tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y - i, ThisPostion.z)))
                {
                    break;
                }
            }
        }

        // The returned list is the field itself and may hold repeated positions, so a caller that
        // spawns at every entry spawns more than once on those cells.
        return AroundVector3;
    }
}
