/*
 * When triggered through File, this waits 0.2 s. Then, only if the isFlip flag is still false, it
 * sets the flag, paints the tilemap cell at this object's position with the Red or Green tile that
 * matches the object's tag, and destroys the object. The flag can also be written through
 * IEFlipBoom, and it is what stops later triggers from painting again. The nested FilpTileColor
 * does the painting on tagtile's BaseTile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Tilemaps;
using UnityEngine;

public class FilpColor : MonoBehaviour,IEFlipBoom
{
    bool FlipColor;
    bool IEFlipBoom.isFlip
    {
        get { return FlipColor; }
        set
        {
            FlipColor = value;
        }
    }
    public class FilpTileColor : IEFlip
    {
        FlipTagtile tagtile;
        Vector3 Vector3;

        GameObject thisGameobject;

        TileBase Red;
        TileBase Green;

        public FilpTileColor(GameObject T, TileBase Red, TileBase Green)
        {
            thisGameobject = T;
            // The position is read once here, so moving the object after construction does not
            // change which cell gets painted.
            Vector3 = thisGameobject.transform.position;

            this.Red = Red;
            this.Green = Green;

            tagtile = new FlipTagtile();
        }


        public void TileFlip()
        {
            if (tagtile.BaseTile != null)
            {
                Vector3Int T = tagtile.GetTileVector3(Vector3);
                SetTile(T);
            }
        }

        public void SetTile(Vector3Int vector3Int)
        {
            // Only an empty, Red or Green cell is overwritten; a cell holding any other tile is
            // left as it is.
            if (tagtile.BaseTile.GetTile(vector3Int) == null)
            {
                tagtile.BaseTile.SetTile(vector3Int, GetTile());
                return;
            }
            if (tagtile.BaseTile.GetTile(vector3Int) == Red)
            {
                tagtile.BaseTile.SetTile(vector3Int, GetTile());
                return;
            }
            if (tagtile.BaseTile.GetTile(vector3Int) == Green)
            {
                tagtile.BaseTile.SetTile(vector3Int, GetTile());
                return;
            }
        }

        public TileBase GetTile()
        {
            if (thisGameobject.tag == "Red")
            {
                return Red;
            }
            if (thisGameobject.tag == "Green")
            {
                return Green;
            }

            // Any tag other than "Red" or "Green" ends here, so the object must carry one of those
            // two tags.
            throw new System.Exception("No tile");
        }


    }

    public void File()
    {
        StartCoroutine(StartFile());
    }

    IEnumerator StartFile()
    {
        yield return new WaitForSeconds(0.2f);
        if (FlipColor == false)
        {
            FlipColor = true;
            IEFlip FlipTileColor = new FilpTileColor(gameObject, Red, Green);
            FlipTileColor.TileFlip();
            Destroy(gameObject);
        }
    }

    public TileBase Red;
    public TileBase Green;
}
