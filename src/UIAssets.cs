using System;

/// <summary>
/// Names the prefab a window class is built from.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class UIAssets : Attribute
{
    public string assetName;

    public UIAssets(string assetName)
    {
        this.assetName = assetName;
    }
}
