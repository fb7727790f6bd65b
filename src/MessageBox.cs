/*
 * Instantiates a message prefab under the UI root and shows a message with one or more buttons,
 * reporting the clicked one to a caller callback. show activates the box, stores the callback and
 * lays out only the requested buttons across the panel width. A click hides the box, hides every
 * button again and invokes the callback once with that button's index. The constructor does all
 * the setup, so each new instance adds another prefab copy to the scene.
 */
using UnityEngine;
using System;

public class MessageBox
{
    /// <summary>
    /// OK and CANCLE are indices into _btns, the same index space clickHandler reports.
    /// </summary>
    public const int OK = 0;
    public const int CANCLE = 1;
    public UIButton[] _btns;
    private UISprite[] _btnSps;
    public UILabel _mes;
    SimpleDelegate.IntAndObjDelegate _clickCallBack;
    object _callBackParams;
    UIButton closeBtn;
    /// <summary>
    /// Vertical position of the first button, reused for every button so layout only changes x.
    /// </summary>
    float _btnsY;
    Transform _transform;
    /// <summary>
    /// NGUI base clip region: x is the centre and z the width used for button spacing.
    /// </summary>
    Vector4 _panelClip;
    UIPanel _panel;
    RichText _richText;

    public MessageBox()
    {
        init();
    }

    public UIPanel panel
    {
        get
        {
            return _panel;
        }
    }

    public Transform transform
    {
        get
        {
            return _transform;
        }
    }

    void init()
    {
        GameObject box_pre = ResManager.instance.getRes("pre_ui_message_box") as GameObject;
        _transform = NGUITools.AddChild(UIManager.instance.uiParent, box_pre).transform;
        _mes = _transform.Find("mes").GetComponent<UILabel>();
        _richText = _transform.Find("mes").GetComponent<RichText>();
        _btns = TransformUtil.getChildComponentByPreName<UIButton>(_transform, "btn");
        _btnSps = TransformUtil.getChildComponentByPreName<UISprite>(_transform, "btn");
        // Needs at least one child whose name starts with btn, since the first button's height is
        // read here.
        _btnsY = _btns[0].transform.localPosition.y;
        _panel = _transform.GetComponent<UIPanel>();
        _panelClip = _transform.GetComponent<UIPanel>().baseClipRegion;
        // All buttons start hidden; show activates only those it lays out.
        removeBtns();
        addBtnEvent();
        NGUITools.SetLayer(_transform.gameObject, box_pre.layer);
        //设置窗口的属性
        UISortManager.instance.addPanelToLayer(_transform.GetComponent<UIPanel>(), 8);
    }

    /// <summary>
    /// 显示消息MessageBox
    /// </summary>
    /// <param name="mes"></param>
    /// <param name="callBack"></param>
    /// <param name="paramInfo"></param>
    /// <param name="btns"></param>
    public void show(String mes, SimpleDelegate.IntAndObjDelegate callBack = null, object paramInfo = null, int[] btns = null)
    {
        NGUITools.SetActive(_transform.gameObject, true);
        setClickCallBackAndParams(callBack, paramInfo);
        setMes(mes);
        //判断button的显示方式。默认只有一个OK按钮
        if (btns == null || btns.Length <= 0)
        {
            // A new int[1] holds 0, so the default is a single OK button.
            btns = new int[1];
        }
        else if (btns.Length >= 2 && btns[0] == OK && btns[1] == CANCLE)
        {
            //总是反方向排序。
            btns[0] = CANCLE;
            // The caller's array is changed in place, so passing the same array again finds CANCLE
            // first and keeps that order.
            btns[1] = OK;
        }
        showAndLayoutBtns(btns);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void destroy()
    {
        // Drops only the pending callback; the instantiated prefab stays in the scene.
        _clickCallBack = null;
        _callBackParams = null;
    }

    private void showAndLayoutBtns(int[] btnsIdx)
    {
        float offsetWidth = btnsIdx.Length;
        float totalBtnsWith = 0;
        UIButton btn = null;
        for (int i = 0; i < btnsIdx.Length; i++)
        {
            btn = _btns[btnsIdx[i]];
            totalBtnsWith += _btnSps[btnsIdx[i]].width;
        }
        // The free width is split into n+1 equal gaps. Example: clip width 400 centred at 0 with
        // two 100-wide buttons gives gaps of 66.7 and x positions -133.3 and 33.3.
        float marginW = (_panelClip.z - totalBtnsWith) / (offsetWidth + 1);
        float currX = _panelClip.x - _panelClip.z / 2;
        Vector3 pos;
        for (int i = 0; i < btnsIdx.Length; i++)
        {
            btn = _btns[btnsIdx[i]];
            pos = new Vector3(currX + marginW, _btnsY);
            btn.transform.localPosition = pos;
            currX = pos.x + _btnSps[btnsIdx[i]].width;
            NGUITools.SetActive(btn.gameObject, true);
        }
    }

    private void removeBtns()
    {
        for (int i = 0; i < _btns.Length; i++)
        {
            NGUITools.SetActive(_btns[i].gameObject, false);
        }
    }

    private void addBtnEvent()
    {
        for (int i = 0; i < _btns.Length; i++)
        {
            EventDelegate.Add(_btns[i].onClick, clickHandler);
        }
    }

    private void setMes(String mes)
    {
        _mes.text = mes;
        // The same text goes to both the UILabel and the RichText on the mes child.
        _richText.setText(mes);
    }

    private void setClickCallBackAndParams(SimpleDelegate.IntAndObjDelegate callBack, object paramInfo = null)
    {
        _clickCallBack = callBack;
        _callBackParams = paramInfo;
    }

    private void clickHandler()
    {
        int btnIdx = 0;

        btnIdx = CollectionUtil.getIndexOfInArray<UIButton>(_btns, UIButton.current);

        // The box is hidden, the buttons reset and the callback fields cleared before the call, so
        // a callback may call show again without its new state being wiped.
        NGUITools.SetActive(_transform.gameObject, false);

        removeBtns();

        SimpleDelegate.IntAndObjDelegate click = _clickCallBack;
        object param = _callBackParams;
        _clickCallBack = null;
        _callBackParams = null;
        if (click != null)
        {
            click(btnIdx, param);
        }
    }
}
