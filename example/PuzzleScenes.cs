using System;
using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// The flip puzzle (scene 4) and the push puzzle (scene 5), each a grid with its tilemaps.
/// </summary>
public static partial class Scenes
{
    static readonly string[] SwitchLayout = { " x ", "xxx", " x " };
    /// <summary>
    /// 'P' a piece, 'T' a target, 'Q' a piece on a target, '#' a block that stops a move.
    /// </summary>
    static readonly string[] PushLayout = { "P#.T", "....", "Q..." };

    /// <summary>
    /// A tilemap under the grid with a tile on each cell of the layout that tileFor gives one.
    /// </summary>
    static Tilemap Map(Grid grid, string name, string[] rows, Func<char, TileBase> tileFor)
    {
        Tilemap map = Make(name, grid.transform).AddComponent<Tilemap>();
        for (int row = 0; row < rows.Length; row++)
        {
            for (int x = 0; x < rows[row].Length; x++)
            {
                map.SetTile(new Vector3Int(x, rows.Length - 1 - row, 0), tileFor(rows[row][x]));
            }
        }
        return map;
    }

    static void SwitchPuzzle()
    {
        Camera();
        Grid grid = Make("Grid").AddComponent<Grid>();
        PlayerSwitch player = Make("PlayerSwitch").AddComponent<PlayerSwitch>();
        player.TileGrid = grid;
        player.Needtile = new Tile { name = "O" };
        player.NoNeedtile = new Tile { name = "x" };
        player.BaseTile = Map(grid, "Base", SwitchLayout, c => Tiles['.']);
        player.PlayerTile = Map(grid, "PlayerTile", SwitchLayout, c => c == 'x' ? player.NoNeedtile : c == 'O' ? player.Needtile : null);
    }

    static void PushPuzzle()
    {
        Camera();
        Grid grid = Make("Grid").AddComponent<Grid>();
        GameObject piece = Engine.Asset("Player");
        piece.AddComponent<SpriteRenderer>().sprite = Sprite("Player");
        Chars["Player"] = 'P';
        Chars["Stop"] = '#';
        PlayerMoveTile player = Make("PlayerMoveTile").AddComponent<PlayerMoveTile>();
        player.Grid = grid;
        player.PlayPrefom = piece;
        player.StopMove = 1 << LayerMask.NameToLayer("Default");
        player.BaseTile = Map(grid, "Base", PushLayout, c => Tiles['.']);
        player.Targetmap = Map(grid, "Targetmap", PushLayout, c => c == 'T' || c == 'Q' ? Tiles['T'] : null);
        player.PlayerTile = Map(grid, "PlayerTile", PushLayout, c => c == 'P' || c == 'Q' ? new Tile { name = "P" } : null);
        player.PlayerTile.color = new Color(0, 0, 0, 0);
        for (int row = 0; row < PushLayout.Length; row++)
        {
            int x = PushLayout[row].IndexOf('#');
            if (x >= 0)
            {
                GameObject stop = Make("Stop");
                stop.AddComponent<SpriteRenderer>();
                stop.AddComponent<BoxCollider2D>();
                stop.transform.position = grid.GetCellCenterWorld(new Vector3Int(x, PushLayout.Length - 1 - row, 0));
            }
        }
    }
}
