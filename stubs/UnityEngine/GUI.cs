// Stand-in for Unity's immediate-mode GUI: every control drawn is recorded with its screen rect (groups and
// GUI.matrix applied), its text and its style name; a click is delivered at a screen point and the first
// Button/RepeatButton whose rect holds it returns true. Also GUISkin, GUIStyle, Event, TouchScreenKeyboard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIControl
    {
        public string Kind, Text, Style;
        public Rect Rect;
        public override string ToString() { return Kind + " \"" + Text + "\" [" + Style + "] " + Rect; }
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public GUIStyle(string name) { this.name = name; }
        public static GUIStyle none { get { return new GUIStyle("none"); } }
        public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
    }

    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
        /// <summary>
        /// A style name the skin does not hold quietly gets a new style with only that name here,
        /// while Unity's GetStyle logs an error for an unknown name.
        /// </summary>
        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle s;
            if (!styles.TryGetValue(styleName, out s)) { s = new GUIStyle(styleName); styles[styleName] = s; }
            return s;
        }
    }

    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, Repaint, Used }

    public class Event
    {
        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
        public int button;
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag || type == EventType.MouseMove; } }
        public void Use() { type = EventType.Used; }
        public static Event current = new Event();
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            Matrix4x4 m = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y, 0f), Quaternion.Euler(0f, 0f, angle), Vector3.one)
                * Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0f), Quaternion.identity, Vector3.one);
            GUI.matrix = m * GUI.matrix;
        }
    }

    public static class GUI
    {
        static GUISkin defaultSkin = new GUISkin();
        static GUISkin current;
        public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static bool enabled = true;
        public static bool changed;

        /// <summary>The controls drawn in the last frame, in drawing order.</summary>
        public static List<GUIControl> LastFrame = new List<GUIControl>();
        static List<GUIControl> frame = new List<GUIControl>();
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;
        static int textFieldIndex;
        static int focusedField = -1;
        static string typed;
        internal static Vector2? heldPoint;
        // where the last press began: a button fires only when the press began on it too, as in Unity
        internal static Vector2 pressPoint;

        internal static void Restart()
        {
            current = null; depth = 0; matrix = Matrix4x4.identity; color = Color.white; LastFrame = new List<GUIControl>();
            frame = new List<GUIControl>(); focusedField = -1; typed = null; heldPoint = null;
        }
        /// <summary>Text for the focused text field, delivered in the next frame.</summary>
        public static bool Type(string text)
        {
            if (focusedField < 0) { return false; }
            typed = text; return true;
        }
        internal static void BeginFrame() { frame = new List<GUIControl>(); textFieldIndex = 0; }
        internal static void BeginComponent()
        {
            matrix = Matrix4x4.identity; color = Color.white; groups.Clear(); offset = Vector2.zero; Event.current.mousePosition = Input.pointerGui; enabled = true; changed = false; current = null; depth = 0;
        }
        internal static void EndFrame() { LastFrame = frame; typed = null; }

        static Rect ToScreen(Rect r)
        {
            Vector3[] corners = {
                matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0f)),
                matrix.MultiplyPoint(new Vector3(r.x + r.width + offset.x, r.y + offset.y, 0f)),
                matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + r.height + offset.y, 0f)),
                matrix.MultiplyPoint(new Vector3(r.x + r.width + offset.x, r.y + r.height + offset.y, 0f)) };
            float x0 = corners.Min(c => c.x), x1 = corners.Max(c => c.x), y0 = corners.Min(c => c.y), y1 = corners.Max(c => c.y);
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        static GUIControl Record(string kind, Rect r, string text, GUIStyle style)
        {
            GUIControl c = new GUIControl { Kind = kind, Rect = ToScreen(r), Text = text ?? string.Empty, Style = style == null ? string.Empty : style.name };
            frame.Add(c);
            return c;
        }

        static bool Hit(GUIControl c)
        {
            Event e = Event.current;
            if (!enabled || e.type != EventType.MouseUp || !c.Rect.Contains(Input.pointerGui) || !c.Rect.Contains(pressPoint)) { return false; }
            e.Use();
            return true;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }
        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, image == null ? string.Empty : image.name, null); }

        public static bool Button(Rect position, string text, GUIStyle style) { return Hit(Record("Button", position, text, style)); }

        // true every frame the pointer is held inside it, and on a click
        static bool Repeat(GUIControl c)
        {
            if (!enabled) { return false; }
            if (heldPoint.HasValue && c.Rect.Contains(heldPoint.Value) && Event.current.type != EventType.Used) { return true; }
            return Hit(c);
        }
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Repeat(Record("RepeatButton", position, text, style)); }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Repeat(Record("RepeatButton", position, string.Empty, style)); }

        public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, -1, style); }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            int index = textFieldIndex++;
            GUIControl c = Record("TextField", position, text, style);
            if (Hit(c)) { focusedField = index; }
            if (focusedField == index && typed != null && enabled)
            {
                text = maxLength >= 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
                c.Text = text; changed = true; typed = null;
            }
            return text;
        }

        public static void BeginGroup(Rect position) { BeginGroup(position, string.Empty, GUIStyle.none); }
        public static void BeginGroup(Rect position, string text, GUIStyle style)
        {
            if (style != null && style.name != "none") { Record("Group", position, text, style); }
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
            // inside a group the pointer is in the group's coordinates
            Event.current.mousePosition = Event.current.mousePosition - new Vector2(position.x, position.y);
        }
        public static void EndGroup()
        {
            if (groups.Count == 0) { return; }
            Vector2 outer = groups.Pop();
            Event.current.mousePosition = Event.current.mousePosition + (offset - outer);
            offset = outer;
        }
    }

    public enum TouchScreenKeyboardType { NumbersAndPunctuation }

    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;
        public bool wasCanceled;
        public bool active = true;
        public TouchScreenKeyboardType type;
        /// <summary>The keyboard open now, if any: the one the player's typing goes to.</summary>
        public static TouchScreenKeyboard Current { get; private set; }
        public static bool visible { get { return Current != null && Current.active; } }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection) { return Open(text, type, autocorrection, false, false, false, string.Empty); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            // Open only records the text and the keyboard type here and ignores autocorrection,
            // multiline, secure, alert and the placeholder; Unity shows the device's on-screen
            // keyboard.
            Current = new TouchScreenKeyboard { text = text ?? string.Empty, type = type };
            return Current;
        }
        /// <summary>The player types into the open keyboard and presses done.</summary>
        public static bool Type(string typed)
        {
            if (!visible) { return false; }
            Current.text = typed; Current.done = true; Current.active = false;
            return true;
        }
        internal static void Restart() { Current = null; }
    }
}
