// The Unity player stand-in's entry point: `mono Player.exe [SCENE]` starts at Title (or SCENE),
// then reads one command a line from standard input. The saved preferences live in the file that
// the PLAYER_PREFS setting names (player-prefs.txt by default).
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        Engine.Reset();
        UnityEngine.Random.seed = Environment.TickCount;
        Engine.Print = Console.WriteLine;
        Engine.UsePrefsFile(Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "player-prefs.txt");
        Player.Start(args.Length > 0 ? args[0] : "Title");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Player.Execute(line)) break;
        }
    }
}
