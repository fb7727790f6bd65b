// Stand-in for the Unity engine (UnityEngine): not the engine; the stand-in's own reader of views
// (.prefab and .scene files), the text format of the stand-in bundles:
//   a line per object or component, indented 2 spaces per level; indent 0 starts a root object;
//   "+Type {json}" adds a component (type by simple name across the loaded assemblies; a type the object
//   already has, such as Transform, is set instead, unless an earlier line of the object names it: so two
//   lines of a type give two components) to the object one level up, the JSON setting fields
//   or settable properties by name; any other line is a child object, inactive when it starts with "-"
//   (a name in double quotes is taken as it is, so "-name" is an active object named -name);
//   "#" starts a comment line. Values: numbers, strings, bools, enums (name or number), arrays and lists,
//   Vector2/3/4, Quaternion, Color, Rect as arrays, nested classes as objects, and engine objects as
//   "@path/inside/the/view" ("@" alone = the root), resolved by the field's type.
// The objects are built outside the scene; the caller brings them in (scenes) or keeps them as assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class ViewReader
    {
        internal static List<GameObject> Read(string text, string source)
        {
            List<GameObject> roots = new List<GameObject>();
            List<GameObject> levels = new List<GameObject>();
            List<KeyValuePair<Component, string>> values = new List<KeyValuePair<Component, string>>();
            Dictionary<Component, GameObject> rootOf = new Dictionary<Component, GameObject>();
            HashSet<Component> listed = new HashSet<Component>();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                string body = line.TrimStart(' ');
                if (body.Trim().Length == 0 || body.StartsWith("#")) continue;
                body = body.TrimEnd();
                int level = (line.Length - line.TrimStart(' ').Length) / 2;
                if (body.StartsWith("+"))
                {
                    if (level < 1 || level - 1 >= levels.Count) throw new FormatException(source + ":" + (n + 1) + ": component without an object");
                    GameObject go = levels[level - 1];
                    int space = body.IndexOf(' ');
                    string typeName = space < 0 ? body.Substring(1) : body.Substring(1, space - 1);
                    string json = space < 0 ? null : body.Substring(space + 1).Trim();
                    Type type = EngineHost.FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError(source + ":" + (n + 1) + ": no component type " + typeName);
                        continue;
                    }
                    Component c = Array.Find(go.GetComponents(type), k => k.GetType() == type && !listed.Contains(k));
                    if (c == null) c = go.AddComponent(type);
                    listed.Add(c);
                    if (!string.IsNullOrEmpty(json))
                    {
                        values.Add(new KeyValuePair<Component, string>(c, json));
                        rootOf[c] = levels[0];
                    }
                    continue;
                }
                bool inactive = body.StartsWith("-");
                string objName = inactive ? body.Substring(1).Trim() : body;
                if (objName.Length > 1 && objName.StartsWith("\"") && objName.EndsWith("\""))
                {
                    objName = objName.Substring(1, objName.Length - 2);
                }
                GameObject obj = new GameObject(objName, true);
                obj._activeSelf = !inactive;
                if (level == 0) roots.Add(obj);
                else
                {
                    if (level - 1 >= levels.Count) throw new FormatException(source + ":" + (n + 1) + ": indent skips a level");
                    Transform p = levels[level - 1].transform;
                    obj.transform._parent = p;
                    p._children.Add(obj.transform);
                }
                if (levels.Count > level) levels.RemoveRange(level, levels.Count - level);
                levels.Add(obj);
            }
            foreach (KeyValuePair<Component, string> v in values)
            {
                using (JsonDocument doc = JsonDocument.Parse(v.Value))
                    SetMembers(v.Key, doc.RootElement, new Context { root = rootOf[v.Key], roots = roots });
            }
            return roots;
        }

        class Context
        {
            public GameObject root;
            public List<GameObject> roots;
        }

        static void SetMembers(object target, JsonElement obj, Context ctx)
        {
            foreach (JsonProperty p in obj.EnumerateObject())
            {
                if (target is Component c && p.Name == "layer") { c.gameObject.layer = p.Value.GetInt32(); continue; }
                MemberInfo m = FindMember(target.GetType(), p.Name);
                if (m == null)
                {
                    Debug.LogWarning("view: " + target.GetType().Name + " has no field " + p.Name);
                    continue;
                }
                if (m is FieldInfo f) f.SetValue(target, Convert(p.Value, f.FieldType, ctx));
                else
                {
                    PropertyInfo prop = (PropertyInfo)m;
                    prop.SetValue(target, Convert(p.Value, prop.PropertyType, ctx));
                }
            }
        }

        static MemberInfo FindMember(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null && !f.IsInitOnly) return f;
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        static float F(JsonElement e, int i) { return e.GetArrayLength() > i ? e[i].GetSingle() : 0f; }

        static object Convert(JsonElement e, Type type, Context ctx)
        {
            if (e.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (type == typeof(bool)) return e.ValueKind == JsonValueKind.Number ? e.GetInt32() != 0 : e.GetBoolean();
            if (type.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.Number) return Enum.ToObject(type, e.GetInt64());
                return Enum.Parse(type, e.GetString(), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                object n = e.ValueKind == JsonValueKind.String ? (object)e.GetString() : e.GetDouble();
                return System.Convert.ChangeType(n, type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Vector2)) return new Vector2(F(e, 0), F(e, 1));
            if (type == typeof(Vector3)) return new Vector3(F(e, 0), F(e, 1), F(e, 2));
            if (type == typeof(Vector4)) return new Vector4(F(e, 0), F(e, 1), F(e, 2), F(e, 3));
            if (type == typeof(Quaternion)) return e.GetArrayLength() == 3 ? Quaternion.Euler(F(e, 0), F(e, 1), F(e, 2)) : new Quaternion(F(e, 0), F(e, 1), F(e, 2), F(e, 3));
            if (type == typeof(Rect)) return new Rect(F(e, 0), F(e, 1), F(e, 2), F(e, 3));
            if (type == typeof(Color)) return new Color(F(e, 0), F(e, 1), F(e, 2), e.GetArrayLength() > 3 ? F(e, 3) : 1f);
            if (type == typeof(Color32)) return (Color32)new Color(F(e, 0) / 255f, F(e, 1) / 255f, F(e, 2) / 255f, e.GetArrayLength() > 3 ? F(e, 3) / 255f : 1f);
            if (typeof(Object).IsAssignableFrom(type)) return Reference(e.GetString(), type, ctx);
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                Array a = Array.CreateInstance(et, e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray()) a.SetValue(Convert(item, et, ctx), i++);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                IList l = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in e.EnumerateArray()) l.Add(Convert(item, et, ctx));
                return l;
            }
            if (type == typeof(object))
            {
                switch (e.ValueKind)
                {
                    case JsonValueKind.String: return e.GetString();
                    case JsonValueKind.Number: return e.TryGetInt32(out int i) ? (object)i : e.GetDouble();
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    default: return e.GetRawText();
                }
            }
            object o = Activator.CreateInstance(type, true);
            SetMembers(o, e, ctx);
            return o;
        }

        static Object Reference(string path, Type type, Context ctx)
        {
            if (path == null || !path.StartsWith("@")) throw new FormatException("view: a reference is \"@path\", not " + path);
            path = path.Substring(1);
            Transform t = path.Length == 0 ? ctx.root.transform : ctx.root.transform.Find(path);
            if (t == null)
            {
                // in a view with several roots the path may start at another root
                string[] parts = path.Split(new[] { '/' }, 2);
                foreach (GameObject r in ctx.roots)
                    if (r.name == parts[0]) { t = parts.Length == 1 ? r.transform : r.transform.Find(parts[1]); if (t != null) break; }
            }
            if (t == null)
            {
                Debug.LogWarning("view: no object at @" + path);
                return null;
            }
            if (type == typeof(GameObject)) return t.gameObject;
            if (type == typeof(Transform) || type == typeof(Object) || type == typeof(Component)) return type == typeof(Object) ? (Object)t.gameObject : t;
            return t.gameObject.GetComponent(type);
        }
    }
}
