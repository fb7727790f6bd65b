/*
 * Makes an NGUI label's [url=...] link clickable and underlined. Awake ensures a UILabel and a
 * BoxCollider sized to the label exist, then wraps the first link in [u]...[/u] now and on every
 * text change. OnClick finds the url under the last touch position, strips its first and last
 * characters and opens the rest through the SDK's web view.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NGUILabelHyperText : MonoBehaviour
{
    const string URL_PRE = "[url= ";
    const string URL_PRE2 = "[url=";
    const string URL_MID = "\"]";
    const string URL_AFT = "[/url]";
    BoxCollider _bc;
    string _url = string.Empty;
    private BetterList<Vector3> mTempVerts = new BetterList<Vector3>();
    private BetterList<int> mTempIndices = new BetterList<int>();


    void Awake()
    {
        var label = GetComponent<UILabel>();
        if (label == null)
        {
            label = gameObject.AddComponent<UILabel>();
        }

        _bc = GetComponent<BoxCollider>();
        if (_bc == null)
        {
            _bc = gameObject.AddComponent<BoxCollider>();
            _bc.size = label.localSize;
            _bc.center = label.localCenter;
        }
        initUnderLine();
        // Setting label.text below fires onChange again. That call finds the [u] tag already
        // in place and returns without adding another pair.
        label.onChange = initUnderLine;
    }

    void OnClick()
    {
        UILabel label = GetComponent<UILabel>();
        int linkIndex = label.GetCharacterIndexAtPosition(UICamera.lastWorldPosition, false);
        string txt = label.GetUrlAtCharacterIndex(linkIndex);
        if (string.IsNullOrEmpty(txt)) return;
        txt = txt.Trim();
        if (txt.Length < 2) return;
        // The first and last characters are removed, for example "abc" with wrapping quotes
        // becomes abc; a two-character value leaves an empty string and nothing opens.
        txt = txt.Remove(0, 1);
        txt = txt.Remove(txt.Length - 1, 1);
        if (!string.IsNullOrEmpty(txt))
        {
            FNSdk.Instance().openWeb(txt);
            MyLog.LogNormal(txt);
        }
    }

    public void initUnderLine()
    {

        UILabel label = GetComponent<UILabel>();
        string text = label.text;
        int linkIndex = label.text.IndexOf("http://");
        // Tries "[url= " with a space first, then "[url="; only the first link in the text is
        // handled.
        int startPos = text.IndexOf(URL_PRE);
        if (startPos < 0)
        {
            startPos = text.IndexOf(URL_PRE2);
        }
        if (startPos < 0)
        {
            return;
        }
        // Ordinal compare of the three characters just before the tag.
        if (startPos >= 3 && string.CompareOrdinal(text, startPos - 3, "[u]", 0, 3) == 0)
        {
            return;
        }
        text = text.Insert(startPos, "[u]");
        // Example: [url=x]go[/url] becomes [u][url=x]go[/url][/u].
        int aftPos = text.IndexOf(URL_AFT);
        text = text.Insert(aftPos + URL_AFT.Length, "[/u]");
        label.text = text;
    }

    int getLineNum()
    {
        Vector3[] verts = mTempVerts.ToArray();
        int[] indices = mTempIndices.ToArray();
        List<float> lines = new List<float>();
        float lastline = verts[0].y;
        lines.Add(lastline);
        for(int i = 1; i < verts.Length; i++)
        {
            if (lastline == verts[i].y) continue;
            lastline = verts[i].y;
            lines.Add(lastline);
        }
        return lines.Count;
    }
}
