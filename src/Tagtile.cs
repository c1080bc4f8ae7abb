/*
 * Locates the object tagged TileGrid, takes its Grid, and keeps the child Tilemap that SetTiletag
 * selects by tag, Base here and Flip in FlipTagtile. inBasetile reports whether a world position
 * falls on a filled cell of that tilemap.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class Tagtile
{
    public Grid TileGrid;
    public Tilemap BaseTile;
    

   public Tagtile() {
       TileTag();
    }
    void TileTag() {
        GameObject gameObject = GameObject.FindGameObjectWithTag("TileGrid");
        TileGrid = gameObject.GetComponent<Grid>();

        // Walks the grid object's direct children; the last one with the selected tag wins.
        foreach (Transform item in gameObject.GetComponentInChildren<Transform>())
        {
            SetTiletag(item.gameObject.GetComponent<Tilemap>());
        }
    }
    public virtual void SetTiletag(Tilemap tilemap) {
        switch (tilemap.tag)
        {

            case "Base":
                BaseTile = tilemap;
                break;
            default:
                break;
        }
    }

    public bool inBasetile(Vector3 vector3) {
        Vector3Int cell = TileGrid.WorldToCell(vector3) ;
        return BaseTile.HasTile(cell);
    }
}

public class FlipTagtile : Tagtile {
    /// <summary>
    /// Called from the base constructor, so the override already applies while a FlipTagtile is
    /// built.
    /// </summary>
    public override void SetTiletag(Tilemap tilemap)
    {
        switch (tilemap.tag)
        {

            case "Flip":
                BaseTile = tilemap;
                break;
            default:
                break;
        }
    }

    public Vector3Int GetTileVector3(Vector3 vector3) {
        return TileGrid.WorldToCell(vector3);
    }

}
