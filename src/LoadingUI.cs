using UnityEngine;

/// <summary>
/// The waiting bar of UIManager.showLoading: its tweens play while a request is out. For a known
/// progress UIManager stops them and setValue shows the progress on the bar.
/// </summary>
public class LoadingUI : MonoBehaviour
{
    private UIProgressBar _bar;
    private UITweener[] _tweens;

    void Awake()
    {
        _bar = TransformUtil.tryGetCompoent<UIProgressBar>(transform, "bar");
        _tweens = gameObject.GetComponentsInChildren<UITweener>(true);
    }

    public void replay()
    {
        for (int i = 0; i < _tweens.Length; i++)
        {
            _tweens[i].resetToPlay();
        }
    }

    public void stop()
    {
        for (int i = 0; i < _tweens.Length; i++)
        {
            _tweens[i].enabled = false;
        }
    }

    public void setValue(float value)
    {
        if (_bar)
        {
            _bar.value = value;
        }
    }
}
