/*
 * Tile-toggling puzzle: releasing the mouse button over a filled PlayerTile cell flips that cell
 * and its four orthogonal neighbours between Needtile and NoNeedtile. After every release, Target
 * checks whether all filled cells now show Needtile, and if so the scene after the current one in
 * build order is loaded.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using IE;

public class PlayerSwitch : MonoBehaviour
{
    public Grid TileGrid;
    public Tilemap PlayerTile,BaseTile;
    public TileBase Needtile,NoNeedtile;
    IETarget OnTarget;

    private void Start()
    {
        OnTarget = new Target(PlayerTile, Needtile);
    }
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            // A new Cross is built for each click, and the win check runs even when the click
            // missed every tile.
            Changetile(GetTileVector(), new Cross(PlayerTile, Needtile, NoNeedtile));
            if (OnTarget.IsAllOnTarget())
            {
                // 轉移至下個場景
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }


    private Vector3Int GetTileVector()
    {
        Vector3 vector3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        return TileGrid.WorldToCell(vector3);
    }

    private void Changetile(Vector3Int vector3Int,IeChange ieChange)
    {
        // Clicks on empty cells do nothing; empty neighbours are skipped inside Cross.
        if (PlayerTile.HasTile(vector3Int) == false) return;
        ieChange.Change(vector3Int);
    }

    

    public class Cross : IeChange
    {
        private Tilemap PlayerTile;
        private TileBase Needtile, NoNeedtile;

        public Cross(Tilemap PlayerTile,TileBase Needtile,TileBase NoNeedtile )
        {
            this.PlayerTile = PlayerTile;
            this.Needtile = Needtile;
            this.NoNeedtile = NoNeedtile;
        }
        public void Change(Vector3Int vector3Int)
        {
            // Covers x-1, x and x+1 on the clicked row, which includes the clicked cell itself.
            for (int x = vector3Int.x-1;x<=vector3Int.x+1; x++)
            {
                if (PlayerTile.HasTile(new Vector3Int(x,vector3Int.y,vector3Int.z)) == true)
                {
                   
                    TileBase tile = GetTileBase(new Vector3Int(x, vector3Int.y, vector3Int.z));
                    PlayerTile.SetTile(new Vector3Int(x, vector3Int.y, vector3Int.z), tile);
                }
            }
            // Steps by 2, so only y-1 and y+1 are visited and the centre is not flipped twice.
            for (int y = vector3Int.y-1; y <= vector3Int.y + 1; y += 2)
            {
                if (PlayerTile.HasTile(new Vector3Int(vector3Int.x, y, vector3Int.z)) == true)
                {

                    TileBase tile = GetTileBase(new Vector3Int(vector3Int.x, y, vector3Int.z));
                    PlayerTile.SetTile(new Vector3Int(vector3Int.x, y, vector3Int.z), tile);
                }
            }
        }



        /// <summary>
        /// Any tile other than Needtile, not just NoNeedtile, turns into Needtile.
        /// </summary>
        private TileBase GetTileBase(Vector3Int vector3Int)
        {
            if(PlayerTile.GetTile(vector3Int) == Needtile)
            {
                return NoNeedtile;
            }
            return Needtile;
        }

    }

}

public class Target : IETarget
{
    private Tilemap tilemap;
    private TileBase TargetTile;
    public Target(Tilemap tilemap, TileBase TargetTile)
    {
        this.tilemap = tilemap;
        this.TargetTile = TargetTile;
    }

    /// <summary>
    /// Empty cells are ignored, so a map with no tiles counts as solved.
    /// </summary>
    public bool IsAllOnTarget()
    {
        foreach (var item in tilemap.cellBounds.allPositionsWithin)
        {
            if(tilemap.HasTile(item) == true)
            {
                if (tilemap.GetTile(item) != TargetTile)
                {
                    return false;
                }

            }
        }
        return true;
    }
}
