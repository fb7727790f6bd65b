/*
 * Queues message-box requests and shows them one at a time in a single MessageBox. addMes adds a
 * request and calls showNextMes, which takes the head of the queue only in MODE_SHOW_MES and only
 * when nothing is showing. When the box reports a result, showMesHandler calls the caller's
 * callback with that request's params, removes the top panel and moves on to the next request.
 * Events are sent around each display and each click, and when the queue runs out. initUI must run
 * first, because addMes drops every request while _box is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static SimpleDelegate;

public class MessageBoxManager : EventDispatcher
{

    public const string EVENT_SHOW_COMPELETE = "show_complete";
    public const string EVENT_BEFORE_SHOW_ONE_MES = "before_show_one_mes";
    public const string EVENT_AFTER_SHOW_ONE_MES = "after_show_one_mes";
    public const string EVENT_AFTER_CLICK_ONE_MES = "after_click_one_mes";
    

    /// <summary>
    /// Holds one queued request: the text, the callback, the value handed back to the callback, and
    /// the button set.
    /// </summary>
    private class BoxParams
    {
        public string mes;
        public IntAndObjDelegate callBack;
        public System.Object parames;
        public int[] btns;

        public BoxParams(string imes, IntAndObjDelegate icallBack, object iparams, int[] ibtns)
        {
            mes = imes;
            callBack = icallBack;
            parames = iparams;
            btns = ibtns;
        }
    }

    /// <summary>
    /// In mode 1 requests are queued but not shown, in mode 2 they are shown, and in mode 3 new
    /// requests are dropped.
    /// </summary>
    public const int MODE_SAVE_MES_NOT_SHOW = 1;
    public const int MODE_SHOW_MES = 2;
    public const int MODE_DISABLE = 3;
    
    

    private static MessageBoxManager _instance;

    public static MessageBoxManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MessageBoxManager();
            }
            return _instance;
        }

    }

    private List<BoxParams> _mesList;
    private BoxParams _curMes;
    private bool _isShowing;
    public MessageBox _box;
    private int _mode = MODE_SHOW_MES;
    
    public MessageBoxManager()
    {
        _mesList = new List<BoxParams>();
    }

    public void clearMes()
    {
        _mesList.Clear();
    }

    public void clearMesAndHide()
    {
        _mesList.Clear();
        // Empties the queue and hides the box. The callback of the message being shown is not
        // called.
        if (_box != null)
        {
            _box.transform.gameObject.SetActive(false);
        }
        _curMes = null;
        _isShowing = false;
        if (_box != null)
        {
            UIManager.instance.removeTopPanel(_box.panel);
        }
    }

    public void initUI()
    {
        if (_box == null)
        {
            _box = new MessageBox();
            NGUITools.SetActive(_box.transform.gameObject, false);
        }
    }

    public void addMes(string mes, IntAndObjDelegate clickCallBack = null, object paramsInfo = null, int[] btns = null)
    {
        if (_box == null)
        {
            return;
        }
        if (_mode == MODE_DISABLE)
        {
            return;
        }
        // The 101st pending request switches the mode to MODE_DISABLE and is dropped. Requests
        // keep being dropped until setMode changes the mode.
        if (_mesList.Count >= 100)
        {
            MyLog.LogWarning("messagebbx mes is too much!, set mode disabel");
            _mode = MODE_DISABLE;
            return;
        }

        BoxParams box = new BoxParams(mes, clickCallBack, paramsInfo, btns);
        _mesList.Add(box);
        showNextMes();
    }

    private void showNextMes()
    {
        if (_mode != MODE_SHOW_MES)
        {
            // Outside show mode, the showing flag is cleared only when no message is in hand.
            if (_curMes == null)
            {
                _isShowing = false;
            }
            return;
        }

        // This is also reached after the last message is clicked, so EVENT_SHOW_COMPELETE fires
        // each time the queue runs dry.
        if (_mesList.Count <= 0 && !_isShowing)
        {
            _isShowing = false;
            dispatch(new EventBase(EVENT_SHOW_COMPELETE));
            return;
        }


        //再加一层保障机制，避免冲突
        if (_isShowing)
        {
            
            // While a message is on screen, new requests just wait. showMesHandler resumes the
            // queue once the user answers.
            return;
        }

        BoxParams mesParam = _mesList[0];
        _mesList.RemoveAt(0);

        _curMes = mesParam;
        _isShowing = true;
        
        dispatch(new EventBase(EVENT_BEFORE_SHOW_ONE_MES));
        // The box gets null for its params, and showMesHandler reads the queued params from
        // _curMes instead.
        _box.show(mesParam.mes, showMesHandler, null, mesParam.btns);
        UIManager.instance.addTopPanel(_box.panel);
        dispatch(new EventBase(EVENT_AFTER_SHOW_ONE_MES));

    }

    private void showMesHandler(int result, object param)
    {
        if (_curMes.callBack != null)
        {
            _curMes.callBack(result, _curMes.parames);
        }
        // The current state is cleared before the listeners run and before showNextMes, so the
        // next message is able to start.
        _curMes = null;

        _isShowing = false;
        UIManager.instance.removeTopPanel(_box.panel);
        dispatch(new EventBase(EVENT_AFTER_CLICK_ONE_MES));

        showNextMes();
    }

    public int getMode()
    {
        return _mode;
    }

    public void setMode(int value)
    {
        // Only a switch into MODE_SHOW_MES restarts the queue. Other switches leave any box
        // already on screen in place.
        if(value == _mode)
        {
            return;
        }

        int oldMode = _mode;
        _mode = value;
        if (_mode == MODE_SHOW_MES)
        {
            showNextMes();
        }

    }
}
