// Stand-in for the Unity engine (UnityEngine): not the engine. EngineHost is the stand-in's own class,
// not an engine name: the host (stubs/Player, the tests) drives the engine through it.
//
// Host API:
//   static void RunFrame(float deltaTime)   one frame: pending scene load, Start of new behaviours,
//                                           FixedUpdate, Update, Invoke, coroutines, LateUpdate,
//                                           end-of-frame coroutines, then the destroys due.
//   static bool quitRequested               set by Application.Quit (OnApplicationQuit is sent in that frame).
//   static void PressKey(KeyCode key)       the key goes down in the next frame (GetKeyDown, GetKey) and
//                                           up in the one after (GetKeyUp).
//   static void SetInputString(string s)    Input.inputString for the next frame.
//   static void SetAxis(string name, float value)    Input.GetAxis / GetButton.
//   static void SetMousePosition(Vector3 position)   Input.mousePosition.
//   static void SetScreenSize(int width, int height) Screen.width / height.
//   static Type FindType(string name)       a type by full or simple name across the loaded assemblies.
//
// The life cycle: Awake when a behaviour is added to an active object or when its object first becomes
// active in the hierarchy; OnEnable/OnDisable as it becomes active and enabled or stops being so; Start
// before its first Update; OnDestroy when destroyed if it was awoken. Objects loaded as assets (views
// read from bundles) are outside the scene and get none of this until Instantiate copies them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> _scene = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Invocation> _invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyCode> _pressed = new List<KeyCode>();
        static string _nextInputString = string.Empty;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> _methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        internal static string _pendingScene;
        internal static AsyncOperation _pendingSceneOp;
        internal static float _levelLoadTime;
        static bool _quitSent;

        public static bool quitRequested;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
        }

        // ---------------------------------------------------------------- host API
        public static void PressKey(KeyCode key) { _pressed.Add(key); }
        public static void SetInputString(string s) { _nextInputString = s ?? string.Empty; }
        public static void SetAxis(string name, float value) { Input._axes[name] = value; }
        public static void SetMousePosition(Vector3 position) { Input._mousePosition = position; }
        public static void SetScreenSize(int width, int height) { Screen._width = width; Screen._height = height; }

        public static void RunFrame(float deltaTime)
        {
            Time._frameCount++;
            Time._unscaledDeltaTime = deltaTime;
            Time._unscaledTime += deltaTime;
            // Nothing caps this step. Unity limits Time.deltaTime to Time.maximumDeltaTime, while
            // here a long host step passes through whole.
            Time._deltaTime = deltaTime * Time.timeScale;
            Time._time += Time._deltaTime;

            // keys: pressed last frame go up now; queued ones go down
            Input._up.Clear();
            foreach (KeyCode k in Input._down) { Input._held.Remove(k); Input._up.Add(k); }
            Input._down.Clear();
            foreach (KeyCode k in _pressed) { Input._down.Add(k); Input._held.Add(k); }
            _pressed.Clear();
            Input._inputString = _nextInputString;
            _nextInputString = string.Empty;

            if (_pendingScene != null) SceneManagement.SceneManager.LoadNow();

            RunStarts();
            // FixedUpdate runs exactly once per frame whatever the step, while Unity runs it zero
            // or more times to keep pace with Time.fixedDeltaTime.
            foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in Running()) Call(b, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour b in Running()) Call(b, "LateUpdate");
            RunCoroutines(true);

            for (int i = 0; i < _destroys.Count; i++)
            {
                if (_destroys[i].Value > Time.time) continue;
                Object o = _destroys[i].Key;
                _destroys.RemoveAt(i--);
                DestroyNow(o);
            }

            if (!quitRequested) _quitSent = false;
            else if (!_quitSent)
            {
                _quitSent = true;
                foreach (GameObject go in SceneObjects())
                    foreach (Component c in go._components.ToArray())
                        if (c is MonoBehaviour && Object.Alive(c)) Call(c, "OnApplicationQuit");
            }
        }

        // ---------------------------------------------------------------- scene
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> list = new List<GameObject>(_scene.Count);
            foreach (GameObject go in _scene)
                if (!go._destroyed) list.Add(go);
            return list;
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in SceneObjects())
                if (go.transform._parent == null) list.Add(go);
            return list;
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform._children.ToArray()) Subtree(c.gameObject, list);
        }

        // brings an object built outside the scene (with its children) into it
        internal static void Enter(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            Subtree(root, all);
            foreach (GameObject go in all)
            {
                if (go._inScene) continue;
                go._inScene = true;
                _scene.Add(go);
            }
            foreach (GameObject go in all)
                if (go.activeInHierarchy) Activate(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.gameObject.activeInHierarchy) return;
            Awake(c);
            Enable(c);
        }

        internal static void ChangeActive(GameObject root, Action change)
        {
            if (!root._inScene) { change(); return; }
            List<GameObject> all = new List<GameObject>();
            Subtree(root, all);
            bool[] before = new bool[all.Count];
            for (int i = 0; i < all.Count; i++) before[i] = all[i].activeInHierarchy;
            change();
            for (int i = 0; i < all.Count; i++)
            {
                bool after = all[i].activeInHierarchy;
                if (after == before[i] || all[i]._destroyed) continue;
                if (after) Activate(all[i]);
                else Deactivate(all[i]);
            }
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                if (c._destroyed || !go.activeInHierarchy) continue;
                Awake(c);
                Enable(c);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                Disable(c);
                if (c is MonoBehaviour m) StopCoroutines(m, null, null, null);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b._gameObject == null || !b._gameObject._inScene || !b._gameObject.activeInHierarchy || !b._awoken) return;
            if (b._enabled) Enable(b);
            else Disable(b);
        }

        static void Awake(Component c)
        {
            if (c._awoken) return;
            c._awoken = true;
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        static void Enable(Component c)
        {
            if (!(c is Behaviour b) || !b._enabled || b._live || b._destroyed) return;
            b._live = true;
            if (b is MonoBehaviour) Call(b, "OnEnable");
        }

        static void Disable(Component c)
        {
            if (!(c is Behaviour b) || !b._live) return;
            b._live = false;
            if (b is MonoBehaviour) Call(b, "OnDisable");
        }

        // behaviours that take Update: started, enabled, on active objects
        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go._components)
                    if (c is MonoBehaviour m && m._started && m._live && !m._destroyed) list.Add(m);
            return list;
        }

        static void RunStarts()
        {
            while (true)
            {
                List<MonoBehaviour> list = new List<MonoBehaviour>();
                foreach (GameObject go in SceneObjects())
                    foreach (Component c in go._components)
                        if (c is MonoBehaviour m && !m._started && m._live && !m._destroyed) list.Add(m);
                if (list.Count == 0) return;
                foreach (MonoBehaviour m in list)
                {
                    if (m._started || !m._live || m._destroyed) continue;
                    m._started = true;
                    if (Call(m, "Start") is IEnumerator e) StartCoroutine(m, e, null);
                }
            }
        }

        // ---------------------------------------------------------------- destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            _destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                if (go._asset && !go._inScene)
                {
                    Debug.LogError("Destroying assets is not permitted to avoid data loss: " + go.name);
                    return;
                }
                List<GameObject> all = new List<GameObject>();
                Subtree(go, all);
                foreach (GameObject g in all)
                    foreach (Component c in g._components.ToArray()) Disable(c);
                foreach (GameObject g in all)
                    foreach (Component c in g._components.ToArray())
                        if (c is MonoBehaviour && c._awoken && !c._destroyed) Call(c, "OnDestroy");
                Transform p = go.transform._parent;
                if (p != null) p._children.Remove(go.transform);
                go.transform._parent = null;
                foreach (GameObject g in all)
                {
                    g._destroyed = true;
                    foreach (Component c in g._components) c._destroyed = true;
                    _scene.Remove(g);
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                Disable(c);
                if (c is MonoBehaviour && c._awoken) Call(c, "OnDestroy");
                c._destroyed = true;
                if (c._gameObject != null) c._gameObject._components.Remove(c);
            }
            else obj._destroyed = true;
        }

        // ---------------------------------------------------------------- messages
        static MethodInfo[] Methods(Type type, string name)
        {
            if (!_methods.TryGetValue(type, out Dictionary<string, MethodInfo[]> byName))
                _methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            if (byName.TryGetValue(name, out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
                        && list.TrueForAll(o => o.GetBaseDefinition() != m.GetBaseDefinition())) list.Add(m);
            return byName[name] = list.ToArray();
        }

        // calls the named method (public or not, 0 or 1 argument); null when there is none
        internal static object CallMethod(object target, string name, object value, out bool found)
        {
            found = false;
            MethodInfo[] ms = Methods(target.GetType(), name);
            MethodInfo pick = null;
            // with a value the one-argument method that takes it comes first, without one the no-argument method
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                bool takes = ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value));
                if (ps.Length == (value == null ? 0 : 1) && (ps.Length == 0 || takes)) { pick = m; break; }
                if (pick == null && (ps.Length == 0 || takes)) pick = m;
            }
            if (pick == null) return null;
            found = true;
            try
            {
                return pick.Invoke(target, pick.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static object Call(Component c, string name) { return CallMethod(c, name, null, out bool found); }

        internal static bool CallMessage(Component c, string name, object value)
        {
            object r = CallMethod(c, name, value, out bool found);
            if (r is IEnumerator e && c is MonoBehaviour m && m.gameObject.activeInHierarchy) StartCoroutine(m, e, name);
            return found;
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner._gameObject == null || !owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { _owner = owner, _routine = routine, _methodName = methodName };
            co._stack.Push(routine);
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co._waitFor = null;
            while (co._stack.Count > 0 && !co._done)
            {
                IEnumerator top = co._stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved) { co._stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator nested) { co._stack.Push(nested); continue; }
                co._waitFor = cur;
                co._waitFrame = Time.frameCount;
                if (cur is WaitForSeconds w) co._waitUntil = Time.time + w._seconds;
                return;
            }
            co._done = true;
            _coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co._waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co._waitUntil;
            if (w is Coroutine c) return c._done;
            if (w is AsyncOperation a) return a.isDone;
            return Time.frameCount > co._waitFrame;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co._done) continue;
                if (co._owner._destroyed) { co._done = true; _coroutines.Remove(co); continue; }
                if (Ready(co, endOfFrame)) Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine co, IEnumerator routine, string methodName)
        {
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (c._owner != owner) continue;
                if (co != null && c != co) continue;
                if (routine != null && c._routine != routine) continue;
                if (methodName != null && c._methodName != methodName) continue;
                c._done = true;
                _coroutines.Remove(c);
            }
        }

        // ---------------------------------------------------------------- Invoke
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            _invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            _invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return _invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in _invokes.ToArray())
            {
                if (!_invokes.Contains(inv) || inv.time > Time.time) continue;
                if (inv.owner._destroyed) { _invokes.Remove(inv); continue; }
                if (inv.repeat > 0f) inv.time += inv.repeat;
                else _invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        // ---------------------------------------------------------------- types by name
        public static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (_types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null) return _types[name] = t;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) return _types[name] = t;
            }
            return null;
        }
    }
}
