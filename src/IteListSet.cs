/*
 * Filters raycast results into a list owned by the caller, so the bomb that built this reads
 * whatever GetListObject adds.
 */
using System.Collections.Generic;
using UnityEngine;

public class IteListSet
{
   List<GameObject> AroundGameobject;
    public IteListSet( List<GameObject> gameObjects) {
        this.AroundGameobject = gameObjects;
    }
   public  void GetListObject(List<GameObject> gameObjects)
    {

        foreach (GameObject item in gameObjects)
        {
            SetAroundGameobject(item);
        }
    }



    /// <summary>
    /// Adds the object once per matching check: unexploded IeBoom, unexploded IeRedBoom, any
    /// IeTransmit, any IeFlyBoom, or a Target or Candestroy tag. An object passing two checks
    /// appears twice, and one passing none is dropped.
    /// </summary>
    public void SetAroundGameobject(GameObject gameObject) {
        if (gameObject.GetComponent<IeBoom>() != null && !gameObject.GetComponent<IeBoom>().isboom)
        {
            AroundGameobject.Add(gameObject);
        }
        if (gameObject.GetComponent<IeRedBoom>() != null && !gameObject.GetComponent<IeRedBoom>().isboom)
        {
            AroundGameobject.Add(gameObject);
        }
        if (gameObject.GetComponent<IeTransmit>() != null)
        {
            AroundGameobject.Add(gameObject);
        }
        if (gameObject.GetComponent<IeFlyBoom>() != null)
        {
            AroundGameobject.Add(gameObject);
        }
        if (gameObject.tag == "Target" || gameObject.tag == "Candestroy")
        {
            AroundGameobject.Add(gameObject);
        }
    }
}
