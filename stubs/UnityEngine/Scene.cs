// Stand-in for Unity's scene components that hold state for the game and the player to read: renderers and
// materials, text meshes, lights, lens flares, particle emitters, animations, line renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene state the game sets and reads back; Shader.Find gives a new shader for any
    /// name, where Unity gives null for a name it has no shader for.
    /// </summary>
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public void SetColor(string property, Color c) { Properties[property] = c; if (property == "_Color") { color = c; } }
        public Color GetColor(string property) { object v; return Properties.TryGetValue(property, out v) ? (Color)v : Color.white; }
        public void SetFloat(string property, float f) { Properties[property] = f; }
        public void SetTexture(string property, Texture t) { Properties[property] = t; if (property == "_MainTex") { mainTexture = t; } }
        public void SetTextureScale(string property, Vector2 scale) { Properties[property + "_Scale"] = scale; }
        public void SetTextureOffset(string property, Vector2 offset) { Properties[property + "_Offset"] = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = { new Material((Shader)null) };
        public Material material { get { return mats[0]; } set { mats[0] = value; } }
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> Positions = new List<Vector3>();
        public float startWidth, endWidth;
        public void SetVertexCount(int count) { while (Positions.Count < count) { Positions.Add(Vector3.zero); } while (Positions.Count > count) { Positions.RemoveAt(Positions.Count - 1); } }
        public void SetPosition(int index, Vector3 p) { if (index >= Positions.Count) { SetVertexCount(index + 1); } Positions[index] = p; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Light : Behaviour { }

    public class LensFlare : Behaviour
    {
        public float brightness = 1f;
        public Color color = Color.white;
    }

    public class ParticleEmitter : Component
    {
        public float maxSize, maxEnergy;
        public Vector3 localVelocity, worldVelocity;
        public int Emitted;
        public void Emit(int count) { Emitted += count; }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public string Playing;
        public float PlayedAt;
        public bool isPlaying
        {
            // A clip that does not loop counts as playing for one second after Play whatever its
            // length, where Unity goes by the clip's own length.
            get { return Playing != null && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || Time.time - PlayedAt < 1f); }
        }
        public bool Play(string name) { Playing = name; PlayedAt = Time.time; return true; }
        public void Stop() { Playing = null; }
    }
}
