/*
 * Writes a seconds value into one UILabel as zero-padded minutes:seconds, clamping negatives to
 * 00:00; displayEmpty shows a dashed placeholder.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class TimeLabelUpdater
{
    private UILabel _label;

    public TimeLabelUpdater(UILabel label)
    {
        this._label = label;
    }

    public void update(float t)
    {
        _label.text = getTimeText(t);
    }

    private string getTimeText(float t)
    {
        t = t > 0 ? t : 0;
        // Minutes are not capped, so 3700.6 truncates to 3700 and shows 61:40.
        int min = (int)t / 60;
        int sec = (int)t % 60;
        return string.Format("{0:00}:{1:00}", min, sec);
    }

    public void displayEmpty()
    {
        _label.text = "--:--";
    }
}
