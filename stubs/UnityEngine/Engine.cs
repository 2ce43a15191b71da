// Stand-in for the Unity player loop: one frame = Time.deltaTime 0.02 s. Awake on add, Start before the first
// Update, FixedUpdate with the physics step, Update, LateUpdate, OnGUI once, then destroys
// and scene loads. Also Time, Screen, Application, SceneManager and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static event Action Reset;
        internal static bool BuildingPrefab;
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<Object, float> toDestroy = new Dictionary<Object, float>(ReferenceEqualityComparer.Instance);
        static string pendingScene;
        static float fixedAccumulator;


        /// <summary>A fresh world: no objects, time 0, PlayerPrefs in memory, every stand-in's state cleared.</summary>
        public static void Restart()
        {
            Objects.Clear(); Scenes.Clear(); posted.Clear(); toDestroy.Clear();
            pendingScene = null; fixedAccumulator = 0f;
            Time.Restart(); Input.Restart(); Physics.Restart(); GUI.Restart(); PlayerPrefs.Restart(); Resources.Restart();
            Application.loadedLevelName = string.Empty;
            if (Reset != null) { Reset(); }
        }

        /// <summary>Queues an action to run at the start of the next frame (callbacks of the stand-in services).</summary>
        public static void Post(Action a) { posted.Add(a); }

        public static void LoadScene(string name) { pendingScene = name; }

        /// <summary>Builds a scene now (the player's first scene).</summary>
        public static void OpenScene(string name)
        {
            foreach (GameObject g in Objects.ToArray())
            {
                if (g.transform.parent == null && !g.keep) { DestroyNow(g); }
            }
            Application.loadedLevelName = name;
            Scenes[name]();
        }

        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            foreach (Action a in posted.ToArray()) { posted.Remove(a); Safe(a); }

            foreach (Component c in Live()) { if (!c.started && Runs(c)) { c.started = true; CallMessage(c, "Start"); } }

            fixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (Component c in Live()) { if (c.started && Runs(c)) { CallMessage(c, "FixedUpdate"); } }
                Safe(() => Physics.Step(Time.fixedDeltaTime));
            }
            Time.deltaTime = frameDelta;

            foreach (Component c in Live()) { if (c.started && Runs(c)) { CallMessage(c, "Update"); } }
            foreach (Component c in Live()) { if (c.started && Runs(c)) { CallMessage(c, "LateUpdate"); } }

            GUI.BeginFrame();
            // lower GUI.depth (as each set it last frame) is on top: it gets the frame's click first
            foreach (Component c in Live().Where(c => c.started && Runs(c)).OrderBy(c => c.guiDepth))
            {
                GUI.BeginComponent();
                // OnGUI runs once per frame here, for a single event; Unity instead calls it once
                // for each GUI event in a frame (layout, repaint and every input event).
                if (CallMessage(c, "OnGUI")) { c.guiDepth = GUI.depth; }
            }
            GUI.EndFrame();
            Input.EndFrame();

            foreach (KeyValuePair<Object, float> d in toDestroy.Where(d => d.Value <= Time.time).ToList())
            {
                toDestroy.Remove(d.Key);
                DestroyNow(d.Key);
            }
            if (pendingScene != null)
            {
                string name = pendingScene; pendingScene = null;
                if (Scenes.ContainsKey(name)) { OpenScene(name); }
                else { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); }
            }
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) { Frame(); } }

        static List<Component> Live()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject g in Objects.ToArray())
            {
                if (g.activeInHierarchy) { list.AddRange(g.components.Where(c => c is Behaviour && !c.destroyed)); }
            }
            return list;
        }
        static bool Runs(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && ((Behaviour)c).enabled; }

        internal static void Added(Component c)
        {
            if (!(c is Behaviour) || !c.gameObject.activeInHierarchy) { return; }
            c.awoken = true;
            CallMessage(c, "Awake");
            if (((Behaviour)c).enabled && !c.destroyed) { c.enabledCalled = true; CallMessage(c, "OnEnable"); }
        }

        internal static void ActiveChanged(Component c)
        {
            if (!(c is Behaviour) || c.destroyed || c.gameObject.isPrefab) { return; }
            bool on = c.gameObject.activeInHierarchy && ((Behaviour)c).enabled;
            if (c.gameObject.activeInHierarchy && !c.awoken) { c.awoken = true; CallMessage(c, "Awake"); }
            if (on && !c.enabledCalled) { c.enabledCalled = true; CallMessage(c, "OnEnable"); }
            else if (!on && c.enabledCalled) { c.enabledCalled = false; CallMessage(c, "OnDisable"); }
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo Find(Type t, string name, int args)
        {
            string key = t.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type b = t; b != null && m == null; b = b.BaseType)
                {
                    m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                }
                methods[key] = m;
            }
            return m;
        }

        static bool CallMessage(Component c, string name) { return Call(c, name, null); }

        /// <summary>Calls a message on a component as Unity does: by name, private or public, 0 or 1 argument.</summary>
        public static bool Call(Component c, string name, object[] args)
        {
            MethodInfo m = Find(c.GetType(), name, args == null ? 0 : args.Length);
            if (m == null && args != null) { m = Find(c.GetType(), name, 0); args = null; }
            if (m == null) { return false; }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e) { Print(c, name, e.InnerException); }
            catch (ArgumentException e) { Print(c, name, e); }
            return true;
        }

        static void Print(Component c, string name, Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + c.GetType().Name + "." + name + ")" + FirstFrame(e));
        }
        static string FirstFrame(Exception e)
        {
            string s = e.StackTrace ?? string.Empty;
            string line = s.Split('\n').FirstOrDefault(l => l.Contains(".cs:line")) ?? string.Empty;
            return line.Length > 0 ? "\n  " + line.Trim() : string.Empty;
        }
        static void Safe(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + FirstFrame(e)); }
        }

        // destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) { return; }
            // asked again, the earliest time stands
            float at;
            if (toDestroy.TryGetValue(obj, out at) && at <= Time.time + t) { return; }
            toDestroy[obj] = Time.time + t;
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) { return; }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
                {
                    foreach (Component c in t.gameObject.components.ToArray()) { DestroyComponent(c); }
                    t.gameObject.destroyed = true;
                    Objects.Remove(t.gameObject);
                }
                if (go.transform.parent != null) { go.transform.parent.children.Remove(go.transform); }
                return;
            }
            Component comp = obj as Component;
            if (comp != null) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); return; }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) { return; }
            if (c is Behaviour && c.enabledCalled) { c.enabledCalled = false; CallMessage(c, "OnDisable"); }
            if (c is Behaviour && c.awoken) { CallMessage(c, "OnDestroy"); }
            c.destroyed = true;
        }

        // instantiate: a deep copy of a GameObject's hierarchy, references inside it pointed at the copies
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null)) { throw new ArgumentException("The Object you want to instantiate is null."); }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) { return original.CloneShallow(); }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) { copy.transform.position = position.Value; }
            if (rotation.HasValue) { copy.transform.rotation = rotation.Value; }
            foreach (Object o in map.Values.ToArray())
            {
                Component c = o as Component;
                if (c == null || c is Transform) { continue; }
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        Object mapped;
                        if (v is Object && map.TryGetValue((Object)v, out mapped)) { f.SetValue(c, mapped); }
                        else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                        {
                            Array a = (Array)((Array)v).Clone();
                            for (int i = 0; i < a.Length; i++)
                            {
                                object e = a.GetValue(i);
                                if (e is Object && map.TryGetValue((Object)e, out mapped)) { a.SetValue(mapped, i); }
                            }
                            f.SetValue(c, a);
                        }
                    }
                }
            }
            if (!copy.isPrefab)
            {
                foreach (Transform t in copy.transform.SelfAndDescendants().ToArray())
                {
                    foreach (Component c in t.gameObject.components.ToArray()) { Added(c); }
                }
            }
            if (original is Component) { return map[original]; }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name);
            g.tag = source.tag; g.layer = source.layer;
            if (!source.activeSelf) { g.SetActive(false); }
            map[source] = g; map[source.transform] = g.transform;
            if (parent != null) { g.transform.SetParent(parent, false); }
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) { continue; }
                Component k = (Component)c.CloneShallow();
                k.gameObject = g; k.awoken = false; k.started = false; k.enabledCalled = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children.ToArray()) { CopyTree(child.gameObject, g.transform, map); }
            return g;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static void Restart() { time = 0f; deltaTime = 0.02f; timeScale = 1f; frameCount = 0; }
        /// <summary>
        /// deltaTime is always 0.02 s times timeScale here, unlike Unity, where it is the measured
        /// time of the previous frame, so every run of frames here has the same timing.
        /// </summary>
        internal static void BeginFrame() { frameCount++; deltaTime = 0.02f * timeScale; time += deltaTime; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 in this stub, unlike Unity, which reports the
        /// current window or device resolution.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// platform is a writable field that starts as Android here, unlike Unity, where it is
        /// read-only and reports the platform the player is actually running on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName = string.Empty;
        public static bool isQuitting;
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        /// <summary>
        /// Quit only sets isQuitting here, and frames keep running; in Unity it shuts the player
        /// down (and is ignored in the editor).
        /// </summary>
        public static void Quit() { isQuitting = true; }
    }

    public static class Debug
    {
        public static bool Echo = true;
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("error: " + message); }
        /// <summary>
        /// Output goes to standard output with a "log: " prefix, and nothing is written while Echo
        /// is false; Unity writes to its own console and player log instead.
        /// </summary>
        static void Write(string s) { if (Echo) { Console.WriteLine("log: " + s); } }
    }
}

namespace UnityEngine.SceneManagement
{
    // the game's scripts name this namespace in a using directive and call nothing in it
    public static class SceneManager { }
}
