using System;
using UnityEngine;

/// <summary>
/// The start: loads the scene named by the first argument (default 0), on the bomb level that the
/// second names (default 1), then runs one command a line from standard input and prints what a
/// player would see after each. The end of input closes the game.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerBoom.LevelGrade = args.Length > 1 ? int.Parse(args[1]) : 1;
        Game.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.Write(Game.View());
        string line;
        while (Engine.Running && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Game.Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("commands: click NAME, tap X Y, hold X Y, key W|A|S|D, wait SECONDS");
            }
            Console.Write(Game.View());
        }
        Game.Quit();
    }
}
