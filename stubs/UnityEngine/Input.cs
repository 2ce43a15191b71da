// Stand-in for Unity's Input: keys, touches (position in Unity's bottom-left origin) and acceleration,
// fed by the player's commands one step a frame (a tap is a press in one frame and a release in the next).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Replays queued pointer and key steps as Unity's Input, one step a frame, with one touch at
    /// most; TouchPhase has no Canceled phase, unlike Unity's.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    /// <summary>
    /// Members are numbered from 0, unlike Unity's KeyCode, where Escape is 27 and Space 32, so a
    /// cast to int gives other numbers.
    /// </summary>
    public enum KeyCode
    {
        Escape, Space, Menu, Home, UpArrow, DownArrow, RightArrow, LeftArrow,
        P, Q, T, W, X, Z
    }

    public static class Input
    {
        static readonly Queue<Action> steps = new Queue<Action>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool touching, touchEnded;
        static Touch touch;
        static Vector2 point;
        public static Vector3 acceleration = new Vector3(0f, 0f, -1f);
        public static bool multiTouchEnabled = true;
        /// <summary>The pointer in GUI coordinates (top-left origin).</summary>
        public static Vector2 pointerGui { get { return point; } }

        internal static void Restart()
        {
            steps.Clear(); held.Clear(); down.Clear(); up.Clear();
            touching = touchEnded = false; acceleration = new Vector3(0f, 0f, -1f);
            TouchScreenKeyboard.Restart();
        }

        /// <summary>Frames still needed to deliver the queued input.</summary>
        public static int Pending { get { return steps.Count; } }

        public static void Press(float x, float y) { steps.Enqueue(() => Begin(new Vector2(x, y))); }
        public static void Move(float x, float y) { steps.Enqueue(() => MoveTo(new Vector2(x, y))); }
        public static void Release() { steps.Enqueue(End); }
        public static void Tap(float x, float y) { Press(x, y); Release(); }
        public static void Key(KeyCode k) { Hold(k); Let(k); }
        public static void Hold(KeyCode k) { steps.Enqueue(() => { held.Add(k); down.Add(k); }); }
        public static void Let(KeyCode k) { steps.Enqueue(() => { held.Remove(k); up.Add(k); }); }

        static Vector2 ToUnity(Vector2 gui) { return new Vector2(gui.x, Screen.height - gui.y); }

        static void Begin(Vector2 p)
        {
            point = p; touching = true;
            touch = new Touch { position = ToUnity(p), deltaPosition = Vector2.zero, tapCount = 1, phase = TouchPhase.Began, deltaTime = Time.deltaTime };
            GUI.heldPoint = p; GUI.pressPoint = p;
            Event.current = new Event { type = EventType.MouseDown, mousePosition = p };
        }
        static void MoveTo(Vector2 p)
        {
            Vector2 d = ToUnity(p) - touch.position;
            point = p;
            touch.position = ToUnity(p); touch.deltaPosition = d; touch.phase = TouchPhase.Moved;
            GUI.heldPoint = p;
            Event.current = new Event { type = EventType.MouseDrag, mousePosition = p };
        }
        static void End()
        {
            touch.phase = TouchPhase.Ended; touch.deltaPosition = Vector2.zero; touchEnded = true;
            GUI.heldPoint = null;
            Event.current = new Event { type = EventType.MouseUp, mousePosition = point };
        }

        internal static void BeginFrame()
        {
            Event.current = new Event { type = EventType.Repaint, mousePosition = point };
            if (touching && !touchEnded) { touch.phase = TouchPhase.Stationary; touch.deltaPosition = Vector2.zero; }
            if (steps.Count > 0) { steps.Dequeue()(); }
        }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            if (touchEnded) { touching = false; touchEnded = false; }
        }

        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        /// <summary>
        /// Never more than one touch, while Unity counts every finger that is down.
        /// </summary>
        public static int touchCount { get { return touching ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (!touching || index != 0) { throw new ArgumentException("Index out of bounds."); }
            return touch;
        }
    }
}
