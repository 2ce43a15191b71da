// Stand-in for Unity's assets and settings: Resources (placeholders found under Assets/Resources beside the
// program; a .png with content is read into its pixels), Texture2D, AudioClip, AudioSource, AudioListener and
// PlayerPrefs (kept in a file, or in memory for tests).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".guiskin", ".png", ".wav", ".prefab", ".mat" };
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

        internal static void Restart() { loaded.Clear(); }

        public static Object Load(string path)
        {
            Object o;
            if (loaded.TryGetValue(path, out o)) { return o; }
            foreach (string ext in extensions)
            {
                string file = Path.Combine(Root, path + ext);
                if (!File.Exists(file)) { continue; }
                string name = Path.GetFileName(path);
                if (ext == ".guiskin") { o = new GUISkin(); }
                else if (ext == ".png") { o = Texture2D.FromPng(File.ReadAllBytes(file)); }
                else if (ext == ".wav") { o = new AudioClip(); }
                else if (ext == ".mat") { o = new Material((Shader)null); }
                else { o = Prefab.Build(name, File.ReadAllLines(file)); }
                o.name = name;
                loaded[path] = o;
                return o;
            }
            return null;
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.Objects.SelectMany(g => g.components).OfType<T>().Concat(Engine.Objects.OfType<T>())
                .Concat(loaded.Values.OfType<GameObject>().SelectMany(g => g.GetComponentsInChildren<T>(true))).ToArray();
        }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return FindObjectsOfTypeAll<Object>().Where(o => type.IsInstanceOfType(o)).ToArray();
        }
        /// <summary>
        /// Unlike Unity, which unloads assets that nothing references and returns an operation to
        /// wait on, this stub does nothing and returns nothing.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>
    /// A prefab placeholder: one line a GameObject, indented two spaces a level below its parent, as
    /// "Name [Tag]: Component, Component". The first line is the root. A line "Component.field = path" sets a
    /// field of a component in the prefab to the object at that path below the root ("." the root itself).
    /// </summary>
    internal static class Prefab
    {
        internal static GameObject Build(string name, string[] lines)
        {
            Engine.BuildingPrefab = true;
            try
            {
                List<GameObject> stack = new List<GameObject>();
                List<string> references = new List<string>();
                GameObject root = null;
                foreach (string raw in lines)
                {
                    if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) { continue; }
                    if (raw.Contains(" = ")) { references.Add(raw.Trim()); continue; }
                    int level = (raw.Length - raw.TrimStart().Length) / 2;
                    string line = raw.Trim();
                    string head = line, comps = string.Empty;
                    int colon = line.IndexOf(':');
                    if (colon >= 0) { head = line.Substring(0, colon).Trim(); comps = line.Substring(colon + 1); }
                    string tag = null;
                    int br = head.IndexOf('[');
                    if (br >= 0) { tag = head.Substring(br + 1).TrimEnd(']').Trim(); head = head.Substring(0, br).Trim(); }
                    GameObject g = new GameObject(root == null ? name : head);
                    if (tag != null) { g.tag = tag; }
                    foreach (string c in comps.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
                    {
                        Type t = FindType(c);
                        if (t == null) { throw new InvalidOperationException("prefab " + name + ": no component type " + c); }
                        g.AddComponent(t);
                    }
                    while (stack.Count > level) { stack.RemoveAt(stack.Count - 1); }
                    if (root == null) { root = g; }
                    else { g.transform.SetParent(stack[stack.Count - 1].transform, false); }
                    stack.Add(g);
                }
                foreach (string reference in references)
                {
                    string[] sides = reference.Split(new[] { " = " }, StringSplitOptions.None);
                    string[] target = sides[0].Split('.');
                    Component owner = root.GetComponentsInChildren<Component>(true).First(c => c.GetType().Name == target[0]);
                    System.Reflection.FieldInfo field = owner.GetType().GetField(target[1]);
                    Transform value = sides[1].Trim() == "." ? root.transform : root.transform.Find(sides[1].Trim());
                    field.SetValue(owner, field.FieldType == typeof(Transform) ? (object)value : field.FieldType == typeof(GameObject) ? value.gameObject : value.GetComponent(field.FieldType));
                }
                return root ?? new GameObject(name);
            }
            finally { Engine.BuildingPrefab = false; }
        }

        internal static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
                if (t != null && typeof(Component).IsAssignableFrom(t)) { return t; }
            }
            return null;
        }
    }

    public enum TextureFormat { RGB24, RGBA32 }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        /// <summary>
        /// The format and mipmap arguments are ignored, so format stays RGBA32 even when RGB24 is
        /// asked for, unlike Unity, which creates the texture in the format given.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public TextureFormat format = TextureFormat.RGBA32;
        /// <summary>
        /// Unlike Unity, which blends the four nearest pixels, this stub returns the single pixel
        /// the coordinates fall in, with no blending.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel(Mathf.FloorToInt(u * width), Mathf.FloorToInt(v * height)); }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public Color GetPixel(int x, int y)
        {
            // Unlike Unity, which reads screen pixels into the texture here, this stub leaves the
            // pixels as they are.
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) { pixels[y * width + x] = c; } }

        /// <summary>A PNG's size and pixels (8-bit RGB or RGBA, not interlaced); an empty file is a blank 1x1.</summary>
        internal static Texture2D FromPng(byte[] png)
        {
            if (png.Length == 0) { return new Texture2D(1, 1); }
            int w = 0, h = 0, channels = 3;
            MemoryStream idat = new MemoryStream();
            for (int at = 8; at + 8 <= png.Length; )
            {
                int length = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(at));
                string type = System.Text.Encoding.ASCII.GetString(png, at + 4, 4);
                int data = at + 8;
                if (type == "IHDR")
                {
                    w = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(data));
                    h = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(data + 4));
                    if (png[data + 8] != 8 || (png[data + 9] != 2 && png[data + 9] != 6) || png[data + 12] != 0) { throw new NotSupportedException("PNG: 8-bit RGB or RGBA only"); }
                    channels = png[data + 9] == 6 ? 4 : 3;
                }
                else if (type == "IDAT") { idat.Write(png, data, length); }
                at = data + length + 4;
            }
            idat.Position = 0;
            MemoryStream raw = new MemoryStream();
            using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(idat, System.IO.Compression.CompressionMode.Decompress)) { z.CopyTo(raw); }
            byte[] bytes = raw.ToArray();
            int stride = w * channels;
            byte[] row = new byte[stride], previous = new byte[stride];
            Texture2D texture = new Texture2D(w, h);
            for (int y = 0; y < h; y++)
            {
                int filter = bytes[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int left = i >= channels ? row[i - channels] : 0, up = previous[i], corner = i >= channels ? previous[i - channels] : 0;
                    int p = left + up - corner, pa = Math.Abs(p - left), pb = Math.Abs(p - up), pc = Math.Abs(p - corner);
                    int predictor = filter == 1 ? left : filter == 2 ? up : filter == 3 ? (left + up) / 2
                        : filter == 4 ? (pa <= pb && pa <= pc ? left : pb <= pc ? up : corner) : 0;
                    row[i] = (byte)(bytes[y * (stride + 1) + 1 + i] + predictor);
                }
                // PNG rows run top to bottom, a texture's from the bottom up
                for (int x = 0; x < w; x++)
                {
                    int i = x * channels;
                    texture.SetPixel(x, h - 1 - y, new Color(row[i] / 255f, row[i + 1] / 255f, row[i + 2] / 255f, channels == 4 ? row[i + 3] / 255f : 1f));
                }
                byte[] swap = previous; previous = row; row = swap;
            }
            return texture;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public float dopplerLevel = 1f;
        bool playing;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// Unlike Unity, where Play with no clip plays nothing and isPlaying turns false once the
        /// clip ends, this stub sets isPlaying to true with or without a clip, and it stays true
        /// until Stop.
        /// </summary>
        public void Play() { playing = clip != null || true; }
        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>The file PlayerPrefs are kept in; null keeps them in memory (tests).</summary>
        public static string FilePath
        {
            get { return file; }
            set { file = value; Load(); }
        }

        internal static void Restart() { file = null; values.Clear(); }

        static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) { return; }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t');
                if (p.Length < 3) { continue; }
                string key = Unescape(p[0]), v = Unescape(p[2]);
                if (p[1] == "i") { values[key] = int.Parse(v); }
                else if (p[1] == "f") { values[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
                else { values[key] = v; }
            }
        }
        public static void Save()
        {
            if (file == null) { return; }
            File.WriteAllLines(file, values.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
                + Escape(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        /// <summary>
        /// Every set writes the whole store to the file at once, while Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }
}
