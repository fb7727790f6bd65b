// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// Assets: TextAsset (bytes, text as UTF-8), Texture/Texture2D, Material, Shader, Mesh, AudioClip,
// AnimationClip, RuntimeAnimatorController, AnimationCurve. They keep their state and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] _bytes = new byte[0];

        public TextAsset() { }
        public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); }

        public byte[] bytes { get { return _bytes; } }

        public string text
        {
            get
            {
                int skip = _bytes.Length >= 3 && _bytes[0] == 0xEF && _bytes[1] == 0xBB && _bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(_bytes, skip, _bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        internal int _width, _height;

        public virtual int width { get { return _width; } set { _width = value; } }
        public virtual int height { get { return _height; } set { _height = value; } }
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        internal byte[] _image;

        internal Texture2D() { }
        public Texture2D(int width, int height) { _width = width; _height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        // keeps the image's bytes; PNG and JPEG sizes are read from their headers
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            _image = data;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                _width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                _height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return true;
            }
            for (int i = 2; i + 8 < data.Length && data[0] == 0xFF && data[1] == 0xD8;)
            {
                if (data[i] != 0xFF) break;
                byte marker = data[i + 1];
                int len = (data[i + 2] << 8) | data[i + 3];
                if (marker >= 0xC0 && marker <= 0xC3)
                {
                    _height = (data[i + 5] << 8) | data[i + 6];
                    _width = (data[i + 7] << 8) | data[i + 8];
                    return true;
                }
                i += 2 + len;
            }
            // Data that is neither PNG nor JPEG, or a JPEG where no size marker is found, still
            // returns true and keeps the old size here, unlike Unity, which returns false for data
            // it cannot read.
            return true;
        }

        // nothing is drawn, so the image is the bytes it was loaded from (empty when none)
        public byte[] EncodeToJPG() { return _image ?? new byte[0]; }
        public byte[] EncodeToJPG(int quality) { return EncodeToJPG(); }
        public byte[] EncodeToPNG() { return _image ?? new byte[0]; }

        public void Apply() { }
        /// <summary>
        /// SetPixel ignores its arguments and GetPixel always gives Color.clear in this stub,
        /// unlike Unity, where pixels are stored and read back.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public Color GetPixel(int x, int y) { return Color.clear; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        static readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();

        /// <summary>
        /// Find always returns a new shader here, even for a name no shader has, unlike Unity,
        /// which returns null then.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static void SetGlobalFloat(string name, float value) { _floats[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { _vectors[name] = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _props = new Dictionary<string, object>();

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            foreach (KeyValuePair<string, object> p in source._props) _props[p.Key] = p.Value;
        }

        public Shader shader;
        public Color color = Color.white;
        public int renderQueue = -1;

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return _props.TryGetValue("_MainTex_ST", out object v) ? (Vector2)v : Vector2.one; }
            set { _props["_MainTex_ST"] = value; }
        }

        public Texture GetTexture(string n) { return _props.TryGetValue(n, out object v) ? v as Texture : null; }
        public void SetTexture(string n, Texture value) { _props[n] = value; }
        public Vector2 GetTextureOffset(string n) { return _props.TryGetValue(n + "_Offset", out object v) ? (Vector2)v : Vector2.zero; }
        public void SetTextureOffset(string n, Vector2 offset) { _props[n + "_Offset"] = offset; }
        public void SetFloat(string n, float value) { _props[n] = value; }
        public float GetFloat(string n) { return _props.TryGetValue(n, out object v) && v is float f ? f : 0f; }
        public void SetColor(string n, Color value) { _props[n] = value; }
        public Color GetColor(string n) { return _props.TryGetValue(n, out object v) && v is Color c ? c : Color.clear; }
        public void SetVector(string n, Vector4 value) { _props[n] = value; }
        /// <summary>
        /// HasProperty is true here only for names set on this material or copied from another,
        /// unlike Unity, which asks the shader whether it declares the property.
        /// </summary>
        public bool HasProperty(string n) { return _props.ContainsKey(n); }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Bounds bounds;

        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
        /// <summary>
        /// Neither method computes anything in this stub, so bounds and normals keep whatever was
        /// assigned, unlike Unity, which derives them from the vertices and triangles.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class RuntimeAnimatorController : Object { }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve() { keys = new Keyframe[0]; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public int length { get { return keys.Length; } }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float t = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, t), new Keyframe(timeEnd, valueEnd, t, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        // cubic Hermite between the keys around time, clamped at the ends
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
                    + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return last.value;
        }
    }
}
