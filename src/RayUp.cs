using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;


//上下左右 射线检测
public class RayUp : IeGetAroundObject
{
   GameObject RaygameObject;
    float distance;
    Tagtile tagtile;
    Vector3 ThisPostion;
    /// <summary>
    /// The floor test below uses the position taken here, while the cast uses the position at call
    /// time.
    /// </summary>
    public RayUp(GameObject RaygameObject,float distance) {
        this.RaygameObject = RaygameObject;
        this.distance = distance;
        ThisPostion=RaygameObject.transform.position;

    }

    public List<GameObject> GetAroundObject() {
        List<GameObject> objects = new List<GameObject>();
        Vector3 thisPostion = RaygameObject.transform.position;
      
        LayerMask layerMask=1<<8;
        layerMask =~layerMask;
        tagtile=new Tagtile();
    
        // Raycast returns only the nearest hit.
        RaycastHit2D hitup = Physics2D.Raycast(thisPostion, Vector2.up,distance, layerMask);
        
        if (hitup.collider!=null) {

            tagtile.inBasetile(hitup.collider.gameObject.transform.position);
        }
     

        if (hitup.collider!=null) {
            int Tdistance = Mathf.FloorToInt(hitup.distance);
            // The hit is kept once, only if every cell from the origin out to floor(distance) cells
            // up is floor; the first cell without floor returns none.
            for (int k=0;k<=Tdistance;k++) {
                if (!tagtile.inBasetile(new Vector3(ThisPostion.x, ThisPostion.y+k, ThisPostion.z))) {
                    return objects;
                
                }
            }
            objects.Add(hitup.collider.gameObject);

        }
        return objects;
    }



}
