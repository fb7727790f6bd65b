// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// The widgets: UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel, UIRoot, UIAtlas,
// UISpriteData. They keep their state (text, sprite, size, depth, colour, alpha, clipping); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    [Serializable]
    public class AnchorPoint
    {
        /// <summary>
        /// AnchorPoint keeps only its pixel offset in this stub, unlike NGUI, where it also holds
        /// the target it is anchored to and the relative position on it.
        /// </summary>
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public Transform cachedTransform { get { return transform; } }

    /// <summary>
    /// UIRect's alpha here always reads 1 and ignores what is set, unlike NGUI, where UIRect is
    /// abstract and each widget or panel keeps its own alpha.
    /// </summary>
    public virtual float alpha { get { return 1f; } set { } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int width = 100;
    public int height = 100;
    public int depth;
    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    // 0..1 from the left and from the bottom
    public Vector2 pivotOffset
    {
        get
        {
            float x = pivot == Pivot.TopLeft || pivot == Pivot.Left || pivot == Pivot.BottomLeft ? 0f
                : pivot == Pivot.TopRight || pivot == Pivot.Right || pivot == Pivot.BottomRight ? 1f : 0.5f;
            float y = pivot == Pivot.BottomLeft || pivot == Pivot.Bottom || pivot == Pivot.BottomRight ? 0f
                : pivot == Pivot.TopLeft || pivot == Pivot.Top || pivot == Pivot.TopRight ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    public Vector2 localSize { get { return new Vector2(width, height); } }

    public Vector3 localCenter
    {
        get
        {
            Vector2 po = pivotOffset;
            return new Vector3((0.5f - po.x) * width, (0.5f - po.y) * height, 0f);
        }
    }

    // the four corners in the widget's own space: bottom-left, top-left, top-right, bottom-right
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * width, y0 = -po.y * height, x1 = x0 + width, y1 = y0 + height;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public Type type = Type.Simple;
    public Flip flip = Flip.Nothing;

    float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    public delegate void OnChangeDelegate();

    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public int fontSize = 16;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public Color effectColor = Color.black;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    // run in the label's next Update after its text changed
    public OnChangeDelegate onChange;

    string mText = string.Empty;
    [NonSerialized] bool mChanged;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = string.Empty;
            if (mText == value) return;
            mText = value;
            mChanged = true;
        }
    }

    public Vector2 printedSize
    {
        get
        {
            UpdateNGUIText();
            return NGUIText.CalculatePrintedSize(mText);
        }
    }

    // makes this label's settings the ones NGUIText measures with
    public void UpdateNGUIText()
    {
        // Only the font size and width reach NGUIText here, unlike NGUI, which also passes the
        // label's font, style, spacing, height and other print settings.
        NGUIText.fontSize = fontSize;
        NGUIText.rectWidth = overflowMethod == Overflow.ResizeFreely ? 0f : width;
    }

    // the link of the [url=...] tag that holds the character at the index, or null
    public string GetUrlAtCharacterIndex(int characterIndex)
    {
        if (characterIndex < 0 || characterIndex >= mText.Length) return null;
        int start = mText.LastIndexOf("[url=", characterIndex, StringComparison.Ordinal);
        if (start < 0) return null;
        start += 5;
        int end = mText.IndexOf(']', start);
        if (end < 0) return null;
        int close = mText.IndexOf("[/url]", start, StringComparison.Ordinal);
        if (close >= 0 && close < characterIndex) return null;
        return mText.Substring(start, end - start);
    }

    // the index in the text of the character under the world point (the nearest on its line when not
    // precise), or -1; the [..] symbols take no room, as when printed
    public int GetCharacterIndexAtPosition(Vector3 worldPos, bool precise)
    {
        Vector3 p = transform.InverseTransformPoint(worldPos) - localCorners[1];
        UpdateNGUIText();
        BetterList<Vector3> verts = new BetterList<Vector3>();
        BetterList<int> indices = new BetterList<int>();
        NGUIText.PrintApproximateCharacterPositions(NGUIText.StripSymbols(mText), verts, indices);
        int shown = -1;
        float best = float.MaxValue;
        for (int i = 0; i < indices.size; i++)
        {
            Vector3 left = verts[i * 2], right = verts[i * 2 + 1];
            if (p.y > left.y || p.y < left.y - fontSize) continue;
            float d = p.x < left.x ? left.x - p.x : Mathf.Max(0f, p.x - right.x);
            if (d < best && (!precise || d == 0f))
            {
                best = d;
                shown = indices[i];
            }
        }
        return shown < 0 ? -1 : NGUIText.IndexWithSymbols(mText, shown);
    }

    void Update()
    {
        if (!mChanged) return;
        mChanged = false;
        if (onChange != null) onChange();
    }
}

public class UIDrawCall
{
    /// <summary>
    /// UIDrawCall is a plain class holding only the clipping modes in this stub, unlike NGUI, where
    /// it is a component that builds and renders the meshes.
    /// </summary>
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : UIRect
{
    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;

    float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public float width { get { return GetViewSize().x; } }

    // the clip region's size; an unclipped panel sees the whole screen in the root's pixels
    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float h = root != null ? root.activeHeight : Screen.height;
        return new Vector2(h * Screen.width / Screen.height, h);
    }
}

// The root of the interface: its scale makes the virtual height activeHeight span -1..1 in world units.
public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Constrained;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible || (scalingStyle == Scaling.ConstrainedOnMobiles && !Application.isMobilePlatform))
                return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
            float screenAspect = (float)Screen.width / Screen.height;
            float aspect = (float)manualWidth / manualHeight;
            if (fitWidth && (!fitHeight || screenAspect < aspect))
                return Mathf.RoundToInt(manualWidth / screenAspect);
            return manualHeight;
        }
    }

    void Awake() { UpdateScale(); }

    void Update() { UpdateScale(); }

    void UpdateScale()
    {
        float s = 2f / activeHeight;
        if (transform.localScale.x != s) transform.localScale = new Vector3(s, s, s);
    }
}

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in spriteList)
            if (s != null && s.name == name) return s;
        return null;
    }
}

/// <summary>
/// UIFont has no members in this stub, unlike NGUI, where it carries the font's atlas, material and
/// sizes.
/// </summary>
public class UIFont : MonoBehaviour { }
