// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// NGUITools (children, layers, activation), NGUIMath (widget bounds, screen to interface pixels) and
// NGUIText (symbol stripping and an approximate measure of text: nothing is rendered).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
    public delegate void AddChildCallBack(GameObject go, GameObject parent);

    // called with each object AddChild made and its parent
    public static AddChildCallBack addChildCallBack;

    // a copy of the prefab under the parent, at the parent's origin, on the parent's layer
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = parent != null ? Object.Instantiate(prefab, parent.transform) : Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        if (addChildCallBack != null) addChildCallBack(go, parent);
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
    }

    // the children leave the parent at once and are destroyed at the end of the frame
    public static void DestroyChildren(this Transform t)
    {
        if (t == null) return;
        foreach (Transform child in t)
        {
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    // min and max included
    public static int RandomRange(int min, int max)
    {
        if (min >= max) return min;
        return Random.Range(min, max + 1);
    }

    // a box collider sized to the widgets of the object
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Object.FindObjectsOfType<Camera>())
            if (cam.enabled && (cam.cullingMask & mask) != 0) return cam;
        return null;
    }
}

public static class NGUIMath
{
    // the widgets at and under the transform, in world space; zero size when there are none
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        return Calculate(trans, null);
    }

    // the widgets at and under the transform, in its own space
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return Calculate(trans, trans);
    }

    static Bounds Calculate(Transform trans, Transform relativeTo)
    {
        if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = w.transform.TransformPoint(corner);
                if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }

    // The interface camera looks at the root: the screen's height spans -1..1 in world units around the
    // origin. A screen point in the space of relativeTo.
    public static Vector3 ScreenToPixels(Vector2 pos, Transform relativeTo)
    {
        float aspect = (float)Screen.width / Screen.height;
        Vector3 world = new Vector3((pos.x / Screen.width * 2f - 1f) * aspect, pos.y / Screen.height * 2f - 1f, 0f);
        return relativeTo == null ? world : relativeTo.InverseTransformPoint(world);
    }

    // a screen point in the space of relativeTo's parent
    public static Vector3 ScreenToParentPixels(Vector2 pos, Transform relativeTo)
    {
        return ScreenToPixels(pos, relativeTo != null ? relativeTo.parent : null);
    }
}

public static class NGUIText
{
    // set by UILabel.UpdateNGUIText: the measures below use that label's font size and width
    public static int fontSize = 16;
    public static float rectWidth;

    static readonly Regex mSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bBiIuUsScC]|/?sub|/?sup|url=[^\]]*|/url)\]");

    // the text without its [..] colour and style symbols
    public static string StripSymbols(string text)
    {
        return text == null ? null : mSymbols.Replace(text, string.Empty);
    }

    // the index in the text of its character that stands at the index in the text without symbols
    public static int IndexWithSymbols(string text, int strippedIndex)
    {
        int pos = 0;
        foreach (Match m in mSymbols.Matches(text))
        {
            if (strippedIndex < m.Index - pos) break;
            strippedIndex -= m.Index - pos;
            pos = m.Index + m.Length;
        }
        return pos + strippedIndex;
    }

    // a wide character takes the font size, a narrow (ASCII) one half of it
    static float CharWidth(char c) { return c < 128 ? fontSize * 0.5f : fontSize; }

    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        BetterList<Vector3> verts = new BetterList<Vector3>();
        BetterList<int> indices = new BetterList<int>();
        PrintApproximateCharacterPositions(StripSymbols(text), verts, indices);
        float w = 0f, minY = 0f;
        foreach (Vector3 v in verts)
        {
            w = Mathf.Max(w, v.x);
            minY = Mathf.Min(minY, v.y);
        }
        return new Vector2(w, fontSize - minY);
    }

    // for each character its left and right edge on its line (two vertices) and its index; lines wrap
    // at rectWidth when it is set
    public static void PrintApproximateCharacterPositions(string text, BetterList<Vector3> verts, BetterList<int> indices)
    {
        if (string.IsNullOrEmpty(text)) return;
        float x = 0f, y = 0f;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\n')
            {
                x = 0f;
                y -= fontSize;
                continue;
            }
            float w = CharWidth(c);
            if (rectWidth > 0f && x > 0f && x + w > rectWidth)
            {
                x = 0f;
                y -= fontSize;
            }
            verts.Add(new Vector3(x, y));
            verts.Add(new Vector3(x + w, y));
            indices.Add(i);
            x += w;
        }
    }
}
