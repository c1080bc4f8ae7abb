/*
 * Moves a set of player pieces together on a grid with W, A, S and D. Start spawns a piece on
 * every PlayerTile cell and hands the same Players list to a TargetTilemap. Each key press sets a
 * one-unit step that every unblocked piece takes; a piece whose step leaves the BaseTile area
 * wraps to the far edge of its row or column. After each move, if every piece sits on a Targetmap
 * cell, scene 1 is loaded.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using IE;

public class PlayerMoveTile : MonoBehaviour
{
    public Tilemap PlayerTile,BaseTile,Targetmap;
    public List<GameObject> Players = new List<GameObject>();
    public GameObject PlayPrefom;

    public Grid Grid;

    /// <summary>
    /// Step length in world units along the chosen axis.
    /// </summary>
    private float MoveDirect = 1;
    private Vector2 MoveVector;
    private bool Move;

    public LayerMask StopMove;
    private Vector2 TargetVector;
    /// <summary>
    /// SmoothDamp state, shared by all pieces and all moves.
    /// </summary>
    private Vector2 Velocity = Vector2.zero;

    IETarget TileMapTarget;

    private void Start()
    {

        new SceneBaseTile(Grid, PlayerTile, PlayPrefom, Players).GridonWake();
       
        TileMapTarget = new TargetTilemap(Targetmap,Grid,Players);

    }

    private void Awake()
    {
        

    }

    private void FixedUpdate()
    {

    }

    private void Update()
    {
        // Each pressed key overwrites MoveVector, so with W and D pressed in the same frame D
        // wins, and only one move happens.
        if (Input.GetKeyDown(KeyCode.W))
        {
            OnButtonUP();
            Move = true;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            OnButtonDown();
            Move = true;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            OnButtonLeft();
            Move = true;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            OnButtonRight();
            Move = true;
        }
        if (Move)
        {
            MovePlayers();
            Move = false;
        }
    }







    private void OnButtonLeft()
    {
        MoveVector = new Vector2(-MoveDirect, 0);
    }
    private void OnButtonRight()
    {
        MoveVector = new Vector2(MoveDirect, 0);
    }
    private void OnButtonUP()
    {
        MoveVector = new Vector2(0, MoveDirect);
    }
    private void OnButtonDown()
    {
        MoveVector = new Vector2(0, -MoveDirect);
    }

    private void MovePlayers()
    {
       
        foreach (var item in Players)
        {
            
            // A piece is blocked when a StopMove collider overlaps a tiny circle at its
            // destination; blocked pieces stay put while the others move.
            if (Physics2D.OverlapCircle(item.transform.position + new Vector3(MoveVector.x,MoveVector.y,0), 0.001f,StopMove) == false)
            {
                
                TargetVector = item.transform.position + new Vector3( MoveVector.x, MoveVector.y,0) ;
                if (Needdelivery(TargetVector))
                {
                    // Stepping off the base area wraps the piece to the far edge of the base row
                    // or column, on the opposite side to the move direction, unless a StopMove
                    // collider stands there.
                    TargetVector = GetdeliveryPostion(MoveVector, Vector3Int.CeilToInt(item.transform.position));
                    if (Physics2D.OverlapCircle(TargetVector, 0.001f, StopMove))
                    {
                        continue;
                    }
                }
                // Loops within this one call until the piece is within 0.001 of the target, so no
                // in-between positions are drawn.
                while (Vector3.Distance(item.transform.position, TargetVector) > 0.001f)
                {

                    item.transform.position = Vector2.SmoothDamp(item.transform.position, TargetVector, ref Velocity, 5);
                }
            }



        }
        // Checked once after all pieces have moved; with no pieces the check passes at once.
        if (TileMapTarget.IsAllOnTarget())
        {
            SceneManager.LoadScene(1);

        }






    }

    /// <summary>
    /// True when the destination cell has no BaseTile tile, meaning the step would leave the board.
    /// </summary>
    private bool Needdelivery(Vector3 NextPostion)
    {
        Vector3Int vector = Grid.WorldToCell(NextPostion);
       
        
        if (BaseTile.HasTile(vector) == true)
        {
            
            return false;
        }
        return true;

    }

    /// <summary>
    /// Recovers the piece's cell, walks against the move direction while BaseTile has a tile, and
    /// returns the centre of the last filled cell. With unit cells at the origin, a piece at (2.5,
    /// 1.5) gives CeilToInt (3, 2), then (2.5, 1.5) and cell (2, 1). Moving left on a row filled
    /// from x 0 to 4, a piece at x 0 walks to x 5 and lands on x 4.
    /// </summary>
    private Vector3 GetdeliveryPostion(Vector3 direction, Vector3 ObjecPostion)
    {
        Vector3 NowPostion = new Vector3(ObjecPostion.x-0.5f, ObjecPostion.y - 0.5f, ObjecPostion.z);
        Vector3Int vector = Grid.WorldToCell(NowPostion);
        
        Vector2 dir = direction.normalized;
        if (dir == Vector2.left)
        {
            while (BaseTile.HasTile(vector))
            {
               
                vector.x++;
            }
            return Grid.GetCellCenterWorld(new Vector3Int(vector.x - 1, vector.y, vector.z));

        }
        if (dir == Vector2.right)
        {
            while (BaseTile.HasTile(vector))
            {

                vector.x--;
            }
            return Grid.GetCellCenterWorld(new Vector3Int(vector.x + 1, vector.y, vector.z));
        }
        if (dir == Vector2.up)
        {
            while (BaseTile.HasTile(vector))
            {
                vector.y--;
            }
            return Grid.GetCellCenterWorld(new Vector3Int(vector.x, vector.y + 1, vector.z));
        }
        if (dir == Vector2.down)
        {
            while (BaseTile.HasTile(vector))
            {
                vector.y++;
            }
            return Grid.GetCellCenterWorld(new Vector3Int(vector.x, vector.y - 1, vector.z));
        }
        // For a direction that is not one of the four axes, returns the centre of the piece's
        // current cell.
        return BaseTile.GetCellCenterWorld(vector);
    }






    #region ScaneLoad
    /// <summary>
    /// Spawns one prefab copy at each filled cell centre at z 0, unparented, adding it to the
    /// caller's list.
    /// </summary>
    public class SceneBaseTile:IEGridOnWake
    {
        private Grid BaseGrid;
        private Tilemap _Tile;
        private GameObject PreformGameobject;
        private List<GameObject> gameObjects;
        private GameObject InstantiateObject;


        public SceneBaseTile(Grid BaseGrid, Tilemap _Tile, GameObject PreformGameobject, List<GameObject> gameObjects)
        {
            this.BaseGrid = BaseGrid;
            this._Tile = _Tile;
            this.PreformGameobject = PreformGameobject;
            this.gameObjects = gameObjects;
        }
        public void GridonWake()
        {
            foreach (var item in _Tile.cellBounds.allPositionsWithin)
            {
                if (_Tile.HasTile(item))
                {
                    var center = BaseGrid.GetCellCenterWorld(item);
                    InstantiateObject = Instantiate(PreformGameobject, new Vector2(center.x, center.y), Quaternion.identity);
                    gameObjects.Add(InstantiateObject);

                }
            }

           
        }
    }
    #endregion
    #region TileMap_Interface

}

/// <summary>
/// Win check over the live Players list: returns false as soon as any piece's cell has no tile on
/// the target map, and true for an empty list.
/// </summary>
public class TargetTilemap : IETarget
{
    private Tilemap tilemap;

    private Grid Grid;
    private List<GameObject> playerPostion;
    private Vector3 ObjecPostion;


    public TargetTilemap(Tilemap tilemap, Grid Grid, List<GameObject> playerPostion)
    {
        this.tilemap = tilemap;
        this.Grid = Grid;
        this.playerPostion = playerPostion;
    }

    public bool IsAllOnTarget()
    {

        foreach (var item in playerPostion)
        {
            ObjecPostion = item.transform.position;
            Vector3Int vector = Grid.WorldToCell(ObjecPostion);
            if (tilemap.HasTile(vector) == false) return false;

        }
        return true;
    }
    
}
#endregion
