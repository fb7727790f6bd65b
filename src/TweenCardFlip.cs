using UnityEngine;

/// <summary>
/// Turns a card over around its y axis: the "back" child shows until the card stands edge-on at
/// half the duration, then the "forward" child shows while the card turns back flat.
/// </summary>
public class TweenCardFlip : UITweener
{
    private Transform _back;
    private Transform _forward;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (_back == null)
        {
            _back = transform.Find("back");
            _forward = transform.Find("forward");
        }
        bool showForward = factor >= 0.5f;
        // 0 to 90 degrees on the first half, then 90 back to 0 with the other face up.
        float angle = showForward ? (1f - factor) * 180f : factor * 180f;
        Vector3 euler = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(euler.x, angle, euler.z);
        if (_back != null)
        {
            _back.gameObject.SetActive(!showForward);
        }
        if (_forward != null)
        {
            _forward.gameObject.SetActive(showForward);
        }
    }
}
