using UnityEngine;

/// <summary>
/// A tween named to the Lua side in XluaConfig.
/// </summary>
public class TweenPosArr : UITweener
{
}
