/*
 * Returns at most the first object a single rightward ray meets within distance, excluding layer
 * 8, and only when its position maps to a cell of the Base tilemap. The Tagtile is rebuilt on each
 * call, so the tile grid is looked up every time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;


//上下左右 射线检测
public class RayRight : IeGetAroundObject
{
    GameObject RaygameObject;
    float distance;
    Tagtile tagtile;
    public RayRight(GameObject RaygameObject, float distance)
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
        RaycastHit2D hitright = Physics2D.Raycast(thisPostion, Vector2.right, distance, layerMask);
        if (hitright.collider != null && tagtile.inBasetile(hitright.collider.gameObject.transform.position))
        {

            objects.Add(hitright.collider.gameObject);
        }
        return objects;
    }
}
