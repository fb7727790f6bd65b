// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// Attributes, the immediate-mode GUI and Gizmos (draw nothing), TextEditor (a clipboard kept in memory),
// Resources (empty), AndroidJavaObject/Class (the device is not here: every call throws, as it would off Android),
// UnityEngine.Events.UnityAction.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The attributes here are marker types with no behaviour, except RequireComponent:
    /// GameObject.AddComponent reads its Types list and adds any required component that is
    /// missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        /// <summary>
        /// Unity also offers a constructor taking three types; here m_Type2 is set only by
        /// assigning the field directly.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }

        internal Type[] Types()
        {
            return Array.FindAll(new[] { m_Type0, m_Type1, m_Type2 }, t => t != null);
        }
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent() { text = string.Empty; }
        public GUIContent(string text) { this.text = text; }
    }

    public class TextEditor
    {
        // the stand-in's clipboard
        internal static string _clipboard = string.Empty;

        public string text = string.Empty;
        public GUIContent content = new GUIContent();
        int _selectStart, _selectEnd;

        public void OnFocus() { SelectAll(); }

        public void SelectAll()
        {
            _selectStart = 0;
            _selectEnd = text.Length;
        }

        public void Copy() { _clipboard = text.Substring(_selectStart, Math.Min(_selectEnd, text.Length) - _selectStart); }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawGUITexture(Rect screenRect, Texture texture) { }
    }

    // named only in the xLua type lists: nothing loads from Resources
    public static class Resources { }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw NoDevice(); }
        protected AndroidJavaObject() { }

        internal static Exception NoDevice() { return new Exception("AndroidJavaObject: no Android device here"); }

        public void Call(string methodName, params object[] args) { throw NoDevice(); }
        public T Call<T>(string methodName, params object[] args) { throw NoDevice(); }
        public T Get<T>(string fieldName) { throw NoDevice(); }
        public T GetStatic<T>(string fieldName) { throw NoDevice(); }
        public void SetStatic<T>(string fieldName, T val) { throw NoDevice(); }
        public void CallStatic(string methodName, params object[] args) { throw NoDevice(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw NoDevice(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw NoDevice(); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
