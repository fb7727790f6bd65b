using UnityEngine;

/// <summary>
/// A tween that moves nothing itself: each frame it hands its factor to updateDelegate, which
/// applies it (for example between fromFloat and toFloat).
/// </summary>
public class TweenCallback : UITweener
{
    public delegate void UpdateDelegate(TweenCallback tween, float factor, bool isFinished);

    public float fromFloat;
    public float toFloat;
    public UpdateDelegate updateDelegate;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (updateDelegate != null)
        {
            updateDelegate(this, factor, isFinished);
        }
    }
}
