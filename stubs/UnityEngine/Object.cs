// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// Object: the base of every engine object (name, Instantiate, Destroy, Find, the destroyed-is-null test).
// Instantiate copies the fields the engine would keep in a saved object: in the game's classes those
// public or [SerializeField] and not [NonSerialized]; in the stand-ins' own classes (UnityEngine, NGUI)
// every instance field not [NonSerialized] or readonly. Kept are values, strings, [Serializable] classes,
// engine objects (re-pointed to the copies when they lie inside the copied tree), and arrays and lists
// of them; other fields (delegates, dictionaries, ...) keep the copy's own initial value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int _nextId = 1;
        internal int _id = _nextId++;
        internal bool _destroyed;
        string _name = string.Empty;

        public virtual string name
        {
            get { return _name; }
            set { _name = value ?? string.Empty; }
        }

        public int GetInstanceID() { return _id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return _id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

        internal static bool Alive(Object o) { return (object)o != null && !o._destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // ---------------------------------------------------------------- Destroy
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineHost.ScheduleDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }
        /// <summary>
        /// The allowDestroyingAssets argument is ignored in this stub, unlike Unity, which refuses
        /// to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineHost.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects: " + go.name);
            else go._keepOnLoad = true;
        }

        // ---------------------------------------------------------------- Find
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindAll(type)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in FindAll(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return new List<Object>(FindAll(type)).ToArray();
        }

        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { yield return go; continue; }
                foreach (Component c in go._components)
                {
                    if (type.IsInstanceOfType(c) && !c._destroyed) yield return c;
                }
            }
        }

        // ---------------------------------------------------------------- Instantiate
        public static Object Instantiate(Object original) { return Clone(original, null, false, Vector3.zero, Quaternion.identity, false); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, Vector3.zero, Quaternion.identity, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, false, Vector3.zero, Quaternion.identity, instantiateInWorldSpace); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation, true); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation, true); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

        static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation, bool worldSpace)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // an asset (texture, material, text ...): a shallow copy named like the engine names copies
                Object copy = (Object)CloneFields(original, new Dictionary<object, object>(), true);
                // The copy made above shares every reference-typed field (arrays, lists, nested
                // objects) with the original, whereas Unity's copy of an asset holds its own data.
                copy._id = _nextId++;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject go = CopyTree(srcGo, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            go.name = srcGo.name + "(Clone)";
            Transform t = go.transform;
            if (parent != null) t.SetParent(parent, worldSpace);
            if (placed) { t.position = position; t.rotation = rotation; }
            EngineHost.Enter(go);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, true);
            map[src] = go;
            go.layer = src.layer;
            go._activeSelf = src._activeSelf;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t._localPosition = st._localPosition;
            t._localRotation = st._localRotation;
            t._localScale = st._localScale;
            foreach (Component c in src._components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                if (c is Behaviour b) ((Behaviour)copy)._enabled = b._enabled;
                map[c] = copy;
            }
            foreach (Transform child in st._children)
            {
                GameObject cgo = CopyTree(child.gameObject, map);
                cgo.transform._parent = t;
                t._children.Add(cgo.transform);
            }
            return go;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                string asm = t.Assembly.GetName().Name;
                bool own = asm == "UnityEngine" || asm == "NGUI";
                // the base types' bookkeeping is never copied
                if (own && (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                    || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(GameObject))) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (own ? !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) : IsSerialized(f)) yield return f;
            }
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                if (CopyValue(f.FieldType, v, map, out object copy)) f.SetValue(dst, copy);
            }
        }

        static object CloneFields(object src, Dictionary<object, object> map, bool all)
        {
            object dst = Activator.CreateInstance(src.GetType(), true);
            if (all)
            {
                for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsStatic && !f.IsInitOnly) f.SetValue(dst, f.GetValue(src));
            }
            else CopyFields(src, dst, map);
            return dst;
        }

        // the declared types the engine keeps: values, strings, engine objects, [Serializable] classes,
        // and arrays and lists of them
        static bool Keeps(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Keeps(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Keeps(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
        }

        // false: a field the engine does not keep; the copy keeps its own value
        static bool CopyValue(Type type, object v, Dictionary<object, object> map, out object copy)
        {
            copy = v;
            if (!Keeps(type)) return false;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out object mapped)) copy = mapped;
                return true;
            }
            if (v is Array a)
            {
                Type et = type.GetElementType();
                Array na = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    CopyValue(et, a.GetValue(i), map, out object e);
                    na.SetValue(e, i);
                }
                copy = na;
                return true;
            }
            if (v is IList l)
            {
                Type et = type.GetGenericArguments()[0];
                IList nl = (IList)Activator.CreateInstance(type);
                foreach (object item in l)
                {
                    CopyValue(et, item, map, out object e);
                    nl.Add(e);
                }
                copy = nl;
                return true;
            }
            copy = CloneFields(v, map, false);
            return true;
        }
    }
}
