// Starts the game for a test as the player does, in a fresh world: the engine stand-in restarted, PlayerPrefs in
// memory, the game's static state back to its initial values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // the game's static fields as the program starts with them
    static Dictionary<FieldInfo, object> initial;

    /// <summary>A start with PlayerPrefs in memory, or kept in the given file as the player keeps them.</summary>
    public static Commands Start(string prefsFile = null)
    {
        Engine.Restart();
        PlayerPrefs.FilePath = prefsFile;
        Debug.Echo = false;
        Application.platform = RuntimePlatform.Android;
        Screen.width = 1920; Screen.height = 1080;
        // The snapshot is taken on the first start only, before any test has changed a static.
        // Every later start restores from it.
        if (initial == null)
        {
            // Open generic types are skipped because their static fields have no value to read.
            // Constants and readonly fields are skipped because they cannot be set again.
            initial = typeof(Memory).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        }
        foreach (KeyValuePair<FieldInfo, object> field in initial)
        {
            // Arrays are cloned so a test writing into one leaves the snapshot as it was. Other
            // objects are put back as the same instance.
            field.Key.SetValue(null, field.Value is Array ? ((Array)field.Value).Clone() : field.Value);
        }
        return Commands.Start();
    }

    public static string TempFile()
    {
        // GetTempFileName creates the file, and it is deleted so the name can be used for a new
        // file or folder.
        string f = System.IO.Path.GetTempFileName();
        System.IO.File.Delete(f);
        return f;
    }

    /// <summary>Runs the commands, one a line, and returns what the last printed.</summary>
    public static string Play(this Commands game, string commands)
    {
        string output = string.Empty;
        // The output of every line but the last is dropped.
        foreach (string line in commands.Split('\n')) { output = game.Run(line); }
        return output;
    }
}
