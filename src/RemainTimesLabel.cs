/// <summary>
/// Writes "current/max" into a label with colour markup chosen by mode. LimitMax uses FULL_STYLE
/// once currents reaches max and NO_FULL_STYLE below it. Remain uses NO_FULL_STYLE for zero or more
/// and FULL_STYLE for negative counts, and it is the mode in effect until setMode is called, being
/// the enum's first value. For example, LimitMax with 3 of 3 gives the full style.
/// </summary>
public class RemainTimesLabel
{
    public enum MODE
    {
        Remain, //只显示剩余次数 小于0 显示 5aff00
        LimitMax, //显示剩余/最大值，满了活动显示ff1200 其他显示5aff00
    }
    public const string NO_FULL_STYLE = @"[5aff00]{0}/[ffffff]{1}";
    public const string FULL_STYLE = @"[ff1200]{0}/[ffffff]{1}";
    private MODE _m;
    private UILabel _label;

    public RemainTimesLabel(UILabel label)
    {
        this._label = label;
    }

    public void setMode(MODE m)
    {
        this._m = m;
    }

    public void updateTimes(int currents, int max)
    {
        if (_m == MODE.LimitMax)
        {
            if (currents >= max)
            {
                _label.text = string.Format(FULL_STYLE, currents, max);
            }
            else
            {
                _label.text = string.Format(NO_FULL_STYLE, currents, max);
            }
        }

        if (_m == MODE.Remain)
        {
            if (currents >= 0)
            {
                _label.text = string.Format(NO_FULL_STYLE, currents, max);
            }
            else
            {
                _label.text = string.Format(FULL_STYLE, currents, max);
            }
        }
    }
}
