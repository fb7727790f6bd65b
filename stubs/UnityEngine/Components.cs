// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// The built-in components the game takes: Camera, renderers, colliders, audio, animation, particles.
// Rendering, physics, sound output, animation and particles are not rebuilt: they keep their fields
// and state and draw, move or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        // the first enabled camera on an active object (the engine looks for the "MainCamera" tag)
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled) return c;
                return null;
            }
        }

        /// <summary>
        /// Disabled cameras are included here, while Unity's allCameras lists only enabled ones.
        /// </summary>
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        /// <summary>
        /// This uses the whole screen and ignores rect. Unity's default aspect is the camera's own
        /// pixel width over height, and it can be set.
        /// </summary>
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }

        // viewport: (0,0) lower left to (1,1) upper right; z = distance along the view
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic)
            {
                float h = orthographicSize, w = h * aspect;
                return new Vector3((v.x / w + 1f) * 0.5f, (v.y / h + 1f) * 0.5f, v.z);
            }
            float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = v.z == 0f ? 1e-5f : v.z;
            return new Vector3((v.x / (z * th * aspect) + 1f) * 0.5f, (v.y / (z * th) + 1f) * 0.5f, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 local;
            if (orthographic)
            {
                float h = orthographicSize, w = h * aspect;
                local = new Vector3((v.x * 2f - 1f) * w, (v.y * 2f - 1f) * h, v.z);
            }
            else
            {
                float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                local = new Vector3((v.x * 2f - 1f) * v.z * th * aspect, (v.y * 2f - 1f) * v.z * th, v.z);
            }
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
            return new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
        }

        public void Render() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public Material[] sharedMaterials = new Material[0];
        public int sortingOrder;
        /// <summary>
        /// These are plain fields that nothing updates. Unity computes bounds from the mesh and
        /// transform, and isVisible from what cameras see.
        /// </summary>
        public Bounds bounds;
        public bool isVisible = true;

        // reading material gives the renderer a copy of its own, as the engine does
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !_ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    _ownMaterial = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; _ownMaterial = false; }
        }

        [NonSerialized] bool _ownMaterial;

        public Material[] materials
        {
            // This gives back the shared array itself, while Unity's getter hands the renderer its
            // own copies. Setting sharedMaterial alone also leaves sharedMaterials unchanged here,
            // though in Unity it is their first element.
            get { return sharedMaterials; }
            set { sharedMaterials = value ?? new Material[0]; sharedMaterial = sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class ParticleSystemRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null) sharedMesh = new Mesh();
                else if (!_own) sharedMesh = (Mesh)Object.Instantiate(sharedMesh);
                _own = true;
                return sharedMesh;
            }
            set { sharedMesh = value; _own = true; }
        }

        [NonSerialized] bool _own;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Bounds bounds;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Always true here, while in Unity it tells whether the last Move touched the ground.
        /// </summary>
        public bool isGrounded { get { return true; } }

        // no physics: the move is applied as given
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.None;
        }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;
        public float time;
        bool _playing;

        /// <summary>
        /// Stays true after Play until Stop or Pause, since no clip advances. In Unity a clip that
        /// does not loop stops by itself.
        /// </summary>
        public bool isPlaying { get { return _playing; } }
        public void Play() { _playing = clip != null; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { _playing = false; }
        public void Pause() { _playing = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _params = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public bool logWarnings = true;
        public string playing;

        /// <summary>
        /// A trigger stays set until ResetTrigger, while Unity clears it when a transition consumes
        /// it.
        /// </summary>
        public void SetTrigger(string n) { _params[n] = true; }
        public void ResetTrigger(string n) { _params.Remove(n); }
        public void SetBool(string n, bool value) { _params[n] = value; }
        public bool GetBool(string n) { return _params.TryGetValue(n, out object v) && v is bool b && b; }
        public void SetInteger(string n, int value) { _params[n] = value; }
        public int GetInteger(string n) { return _params.TryGetValue(n, out object v) && v is int i ? i : 0; }
        public void SetFloat(string n, float value) { _params[n] = value; }
        public float GetFloat(string n) { return _params.TryGetValue(n, out object v) && v is float f ? f : 0f; }
        public void Play(string stateName) { playing = stateName; }
        public void Play(string stateName, int layer) { playing = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
        public void Stop() { playing = null; }
        public void Rebind() { }
        public void Update(float deltaTime) { }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool playAutomatically = true;
        public string playing;

        public bool isPlaying { get { return playing != null; } }
        /// <summary>
        /// Both overloads return true even with no clip or an unknown name, while Unity returns
        /// false when there is nothing to play.
        /// </summary>
        public bool Play() { playing = clip != null ? clip.name : string.Empty; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() { playing = null; }
        public void Stop(string n) { if (playing == n) playing = null; }
        public bool IsPlaying(string n) { return playing == n; }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem _ps;

            public float startSizeMultiplier
            {
                get { return _ps._startSizeMultiplier; }
                set { _ps._startSizeMultiplier = value; }
            }

            public float duration { get { return _ps._duration; } }

            public bool loop
            {
                get { return _ps._loop; }
                set { _ps._loop = value; }
            }
        }

        internal float _startSizeMultiplier = 1f;
        internal float _duration = 5f;
        internal bool _loop = true;
        bool _playing;

        public MainModule main { get { return new MainModule { _ps = this }; } }
        public bool isPlaying { get { return _playing; } }
        public bool isStopped { get { return !_playing; } }
        public float duration { get { return _duration; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            _playing = true;
            if (withChildren)
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p._playing = true;
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            _playing = false;
            if (withChildren)
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p._playing = false;
        }

        /// <summary>
        /// Pausing counts as stopped here, so isStopped turns true, while in Unity a paused system
        /// is not stopped.
        /// </summary>
        public void Pause() { _playing = false; }
        public void Clear() { }
        public void Simulate(float t) { }
    }
}
