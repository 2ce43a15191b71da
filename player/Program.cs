// The start: builds the game's first scene and runs frames of the engine stand-in by the commands read on
// standard input (see README).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = "playerprefs.txt";
        // Options come in name-value pairs, and a trailing name with no value is ignored. Platform
        // names must match the enum's case.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--prefs": prefs = args[i + 1]; break;
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]); break;
                case "--width": Screen.width = int.Parse(args[i + 1]); break;
                case "--height": Screen.height = int.Parse(args[i + 1]); break;
                // An unknown option ends the program with exit code 2 before the game starts.
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // The prefs path is made absolute against the current directory.
        PlayerPrefs.FilePath = System.IO.Path.GetFullPath(prefs);
        Commands commands = Commands.Start();
        string line;
        // Reading stops at the quit command, when the application quits, or at the end of input.
        while (!commands.Quit && !Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            string output;
            try { output = commands.Run(line); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException) { output = "bad command: " + line; }
            if (output.Length > 0) { Console.WriteLine(output); }
        }
        return 0;
    }
}
