/*
 * Flips every tile in the four-connected region of occupied cells around a world position between
 * Red and Green, playing an effect and a sound for each flipped cell. SuchTile drives a
 * breadth-first walk: Vectoraround flips one cell and queues its occupied, not yet flipped
 * neighbours in waitforsearch, and SuchTile keeps calling it on the queued cells. TileChange
 * records the flipped cells and is never cleared, so one instance flips a given cell at most once
 * across all its calls.
 */
using System.Collections.Generic;
using UnityEngine.Tilemaps;
using UnityEngine;

public class FlipBoomManger
{
    public Vector3Int Vector;
    public TileBase Red;
    public TileBase Green;

    Tilemap FlipTilemap;

    FlipTagtile flipTagtile;

    GameObject FlipGameobjetManger;

    public List<Vector3Int> TileChange = new List<Vector3Int>();

    public List<Vector3Int> waitforsearch = new List<Vector3Int>();

    public List<Vector3Int> waitforsearchRemove = new List<Vector3Int>();

    /// <summary>
    /// Red and Green come from FlipManger's static tiles, so FlipManger.Start must have set them
    /// before this constructor runs; otherwise both stay null.
    /// </summary>
    public FlipBoomManger()
    {
        flipTagtile = new FlipTagtile();
        FlipTilemap = flipTagtile.BaseTile;
        Red = FlipManger.Tile_Red;
        Green = FlipManger.Tile_Green;
    }



    public void SetCellVector(Vector3 _vector3)
    {
        // Stores the cell under a world position; SuchTile overwrites Vector with its own start
        // cell.
        Vector = FlipTilemap.WorldToCell(_vector3);
    }

    /// <summary>
    /// A neighbour can be queued more than once; running this again on it only re-queues its own
    /// unflipped neighbours, because the TileChange check blocks a second flip.
    /// </summary>
    void Vectoraround(Vector3Int Vector)
    {
        if (FlipTilemap.HasTile(Vector) == true && IsinTileChange(Vector) == false)
        {
            setTile(Vector);
            TileChange.Add(Vector);
            if (Isinwaitforsearch(Vector))
            {
                // Cells reached from the queue are noted here and removed from waitforsearch after
                // the walk in SuchTile.
                waitforsearchRemove.Add(Vector);
            }
        }

        if (FlipTilemap.HasTile(new Vector3Int(Vector.x + 1, Vector.y, Vector.z)) == true && IsinTileChange(new Vector3Int(Vector.x + 1, Vector.y, Vector.z)) == false)
        {
            waitforsearch.Add(new Vector3Int(Vector.x + 1, Vector.y, Vector.z));
        }

        if (FlipTilemap.HasTile(new Vector3Int(Vector.x - 1, Vector.y, Vector.z)) == true && IsinTileChange(new Vector3Int(Vector.x - 1, Vector.y, Vector.z)) == false)
        {
            waitforsearch.Add(new Vector3Int(Vector.x - 1, Vector.y, Vector.z));
        }

        if (FlipTilemap.HasTile(new Vector3Int(Vector.x, Vector.y + 1, Vector.z)) == true && IsinTileChange(new Vector3Int(Vector.x, Vector.y + 1, Vector.z)) == false)
        {
            waitforsearch.Add(new Vector3Int(Vector.x, Vector.y + 1, Vector.z));
        }

        if (FlipTilemap.HasTile(new Vector3Int(Vector.x, Vector.y - 1, Vector.z)) == true && IsinTileChange(new Vector3Int(Vector.x, Vector.y - 1, Vector.z)) == false)
        {
            waitforsearch.Add(new Vector3Int(Vector.x, Vector.y - 1, Vector.z));
        }
    }

    public void SuchTile(Vector3 _Vector)
    {
        if (flipTagtile.BaseTile != null)
        {
            Vector = FlipTilemap.WorldToCell(_Vector);
            if (FlipTilemap.HasTile(Vector) == true)
            {
                Vectoraround(Vector);
                // Count is read on every pass, so cells appended during the loop are also visited.
                // Example: with occupied cells (0,0), (1,0), (2,0) and a start at (0,0), (0,0)
                // flips and queues (1,0), then (1,0) flips and queues (2,0), then (2,0) flips, so
                // all three swap colour.
                for (int i = 0; i < waitforsearch.Count; i++)
                {

                    Vectoraround(waitforsearch[i]);
                }

                for (int i = 0; i < waitforsearchRemove.Count; i++)
                {

                    if (Isinwaitforsearch(waitforsearchRemove[i]))
                    {
                        waitforsearch.Remove(waitforsearchRemove[i]);
                    }
                }
                waitforsearchRemove.Clear();
            }
        }
    }


    /// <summary>
    /// Flips straight runs outward from Vector in each of the four directions, each run stopping at
    /// the first empty or already flipped cell; the cell at Vector itself is left alone.
    /// </summary>
    void searchfor(Vector3Int Vector)
    {
        Vector3Int VectorRight = new Vector3Int(Vector.x +1, Vector.y, Vector.z);

        while (FlipTilemap.HasTile(VectorRight) == true && IsinTileChange(VectorRight) == false)
        {
            setTile(VectorRight);
            TileChange.Add(VectorRight);
            VectorRight = new Vector3Int(VectorRight.x + 1, VectorRight.y, VectorRight.z);
        }

        Vector3Int VectorLeft = new Vector3Int(Vector.x - 1, Vector.y, Vector.z);
        while (FlipTilemap.HasTile(VectorLeft) == true && IsinTileChange(VectorLeft) == false)
        {
            setTile(VectorLeft);
            TileChange.Add(VectorLeft);
            VectorLeft = new Vector3Int(VectorLeft.x - 1, VectorLeft.y, VectorLeft.z);
        }

        Vector3Int VectorUp = new Vector3Int(Vector.x, Vector.y + 1, Vector.z);
        while (FlipTilemap.HasTile(VectorUp) == true && IsinTileChange(VectorUp) == false)
        {
            setTile(VectorUp);
            TileChange.Add(VectorUp);
            VectorUp = new Vector3Int(VectorUp.x, VectorUp.y + 1, VectorUp.z);
        }

        Vector3Int VectorDown = new Vector3Int(Vector.x, Vector.y - 1, Vector.z);
        while (FlipTilemap.HasTile(VectorDown) == true && IsinTileChange(VectorDown) == false)
        {
            setTile(VectorDown);
            TileChange.Add(VectorDown);
            VectorDown = new Vector3Int(VectorDown.x, VectorDown.y - 1, VectorDown.z);
        }

    }

    bool IsinTileChange(Vector3Int Vector3Int)
    {
        return TileChange.Contains(Vector3Int);
    }

    bool Isinwaitforsearch(Vector3Int Vector3Int)
    {
        return waitforsearch.Contains(Vector3Int);
    }

    void setTile(Vector3Int vector3Int)
    {
        if (FlipTilemap.GetTile(vector3Int) == Red)
        {
            FlipTilemap.SetTile(vector3Int, Green);

            FlipManger.AnimInstate animInstate = new FlipManger.AnimInstate();
            animInstate.RedAnim(FlipTilemap.GetCellCenterWorld(vector3Int));
            animInstate.Soundinstan();
            return;
        }

        if (FlipTilemap.GetTile(vector3Int) == Green)
        {
            FlipTilemap.SetTile(vector3Int, Red);

            FlipManger.AnimInstate animInstate = new FlipManger.AnimInstate();
            animInstate.GreenAnim(FlipTilemap.GetCellCenterWorld(vector3Int));
            animInstate.Soundinstan();
            return;
        }

        // A cell whose tile is neither Red nor Green throws an exception carrying that tile's
        // name.
        throw new System.Exception(FlipTilemap.GetTile(vector3Int).name);
    }

}
