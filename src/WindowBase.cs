/*
 * Base class for UI windows: it wires a close button, registers and removes event listeners as the
 * window opens and closes, and passes open, close, initComponent, topOrBottomUI and isOpen on to
 * every window in _subWin. Subclasses override initComponent, updateByModle and closeWin, calling
 * the base versions.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    public bool isFullScreen = true;

    public bool playOpen = true;

    private string _wName;

    protected Transform _transform;

    protected UIPanel _panel;

    protected List<string> _eventTypes;

    protected List<EventDispatcher.EventDelegate> _events;

    private bool _isOpen;

    protected List<WindowBase> _subWin = new List<WindowBase>();

    public string windowName
    {
        get { return _wName; }

        // The name can be set only while it is still null; later assignments are ignored.
        set
        {
            if (_wName == null)
            {
                _wName = value;
            }
        }
    }

    public Transform mTransform
    {
        get
        {
            if (_transform == null)
            {
                _transform = transform;
            }

            return _transform;
        }
    }

    public UIPanel panel
    {
        get
        {
            return _panel;
        }

        // Like windowName, the panel is kept once it has been set to a non-null value.
        set
        {
            if (_panel == null)
            {
                _panel = value;
            }
        }
    }

    public bool isOpen
    {
        get
        {
            return _isOpen;
        }

        // Setting the flag also sets it on every sub-window, and through them on their own
        // sub-windows.
        set
        {
            _isOpen = value;
            for (int i = 0; i < _subWin.Count; i++)
            {
                _subWin[i].isOpen = value;
            }
        }
    }

    public virtual void initComponent()
    {
        _transform = this.transform;
        _panel = GetComponent<UIPanel>();
        GameObject closeBtn = null;
        // The lower-case name is tried first; CloseBtn is used only when closeBtn is absent.
        Transform t = _transform.Find("closeBtn");
        if (t == null)
        {
            t = _transform.Find("CloseBtn");
        }
        if (t != null)
        {
            closeBtn = t.gameObject;
        }

        if (closeBtn != null)
        {

            UIEventListener eventlist = closeBtn.GetComponent<UIEventListener>();
            // A UIEventListener takes precedence and its onClick is replaced, not added to; the
            // UIButton route is used only when no listener is present.
            if (eventlist != null)
            {
                eventlist.onClick = closeBtnClick;
            }
            else
            {
                var button = closeBtn.GetComponent<UIButton>();
                if (button != null)
                {
                    EventDelegate.Add(button.onClick, closeWin);
                }
            }
        }

        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].initComponent();
        }

    }

    /// <summary>
    /// Types and handlers go into two parallel lists, so index i of one belongs to index i of the
    /// other; open registers each pair and close removes it.
    /// </summary>
    public void addUpdateEvent(string type, EventDispatcher.EventDelegate handler)
    {

        if (_eventTypes == null)
        {
            _eventTypes = new List<string>();
            _events = new List<EventDispatcher.EventDelegate>();
        }
        _eventTypes.Add(type);
        _events.Add(handler);
    }

    public virtual void open()
    {

        if (_eventTypes != null)
        {
            for (int i = 0; i < _eventTypes.Count; i++)
            {
                MvcEventDispatcher.instance.addEventListener(_eventTypes[i], _events[i]);
            }
        }
        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].open();
        }
    }

    public virtual void updateByModle(object initData)
    {

    }

    public virtual void close()
    {
        if (_eventTypes != null)
        {
            for (int i = 0; i < _eventTypes.Count; i++)
            {
                MvcEventDispatcher.instance.removeEventListener(_eventTypes[i], _events[i]);
            }
        }
        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].close();
        }
    }

    public virtual void topOrBottomUI(bool isTop)
    {
        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].topOrBottomUI(isTop);
        }
    }

    void closeBtnClick(GameObject obj)
    {
        closeWin();
    }

    /// <summary>
    /// Closing is handed to UIManager with windowName, so the name must be set before this runs.
    /// </summary>
    protected virtual void closeWin()
    {
        UIManager.instance.closeWindow(windowName);
    }

    public virtual void initEvent()
    {

    }

}
