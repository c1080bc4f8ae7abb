/*
 * Returns the nearest hit straight down within distance, ignoring layer 8, and keeps it only when
 * that object's position lies on a Base tile. The list holds zero or one object, and unlike
 * RayAround the cells in between are not checked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;


//上下左右 射线检测
public class RayDown : IeGetAroundObject
{
    GameObject RaygameObject;
    float distance;
    Tagtile tagtile;
    public RayDown(GameObject RaygameObject, float distance)
    {
        this.RaygameObject = RaygameObject;
        this.distance = distance;

    }

    public List<GameObject> GetAroundObject()
    {
        List<GameObject> objects = new List<GameObject>();
        Vector3 thisPostion = RaygameObject.transform.position;

        LayerMask layerMask = 1 << 8;
        layerMask = ~layerMask;
        tagtile = new Tagtile();
        RaycastHit2D hitdown = Physics2D.Raycast(thisPostion, Vector2.down, distance, layerMask);
        if (hitdown.collider != null && tagtile.inBasetile(hitdown.collider.gameObject.transform.position))
        {

            objects.Add(hitdown.collider.gameObject);
        }
        return objects;
    }
}
