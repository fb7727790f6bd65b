/*
 * Drives a numeric stepper built from a label and add, reduce and optional max buttons under one
 * transform. A click moves the value by one, a press held for 1 s starts a 0.2 s repeat that steps
 * until a bound is reached, and the max button jumps to maxNum. Each change goes through
 * updateAndDispatch, which clamps to the range, refreshes the label and button states and runs
 * onChange. Setting curNum, miniNum or maxNum directly changes nothing visible until updateUI is
 * called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NumSteper
{
    private const float starTimerDelay = 1f;
    private const float changeTimerDelay = 0.2f;
    /// <summary>
    /// Optional formatter; when null the label shows the plain number.
    /// </summary>
    public delegate string CreateNumTextDelegate(NumSteper steper);
    private Transform _transform;
    private UILabel _numText;
    private UIButton _reduceNumBtn;
    private UIEventListener _reduceNumListener;
    private UIButton _addNumBtn;
    private UIButton _maxNumBtn;
    private UIEventListener _addNumListener;
    private int _curNum;
    /// <summary>
    /// Its sign sets the hold direction, positive on the add button and negative on reduce; its
    /// size stays 1.
    /// </summary>
    private int _timeStepNum = 1;
    public NumSteper.CreateNumTextDelegate createNumText;
    private int _miniNum;
    private int _maxNum;
    public List<EventDelegate> onChange;

    public NumSteper(Transform tf)
    {
        _transform = tf;
        _numText = TransformUtil.tryGetCompoent<UILabel>(tf, "numText");
        _reduceNumBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "reduceNumBtn");
        _addNumBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "addNumBtn");
        _reduceNumListener = UIEventListener.Get(_reduceNumBtn.gameObject);
        _addNumListener = UIEventListener.Get(_addNumBtn.gameObject);
        _maxNumBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "maxNumBtn");
        _addNumListener.onClick = clickHandler;
        _reduceNumListener.onClick = clickHandler;
        _addNumListener.onPress = pressHandler;
        _reduceNumListener.onPress = pressHandler;
        onChange = new List<EventDelegate>();
        if (_maxNumBtn)
        {
            EventDelegate.Add(_maxNumBtn.onClick, new EventDelegate(maxNumHandler));
        }
    }

    public int curNum
    {
        get
        {
            return _curNum;
        }
        set
        {
            _curNum = value;
        }
    }

    public int miniNum
    {
        get
        {
            return _miniNum;
        }
        set
        {
            _miniNum = value;
        }
    }

    public int maxNum
    {
        get
        {
            return _maxNum;
        }
        set
        {
            _maxNum = value;
        }
    }

    public void updateUI()
    {
        // maxNum is applied first and miniNum second, so if miniNum exceeds maxNum the value ends
        // at miniNum and both buttons are disabled.
        if (_curNum > _maxNum)
        {
            _curNum = _maxNum;
        }
        if (_curNum < _miniNum)
        {
            _curNum = _miniNum;
        }
        _numText.text = getNumText();
        _reduceNumBtn.isEnabled = _curNum > _miniNum;
        _addNumBtn.isEnabled = _curNum < _maxNum;
    }

    protected string getNumText()
    {
        if (createNumText != null)
        {
            return createNumText(this);
        }
        return _curNum.ToString();
    }

    private void clickHandler(GameObject obj)
    {
        if (obj == _addNumBtn.gameObject)
        {
            _curNum++;
            updateAndDispatch();
        }
        else if (_reduceNumBtn.gameObject)
        {
            _curNum--;
            updateAndDispatch();
        }
    }

    private void pressHandler(GameObject obj, bool state)
    {
        // Release cancels both timers, whether in the delay or the repeat phase.
        if (!state)
        {
            stopTime();
            return;
        }
        if (obj == _addNumBtn.gameObject)
        {
            _timeStepNum = Math.Abs(_timeStepNum);
            startAddDelay();
        }
        else if (obj == _reduceNumBtn.gameObject)
        {
            _timeStepNum = -Math.Abs(_timeStepNum);
            startAddDelay();
        }
    }

    private void maxNumHandler()
    {
        _curNum = _maxNum;
        updateAndDispatch();
    }

    private void updateAndDispatch()
    {
        updateUI();
        EventDelegate.Execute(onChange);
    }

    private void startAddDelay()
    {
        // Unregistering first keeps a second press from leaving two pending start timers.
        TimerUtil.instance.unregistRepeatFunc(startChandler);
        TimerUtil.instance.registRepeatFunc(startChandler, starTimerDelay, 1);
    }

    private void startChandler()
    {
        TimerUtil.instance.unregistRepeatFunc(startChandler);
        // Replaces the one-shot delay with an endless 0.2 s repeat (count -1) that runs until
        // release or a bound.
        TimerUtil.instance.registRepeatFunc(timerChangeHandler, changeTimerDelay, -1);
    }

    private void stopTime()
    {
        TimerUtil.instance.unregistRepeatFunc(startChandler);
        TimerUtil.instance.unregistRepeatFunc(timerChangeHandler);
    }

    private void timerChangeHandler()
    {
        // Stops once the value reaches a bound but still dispatches this step, and updateUI clamps
        // any overshoot. Example: min 1, value 2, step -1 gives 1, stops the timer and shows 1.
        _curNum += _timeStepNum;
        if (_curNum <= _miniNum || _curNum >= _maxNum)
        {
            stopTime();
        }
        updateAndDispatch();
    }
}
