using UnityEngine;

/// <summary>
/// Tweens the value of the progress bar (UIProgressBar or UISlider) on the same object from
/// `from` to `to`, so 0.9 to 1 fills the last tenth of the bar over `duration`.
/// </summary>
public class TweenProgressBar : UITweener
{
    public float from = 0f;
    public float to = 1f;

    private UIProgressBar _progressBar;

    public UIProgressBar progressBar
    {
        get
        {
            if (_progressBar == null)
            {
                _progressBar = GetComponent<UIProgressBar>();
            }
            return _progressBar;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (progressBar != null)
        {
            progressBar.value = Mathf.Lerp(from, to, factor);
        }
    }
}
