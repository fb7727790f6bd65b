// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// UICamera: the event source. Nothing is hit-tested; the host delivers touches to objects itself:
//   static bool UICamera.Click(string path)        find the active object by path (GameObject.Find) and click it
//   static void UICamera.Click(GameObject go)      OnPress(true), OnPress(false), OnClick to its components
//   static void UICamera.Press(GameObject go, bool pressed)   OnPress(pressed)
//   static void UICamera.Drag(GameObject go, Vector2 delta)   OnDrag(delta)
// An object whose collider is switched off takes no touch.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public GameObject current;
    }

    public delegate void VoidDelegate(GameObject go);

    // run on every click, after the clicked object's handlers
    public static VoidDelegate onClick;

    public static MouseOrTouch currentTouch;
    public static Vector2 lastEventPosition;
    public static Vector3 lastWorldPosition;

    public static bool Click(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null || !Touchable(go)) return false;
        Click(go);
        return true;
    }

    public static void Click(GameObject go)
    {
        if (!Touchable(go)) return;
        Press(go, true);
        Press(go, false);
        if (go == null || !go.activeInHierarchy) return;
        Begin(go);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        if (onClick != null) onClick(go);
        currentTouch = null;
    }

    public static void Press(GameObject go, bool pressed)
    {
        if (!Touchable(go)) return;
        Begin(go);
        if (pressed && UIInput.selection != null && UIInput.selection.gameObject != go) UIInput.selection = null;
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        currentTouch = null;
    }

    public static void Drag(GameObject go, Vector2 delta)
    {
        if (!Touchable(go)) return;
        Begin(go);
        currentTouch.delta = delta;
        currentTouch.pos += delta;
        lastEventPosition = currentTouch.pos;
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        currentTouch = null;
    }

    static bool Touchable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.GetComponent<Collider>();
        return c == null || c.enabled;
    }

    // the touch sits on the object's position on the screen
    static void Begin(GameObject go)
    {
        Vector3 w = go.transform.position;
        float aspect = (float)Screen.width / Screen.height;
        Vector2 pos = new Vector2((w.x / aspect + 1f) * 0.5f * Screen.width, (w.y + 1f) * 0.5f * Screen.height);
        currentTouch = new MouseOrTouch { pos = pos, current = go };
        lastEventPosition = pos;
        lastWorldPosition = w;
    }
}
