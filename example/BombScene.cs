using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// The bomb level's scene, its prefabs, and the level prefabs read from levels.txt.
/// </summary>
public static partial class Scenes
{
    static readonly Dictionary<char, GameObject> Pieces = new Dictionary<char, GameObject>();
    static readonly Dictionary<char, Tile> Tiles = new Dictionary<char, Tile>();
    static GameObject TargetPrefab;
    static GameObject FlipSound;

    static Tile MakeTile(char c, Sprite sprite = null)
    {
        Tiles[c] = new Tile { name = c.ToString(), sprite = sprite };
        return Tiles[c];
    }

    /// <summary>
    /// A piece: its own blank sprite, a SpriteRenderer and a 1 x 1 BoxCollider2D; the view shows
    /// it as its character.
    /// </summary>
    static GameObject Piece(char c, string name)
    {
        GameObject g = Engine.Asset(name);
        g.AddComponent<SpriteRenderer>().sprite = Sprite(name);
        g.AddComponent<BoxCollider2D>();
        Chars[name] = c;
        Pieces[c] = g;
        MakeTile(c, g.GetComponent<SpriteRenderer>().sprite);
        return g;
    }

    static GameObject Effect(string name, float seconds)
    {
        GameObject g = Engine.Asset(name);
        g.AddComponent<ParticleAutoDestruction>();
        Make("Particles", g.transform).AddComponent<ParticleSystem>().duration = seconds;
        return g;
    }

    static GameObject SoundPrefab(string name)
    {
        GameObject g = Engine.Asset(name);
        g.AddComponent<AudioSource>().clip = Clip(name);
        g.AddComponent<Soundplay>();
        return g;
    }

    static void Assets()
    {
        Pieces.Clear();
        foreach (char c in ".#RGYN")
        {
            MakeTile(c);
        }
        TargetPrefab = Piece('T', "Target");
        TargetPrefab.tag = "Target";
        Pieces.Remove('T');
        GameObject range = Engine.Asset("Range");
        range.AddComponent<SpriteRenderer>();
        Chars["Range"] = '*';
        GameObject blast = Effect("BoomAnim", 0.5f);
        GameObject fire = Effect("FireAnim", 0.5f);
        GameObject sound = SoundPrefab("BoomSound");
        FlipSound = SoundPrefab("FlipSound");

        Boom boom = Piece('b', "Boom").AddComponent<Boom>();
        boom.dircent = 2;
        boom.BoomDown = Sprite("BoomDown");
        boom.BoomAnim = blast;
        boom.BoomRange = range;
        boom.Soundobject = sound;
        RedBoom red = Piece('r', "RedBoom").AddComponent<RedBoom>();
        red.dircent = 2;
        red.BoomDown = Sprite("RedBoomDown");
        red.BoomAnim = blast;
        red.BoomRange = range;
        red.AudioObject = sound;
        GameObject loonPiece = Piece('l', "LoonBoom");
        LoonBoom loon = loonPiece.AddComponent<LoonBoom>();
        loon.dircent = 1;
        loon.Down = Sprite("LoonBoomDown");
        loon.UnDown = loonPiece.GetComponent<SpriteRenderer>().sprite;
        loon.BoomAnim = blast;
        loon.BoomRange = range;
        loon.Soundobject = sound;
        Piece('c', "Boomchang").AddComponent<Boomchang>().BoomAnim = blast;
        GameObject buttonPiece = Piece('o', "BoomButton");
        buttonPiece.AddComponent<Animator>().enabled = false;
        BoomButton button = buttonPiece.AddComponent<BoomButton>();
        button.FireAnim = fire;
        button.ButtonDown = Sprite("BoomButtonDown");
        foreach ((char c, Transmit.Raydirect direction) in new[] { ('+', Transmit.Raydirect.Around), ('^', Transmit.Raydirect.Up), ('<', Transmit.Raydirect.Left), ('>', Transmit.Raydirect.Right), ('v', Transmit.Raydirect.Down) })
        {
            Transmit transmit = Piece(c, "Transmit" + direction).AddComponent<Transmit>();
            transmit.raydirect = direction;
            transmit.FireAnim = fire;
        }
        Piece('~', "Continuoustransmission").AddComponent<Continuoustransmission>().FireAnim = fire;
        Piece('i', "Delayedignition").AddComponent<Delayedignition>().FireAnim = fire;
        Piece('x', "Block").tag = "Candestroy";
        Piece('k', "Bumper").AddComponent<itemColliderevent>();
        FlipBoom flipBoom = Piece('f', "FlipBoom").AddComponent<FlipBoom>();
        flipBoom.dircent = 2;
        flipBoom.No = Tiles['N'];
        flipBoom.Yes = Tiles['Y'];
        foreach ((char c, string tag) in new[] { ('p', "Red"), ('g', "Green") })
        {
            GameObject paint = Piece(c, "FilpColor" + tag);
            paint.tag = tag;
            FilpColor color = paint.AddComponent<FilpColor>();
            color.Red = Tiles['R'];
            color.Green = Tiles['G'];
        }
        foreach ((char c, FlyBoom.Direction direction) in new[] { ('n', FlyBoom.Direction.Up), ('s', FlyBoom.Direction.Down), ('e', FlyBoom.Direction.Right), ('w', FlyBoom.Direction.Left) })
        {
            GameObject fly = Piece(c, "FlyBoom" + direction);
            fly.AddComponent<Rigidbody2D>();
            fly.AddComponent<FlyBoom>().direction = direction;
        }
        Levels();
    }

    /// <summary>
    /// levels.txt: a block a level, headed "level" and the numbers it serves (3 or 4-30). Each row
    /// holds the ground, a bar, and the pieces, top row first. Ground: '.' floor, '#' wall, 'R' and
    /// 'G' flip tiles on floor, 'Y' and 'N' flip-bomb tiles on floor. Pieces: 'T' a target, a
    /// lower-case letter a piece the player may move, its capital or a sign a fixed one.
    /// </summary>
    static void Levels()
    {
        List<string> rows = null;
        List<int> numbers = new List<int>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt")).Append("level"))
        {
            if (line.StartsWith("level"))
            {
                foreach (int n in numbers)
                {
                    Resources.Register("Level/" + n, Level(rows));
                }
                numbers = line.Split(' ').Skip(1).SelectMany(Range).ToList();
                rows = new List<string>();
            }
            else if (line.Contains('|'))
            {
                rows.Add(line);
            }
        }
    }

    static IEnumerable<int> Range(string text)
    {
        string[] ends = text.Split('-');
        int first = int.Parse(ends[0]);
        return Enumerable.Range(first, int.Parse(ends[ends.Length - 1]) - first + 1);
    }

    static Tilemap Layer(GameObject grid, string tag)
    {
        GameObject g = Make(tag, grid.transform);
        g.tag = tag;
        return g.AddComponent<Tilemap>();
    }

    static GameObject Level(List<string> rows)
    {
        GameObject grid = Engine.Asset("Level");
        grid.tag = "TileGrid";
        grid.AddComponent<Grid>();
        string all = string.Concat(rows);
        Tilemap baseTile = Layer(grid, "Base");
        Tilemap wall = all.Contains('#') ? Layer(grid, "Wall") : null;
        Tilemap flip = all.IndexOfAny("RGYN".ToCharArray()) >= 0 ? Layer(grid, "Flip") : null;
        Tilemap target = Layer(grid, "Target");
        Tilemap items = Layer(grid, "ItemSave");
        Tilemap fixedItems = Layer(grid, "BaseItem");
        for (int row = 0; row < rows.Count; row++)
        {
            string[] parts = rows[row].Split('|');
            for (int x = 0; x < parts[0].Length; x++)
            {
                Vector3Int cell = new Vector3Int(x, rows.Count - 1 - row, 0);
                char ground = parts[0][x];
                char piece = x < parts[1].Length ? parts[1][x] : ' ';
                (ground == '#' ? wall : ground == ' ' ? null : baseTile)?.SetTile(cell, Tiles['.']);
                wall?.SetTile(cell, ground == '#' ? Tiles['#'] : null);
                flip?.SetTile(cell, "RGYN".Contains(ground) ? Tiles[ground] : null);
                target.SetTile(cell, piece == 'T' ? Tiles['T'] : null);
                if (Pieces.ContainsKey(char.ToLower(piece)))
                {
                    (char.IsLower(piece) ? items : fixedItems).SetTile(cell, Tiles[char.ToLower(piece)]);
                }
            }
        }
        return grid;
    }

    static void BombLevel()
    {
        Camera();
        Fade();
        GameObject flip = Make("FlipManger");
        FlipManger flipManger = flip.AddComponent<FlipManger>();
        flipManger.Red = Tiles['R'];
        flipManger.Green = Tiles['G'];
        flipManger.ARedObject = Effect("RedAnim", 0.3f);
        flipManger.AGreenObject = Effect("GreenAnim", 0.3f);
        flipManger.ASoundObject = FlipSound;
        GameObject player = Make("PlayerBoom");
        player.AddComponent<AudioSource>();
        PlayerBoom boom = player.AddComponent<PlayerBoom>();
        boom.PutAudio = Clip("Put");
        boom.LevelData = Make("LevelData");
        boom.LevelText = Make("LevelText").AddComponent<Text>();
        GameObject loading = Make("LoadText");
        boom.LoadText = loading.AddComponent<Text>();
        loading.SetActive(false);
        boom.TargetPreformGameobject = TargetPrefab;
        boom.PutAnim = Effect("PutAnim", 0.3f);
        boom.ItemSaveLists.AddRange(Pieces.Values);
        UIManager ui = Ui();
        MakeButton("Restart", ui.RestScene);
        MakeButton("Back", () => ui.LoadScene(1));
    }
}
