// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// Layout: UIGrid and UITable place their active children on Reposition (at Start, and in the Update after
// repositionNow is set); UIScrollView moves its panel and clip offset; UIDragScrollView hands drags to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical }

    public enum Sorting { None, Alphabetic }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    // cells per line; 0 puts all in one line
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public OnReposition onReposition;

    List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (t.gameObject.activeSelf) list.Add(t);
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        trans.parent = transform;
        Reposition();
    }

    // the first cell at the grid's origin, lines going right and down
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            int col = arrangement == Arrangement.Horizontal ? along : across;
            int row = arrangement == Arrangement.Horizontal ? across : along;
            Transform t = list[i];
            t.localPosition = new Vector3(cellWidth * col, -cellHeight * row, t.localPosition.z);
        }
        if (onReposition != null) onReposition();
    }

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) Reposition();
    }
}

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Sorting { None, Alphabetic }

    // cells per row; 0 puts all in one row
    public int columns;
    public Sorting sorting = Sorting.None;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;
    public OnReposition onReposition;

    List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (t.gameObject.activeSelf) list.Add(t);
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    // each child sized by its widgets; the columns as wide as their widest cell, the rows as high as their
    // highest, each cell's top left at its slot
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Math.Max(list.Count, 1);
        Bounds[] bounds = new Bounds[list.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
        }
        float y = 0f;
        for (int r = 0; r < rowHeight.Length; r++)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < list.Count; c++)
            {
                int i = r * cols + c;
                Transform t = list[i];
                Vector3 s = t.localScale;
                t.localPosition = new Vector3(x + padding.x - bounds[i].min.x * s.x, y - padding.y - bounds[i].max.y * s.y, t.localPosition.z);
                x += colWidth[c] + padding.x * 2f;
            }
            y -= rowHeight[r] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) Reposition();
    }
}

// Moves the UIPanel on its object: the panel shifts by the move and its clip offset by the opposite, so the
// clip region stays on the screen while the content scrolls under it.
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;

    [NonSerialized] bool mCaptured;
    [NonSerialized] Vector3 mStartPos;
    [NonSerialized] Vector2 mStartOffset;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    public bool canMoveHorizontally
    {
        get { return movement != Movement.Vertical; }
    }

    public bool canMoveVertically
    {
        get { return movement != Movement.Horizontal; }
    }

    void Awake() { Capture(); }

    void Capture()
    {
        if (mCaptured) return;
        mCaptured = true;
        mStartPos = transform.localPosition;
        UIPanel p = panel;
        if (p != null) mStartOffset = p.clipOffset;
    }

    // back to where the view started
    public void ResetPosition()
    {
        Capture();
        Vector3 d = mStartPos - transform.localPosition;
        MoveRelative(d);
        UIPanel p = panel;
        if (p != null) p.clipOffset = mStartOffset;
    }

    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
    }

    // a drag by the delta along the directions the view moves in
    public void Drag(Vector2 delta)
    {
        Vector3 d = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        if (d != Vector3.zero) MoveRelative(d);
    }

    // the content is not measured: there is nothing to pull back
    public bool RestrictWithinBounds(bool instant) { return false; }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    protected virtual void OnPress(bool pressed)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null && enabled) scrollView.Drag(delta);
    }
}
