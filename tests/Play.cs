using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game on a scene from fresh settings and its own save folder, and finds what the
/// scene holds.
/// </summary>
public static class Play
{
    public static void Start(int scene, int level = 1)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
        Defaults(level);
        Game.Start(scene);
    }

    public static void Defaults(int level = 1)
    {
        PlayerBoom.LevelGrade = level;
        PlayerBoom.UnlockLevel = 1;
        PlayerBoom._UnlockLevel = 0;
        SoundSett.Sound = true;
        SoundSett.Bgm = true;
        Screen.width = 1080;
        Screen.height = 1920;
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Run(command);
        }
    }

    public static T Find<T>(string name = null)
    {
        return Engine.Objects.Where(g => name == null || g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static int Count(string name)
    {
        return Engine.Objects.Count(g => g.name == name);
    }

    public static int Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; }
    }

    /// <summary>
    /// The game's own save file, joined as SaveLoadFile joins it.
    /// </summary>
    public static string SaveFile
    {
        get { return Application.persistentDataPath + typeof(SaveLoadFile).GetField("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
    }

    /// <summary>
    /// What the game logged while the action ran.
    /// </summary>
    public static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
