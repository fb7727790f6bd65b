using UnityEngine;

/// <summary>
/// A tween added to objects by name through ParamMono.
/// </summary>
public class TweenBezier : UITweener
{
}
