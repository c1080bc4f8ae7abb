// Stand-in for the Unity engine: the grid, tilemaps and tiles (cell size 1).
// Own code written from the game's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Grid : Behaviour
    {
        /// <summary>
        /// Ignores the grid's rotation and scale, unlike Unity, which converts through the grid's
        /// whole transform before flooring.
        /// </summary>
        public Vector3Int WorldToCell(Vector3 worldPosition)
        {
            Vector3 p = worldPosition - transform.position;
            return new Vector3Int(Mathf.FloorToInt(p.x), Mathf.FloorToInt(p.y), 0);
        }

        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            return new Vector3(position.x + 0.5f, position.y + 0.5f, position.z) + transform.position;
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }

    public class Tile : TileBase
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A child of a Grid, whose cells it uses.
    /// </summary>
    public class Tilemap : Behaviour
    {
        Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        public Color color = Color.white;

        Grid grid
        {
            get { return transform.parent.GetComponent<Grid>(); }
        }

        public Vector3Int WorldToCell(Vector3 worldPosition)
        {
            return grid.WorldToCell(worldPosition);
        }

        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            return grid.GetCellCenterWorld(position);
        }

        public bool HasTile(Vector3Int position)
        {
            return GetTile(position) != null;
        }

        public TileBase GetTile(Vector3Int position)
        {
            tiles.TryGetValue(position, out TileBase tile);
            return tile;
        }

        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null)
            {
                tiles.Remove(position);
            }
            else
            {
                tiles[position] = tile;
            }
        }

        public Sprite GetSprite(Vector3Int position)
        {
            return (GetTile(position) as Tile)?.sprite;
        }

        /// <summary>
        /// The smallest box that holds every cell with a tile.
        /// </summary>
        public BoundsInt cellBounds
        {
            // Recomputed as the tight box on each read, so it shrinks when tiles are removed,
            // unlike Unity, whose bounds only shrink when CompressBounds is called.
            get
            {
                BoundsInt bounds = new BoundsInt();
                bool first = true;
                foreach (Vector3Int p in tiles.Keys)
                {
                    Vector3Int top = new Vector3Int(p.x + 1, p.y + 1, p.z + 1);
                    bounds.min = first ? p : new Vector3Int(Math.Min(bounds.min.x, p.x), Math.Min(bounds.min.y, p.y), Math.Min(bounds.min.z, p.z));
                    bounds.max = first ? top : new Vector3Int(Math.Max(bounds.max.x, top.x), Math.Max(bounds.max.y, top.y), Math.Max(bounds.max.z, top.z));
                    first = false;
                }
                return bounds;
            }
        }
    }
}
