// The player's commands (see README): each runs frames of the engine stand-in or reads what the last frame drew.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Commands
{
    /// <summary>
    /// Set only by the quit command; Program's read loop stops once it is true.
    /// </summary>
    public bool Quit;

    /// <summary>Starts the game as the player does: the scenes registered and the first scene built.</summary>
    public static Commands Start()
    {
        Scenes.Register();
        Engine.OpenScene(Scenes.First);
        return new Commands();
    }

    /// <summary>
    /// The first word picks the command, and rest is all text after it, trimmed but with inner
    /// spaces kept, so "click New Game" passes "New Game". Blank lines and lines starting with #
    /// give an empty string. Bad numbers, unknown key names or missing words throw for Program to
    /// report.
    /// </summary>
    public string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) { return string.Empty; }
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "frames": Engine.Frames(int.Parse(rest)); return Status();
            // Seconds become frames at 0.02 s each, rounded: "wait 1.5" runs 75 frames.
            case "wait": Engine.Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / 0.02f)); return Status();
            case "show": return Show();
            case "click": return Click(rest);
            case "tap": Input.Tap(Number(words[1]), Number(words[2])); return Deliver();
            case "press": Input.Press(Number(words[1]), Number(words[2])); return Deliver();
            case "move": Input.Move(Number(words[1]), Number(words[2])); return Deliver();
            case "release": Input.Release(); return Deliver();
            case "key": Input.Key(Key(rest)); return Deliver();
            case "hold": Input.Hold(Key(rest)); return Deliver();
            case "let": Input.Let(Key(rest)); return Deliver();
            case "type":
                // The touch keyboard is tried first, and GUI gets the text only when the keyboard
                // took none; one frame then runs to show it.
                if (TouchScreenKeyboard.Type(rest) || GUI.Type(rest)) { Engine.Frame(); return "typed " + rest + "\n" + Status(); }
                return "nothing to type into";
            case "quit": Quit = true; return "bye";
            default: return "unknown command: " + words[0];
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Key names ignore case, so "space" gives KeyCode.Space.
    /// </summary>
    static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

    static string Deliver()
    {
        // Runs frames until Input reports no queued events left.
        while (Input.Pending > 0) { Engine.Frame(); }
        // one frame more, so that what the input changed is drawn
        Engine.Frame();
        return Status();
    }

    static string Status()
    {
        return "frame " + Time.frameCount + ", scene " + Application.loadedLevelName + ", screen " + Memory.GameScreen
            + (Memory.GameSubScreen != string.Empty ? " / " + Memory.GameSubScreen : string.Empty);
    }

    static string Show()
    {
        StringBuilder s = new StringBuilder(Status() + "\n");
        foreach (GUIControl c in GUI.LastFrame) { s.Append(c).Append('\n'); }
        foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>()) { s.Append("TextMesh ").Append(t.name).Append(" \"").Append(t.text).Append("\"\n"); }
        // Drops the last newline, as Program adds its own.
        return s.ToString().TrimEnd('\n');
    }

    static string Click(string text)
    {
        int n = 1;
        var matches = GUI.LastFrame.Where(c => Names(c, text)).ToList();
        int space = text.LastIndexOf(' ');
        // Only when the whole text names no control is a trailing number read as an index: "click
        // Buy 2" taps the second "Buy" unless a control is named "Buy 2", and "click Buy 0"
        // reports no control because n is 0.
        if (matches.Count == 0 && space > 0 && int.TryParse(text.Substring(space + 1), out n))
        {
            text = text.Substring(0, space);
            matches = GUI.LastFrame.Where(c => Names(c, text)).ToList();
        }
        if (n < 1 || matches.Count < n) { return "no control \"" + text + "\"" + (n > 1 ? " #" + n : string.Empty); }
        GUIControl control = matches[n - 1];
        // The tap lands at the centre of the control's rect as drawn in the last frame.
        Vector2 p = control.Rect.center;
        Input.Tap(p.x, p.y);
        return "clicked " + control + "\n" + Deliver();
    }

    /// <summary>
    /// A control with empty text can be named by its style instead.
    /// </summary>
    static bool Names(GUIControl c, string text) { return c.Text == text || (c.Text == string.Empty && c.Style == text); }
}
