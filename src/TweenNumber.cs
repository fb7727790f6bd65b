using UnityEngine;

/// <summary>
/// Rolls the number shown by the label on the same object from `from` to `to`. The text is
/// string.Format(format, value), so "{0:0}" from 30 to 50 shows whole numbers up to "50".
/// </summary>
public class TweenNumber : UITweener
{
    public float from = 0f;
    public float to = 0f;
    public string format = "{0:0}";

    private UILabel _label;

    private UILabel label
    {
        get
        {
            if (_label == null)
            {
                _label = GetComponent<UILabel>();
            }
            return _label;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (label != null)
        {
            label.text = string.Format(format, Mathf.Lerp(from, to, factor));
        }
    }
}
