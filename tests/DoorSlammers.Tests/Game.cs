// Starts the game for a test as the player does, in a fresh world: the engine stand-in restarted, PlayerPrefs in
// memory, the game's static state back to its initial values.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>A start with PlayerPrefs in memory, or kept in the given file as the player keeps them.</summary>
    public static Commands Start(string prefsFile = null)
    {
        Engine.Restart();
        PlayerPrefs.FilePath = prefsFile;
        Debug.Echo = false;
        Application.platform = RuntimePlatform.Android;
        Screen.width = 1920; Screen.height = 1080;
        foreach (Type t in typeof(Memory).Assembly.GetTypes().Where(t => t.TypeInitializer != null && !t.IsGenericTypeDefinition))
        {
            t.TypeInitializer.Invoke(null, null);
        }
        return Commands.Start();
    }

    public static string TempFile()
    {
        string f = System.IO.Path.GetTempFileName();
        System.IO.File.Delete(f);
        return f;
    }

    /// <summary>Runs the commands, one a line, and returns what the last printed.</summary>
    public static string Play(this Commands game, string commands)
    {
        string output = string.Empty;
        foreach (string line in commands.Split('\n')) { output = game.Run(line); }
        return output;
    }
}
