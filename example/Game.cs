using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// The engine's part: starts the player on a scene, turns commands into frames of input, and tells
/// what a player would see.
/// </summary>
public static class Game
{
    public static void Start(int scene)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    /// <summary>
    /// Closes the game as closing its window would.
    /// </summary>
    public static void Quit()
    {
        Application.Quit();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                Click(string.Join(" ", words.Skip(1)));
                break;
            case "tap":
                Touch(Cell(words), 1);
                break;
            case "hold":
                Touch(Cell(words), 10);
                break;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true), false);
                Engine.Frame();
                break;
            case "wait":
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.Step));
                break;
            default:
                throw new ArgumentException(words[0]);
        }
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static List<GameObject> Shown()
    {
        return Engine.Objects.FindAll(g => g.activeInHierarchy);
    }

    /// <summary>
    /// A button's name: its object's, but "Level" and its number for a level select button.
    /// </summary>
    static string Label(GameObject g)
    {
        return g.name == "SampleButton(Clone)" ? "Level" + g.GetComponent<Grade>().Level : g.name;
    }

    static void Click(string name)
    {
        Button button = Shown().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && Label(b.gameObject) == name);
        if (button == null)
        {
            Console.WriteLine("no button " + name);
            return;
        }
        button.onClick.Invoke();
        Engine.Frame();
    }

    static Grid Grid(List<GameObject> shown)
    {
        return shown.Select(g => g.GetComponent<Grid>()).FirstOrDefault(g => g != null);
    }

    static Vector3 Cell(string[] words)
    {
        Grid grid = Grid(Shown());
        if (grid == null)
        {
            throw new ArgumentException("no grid");
        }
        return grid.GetCellCenterWorld(new Vector3Int(int.Parse(words[1]), int.Parse(words[2]), 0));
    }

    /// <summary>
    /// A touch on a point, held for the given frames after the one it begins in. Its end also
    /// raises the mouse button's release, as Unity reports a touch to mouse readers.
    /// </summary>
    static void Touch(Vector3 world, int frames)
    {
        Vector2 screen = Camera.main.WorldToScreenPoint(world);
        Input.mousePosition = screen;
        Input.touches.Clear();
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = screen });
        Input.Press(KeyCode.Mouse0, false);
        Engine.Frame();
        for (int i = 1; i < frames; i++)
        {
            Input.touches[0] = new Touch { phase = TouchPhase.Stationary, position = screen };
            Engine.Frame();
        }
        Input.touches[0] = new Touch { phase = TouchPhase.Ended, position = screen };
        Input.Press(KeyCode.Mouse0, true);
        Engine.Frame();
        Input.touches.Clear();
    }

    /// <summary>
    /// The scene's index, its buttons (with the icon they show), the texts shown, what is playing,
    /// the fade, and for a scene with a tile grid one character a cell, top row first.
    /// </summary>
    public static string View()
    {
        StringBuilder view = new StringBuilder();
        List<GameObject> shown = Shown();
        view.AppendLine("scene " + SceneManager.GetActiveScene().buildIndex + (Engine.Running ? "" : " (closed)"));
        IEnumerable<string> buttons = shown.Where(g => g.GetComponent<Button>() != null).Select(g => Label(g) + Icon(g));
        view.AppendLine("buttons: " + string.Join(" ", buttons));
        view.AppendLine("texts: " + string.Join(" | ", shown.Select(g => g.GetComponent<Text>()?.text).Where(t => !string.IsNullOrEmpty(t))));
        view.AppendLine("playing: " + string.Join(" ", shown.Where(g => g.GetComponent<AudioSource>()?.isPlaying == true).Select(g => g.name)));
        SceneFadeInAndOut fade = shown.Select(g => g.GetComponent<SceneFadeInAndOut>()).FirstOrDefault(f => f != null);
        if (fade != null && fade.GetComponent<Image>().color.a > 0)
        {
            view.AppendLine("fade: " + fade.GetComponent<Image>().color.a.ToString("0.00", CultureInfo.InvariantCulture));
        }
        Grid grid = Grid(shown);
        if (grid != null)
        {
            AppendGrid(view, grid, shown);
        }
        return view.ToString();
    }

    static string Icon(GameObject button)
    {
        Image image = button.GetComponentsInChildren<Image>().FirstOrDefault(i => i.sprite != null && i.gameObject.activeInHierarchy);
        return image != null ? "[" + image.sprite.name + "]" : "";
    }

    static void AppendGrid(StringBuilder view, Grid grid, List<GameObject> shown)
    {
        List<Tilemap> maps = grid.GetComponentsInChildren<Tilemap>().Reverse().ToList();
        if (maps.Count == 0)
        {
            return;
        }
        BoundsInt[] bounds = maps.Select(m => m.cellBounds).ToArray();
        int left = bounds.Min(b => b.min.x);
        int right = bounds.Max(b => b.max.x);
        Dictionary<Vector3Int, char> pieces = new Dictionary<Vector3Int, char>();
        foreach (GameObject g in shown.Where(g => g.GetComponent<SpriteRenderer>() != null && Scenes.Chars.ContainsKey(g.name.Replace("(Clone)", ""))))
        {
            pieces.TryAdd(grid.WorldToCell(g.transform.position), Scenes.Chars[g.name.Replace("(Clone)", "")]);
        }
        view.AppendLine("    " + string.Concat(Enumerable.Range(left, right - left).Select(x => (char)('0' + (x % 10 + 10) % 10))));
        for (int y = bounds.Max(b => b.max.y) - 1; y >= bounds.Min(b => b.min.y); y--)
        {
            StringBuilder row = new StringBuilder();
            for (int x = left; x < right; x++)
            {
                Vector3Int cell = new Vector3Int(x, y, 0);
                Tilemap map = maps.FirstOrDefault(m => m.color.a > 0 && m.HasTile(cell));
                row.Append(pieces.TryGetValue(cell, out char piece) ? piece : map != null ? map.GetTile(cell).name[0] : ' ');
            }
            view.AppendLine(y.ToString().PadLeft(3) + " " + row.ToString().TrimEnd());
        }
    }
}
