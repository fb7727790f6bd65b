using UnityEngine;

/// <summary>
/// Pulses the scale from scaleFrom up to scaleTo and back, `times` times over the duration, and
/// ends at scaleFrom.
/// </summary>
public class TweenShake : UITweener
{
    public Vector3 scaleFrom = Vector3.one;
    public Vector3 scaleTo = Vector3.one;
    public int times = 1;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        float t = factor * times;
        // Each pulse is half a sine wave: 0 at its start and end, 1 at its middle.
        float pulse = isFinished ? 0f : Mathf.Sin((t - Mathf.Floor(t)) * Mathf.PI);
        transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, pulse);
    }
}
