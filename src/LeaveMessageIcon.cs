/*
 * Binds one message-board entry to a LeaveMessageData. The constructor looks up the entry's
 * labels, sprites and buttons under the given transform and wires them. updateByMessageData fills
 * them in and decides which actions are enabled. btnClickHandler turns button presses into network
 * requests built from the stored _data, so updateByMessageData has to run before any action button
 * is pressed. The head icon forwards clicks to the onClick delegate, and removeEvent undoes the
 * dispatcher subscription made in the constructor.
 */
using UnityEngine;
public class LeaveMessageIcon
{
    /// <summary>
    /// Receives the entry that was clicked, so one handler can serve a whole list of entries.
    /// </summary>
    public delegate void IconOnClick(LeaveMessageIcon icon);
    UISprite _headIcon;
    UISprite _sexyIcon;
    UILabel _mesContent;
    UILabel _name;
    UILabel _mesTime;
    UILabel _likeMesCount;
    UIButton _likeMesBtn;
    UIButton _widgetBtn;
    GameObject _BtnWidget;
    UIButton _deleteBtn;
    UIButton _maskBtn;
    UIButton _reportBtn;
    UIButton _unLikeBtn;
    public IconOnClick onClick;
    //提供出来的数据
    public LeaveMessageData _data;
    private PlayerFriend _fData;
    private UISprite _sexIcon;

    public LeaveMessageIcon(Transform tf)
    {
        // A null transform leaves every field unset and registers no listeners.
        if (tf == null)
        {
            return;
        }
        _headIcon = TransformUtil.tryGetCompoent<UISprite>(tf, "headIcon");
        _sexyIcon = TransformUtil.tryGetCompoent<UISprite>(tf, "sexyIcon");
        _mesContent = TransformUtil.tryGetCompoent<UILabel>(tf, "mesContent");
        _name = TransformUtil.tryGetCompoent<UILabel>(tf, "playerName");
        _mesTime = TransformUtil.tryGetCompoent<UILabel>(tf, "mesTime");
        _likeMesCount = TransformUtil.tryGetCompoent<UILabel>(tf, "likeMesCount");
        _likeMesBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "likeMesBtn");
        _widgetBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "reportBtn");
        _BtnWidget = tf.Find("reportWidget").gameObject;
        _deleteBtn = TransformUtil.tryGetCompoent<UIButton>(_BtnWidget.transform, "deleteBtn");
        _maskBtn = TransformUtil.tryGetCompoent<UIButton>(_BtnWidget.transform, "maskBtn");
        _reportBtn = TransformUtil.tryGetCompoent<UIButton>(_BtnWidget.transform, "reportBtn");
        _unLikeBtn = TransformUtil.tryGetCompoent<UIButton>(_BtnWidget.transform, "unLikeBtn");
        // The mask and report buttons start hidden inside the action panel, while the delete and
        // unlike buttons stay visible in it.
        _maskBtn.transform.gameObject.SetActive(false);
        _reportBtn.transform.gameObject.SetActive(false);
        _sexIcon = tf.Find("sexIcon").GetComponent<UISprite>();
        // Clicking the panel's own object closes it again; _widgetBtn opens it in btnClickHandler.
        UIEventListener.Get(_BtnWidget).onClick = setWidgetInVisible;
        if (_BtnWidget)
        {
            _BtnWidget.SetActive(false);
        }
        if (_likeMesBtn)
        {
            // All action buttons share btnClickHandler, which tells them apart by comparing
            // UIButton.current.
            EventDelegate.Add(_likeMesBtn.onClick, btnClickHandler);
        }
        if (_widgetBtn)
        {
            EventDelegate.Add(_widgetBtn.onClick, btnClickHandler);
        }
        if (_deleteBtn)
        {
            EventDelegate.Add(_deleteBtn.onClick, btnClickHandler);
        }
        if (_maskBtn)
        {
            EventDelegate.Add(_maskBtn.onClick, btnClickHandler);
        }
        if (_reportBtn)
        {
            EventDelegate.Add(_reportBtn.onClick, btnClickHandler);
        }
        if (_unLikeBtn)
        {
            EventDelegate.Add(_unLikeBtn.onClick, btnClickHandler);
        }
        EventDelegate.Add(_headIcon.GetComponent<UIButton>().onClick, OnClick);
        // Subscribes until removeEvent, and every live entry reacts to the event, not only the one
        // that sent the report.
        MvcEventDispatcher.instance.addEventListener("report_message_ok", refreshBtnState, false);
    }
    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("report_message_ok", refreshBtnState);
    }
    /// <summary>
    /// Shows a success tooltip and disables this entry's report button.
    /// </summary>
    private void refreshBtnState(EventBase e)
    {
        ToolTipManager.instance.showNormalMes("举报成功");
        _reportBtn.isEnabled = false;
    }
    public void updateByMessageData(LeaveMessageData data)
    {
        _data = data;
        if (_headIcon)
        {
            IconMananger.instance.updatePlayerFaceIcon(_headIcon, data.Face + "", true);
        }
        if (_name)
        {
            _name.text = data.Name;
        }
        if (_mesContent)
        {
            _mesContent.text = data.Content;
        }
        if (_likeMesCount)
        {
            _likeMesCount.text = string.Format("赞{0}", data.LikeCount);
        }
        if (_deleteBtn)
        {
            // Delete is enabled when the local player is either the message's TargetId or its Uid;
            // mask and report are enabled only for messages whose Uid is another player.
            _deleteBtn.isEnabled = GameData.itn.isMeUid(data.TargetId) || GameData.itn.isMeUid(data.Uid);
        }
        if (_maskBtn)
        {
            _maskBtn.isEnabled = !GameData.itn.isMeUid(data.Uid);
        }
        if (_reportBtn)
        {
            _reportBtn.isEnabled = !GameData.itn.isMeUid(data.Uid);
        }
        // Liked equal to 1 selects btn_newzan2; any other value, including 0, falls back to
        // btn_newzan1.
        if (data.Liked == 1)
        {
            _likeMesBtn.normalSprite = "btn_newzan2";
        }
        else
        {
            _likeMesBtn.normalSprite = "btn_newzan1";
        }
        IconMananger.instance.updateRoleSex(_sexIcon, data.sex);
    }
    /// <summary>
    /// button监听点击
    /// </summary>
    void btnClickHandler()
    {
        if (UIButton.current == _likeMesBtn)
        {
            // Liking one's own message is refused locally with a tooltip and no request is sent.
            if (GameData.itn.isMeUid(_data.Uid))
            {
                ToolTipManager.instance.showNormalMes("不能对自己的留言点赞");
                return;
            }
            // The arguments differ per action: like and delete send TargetId and MesId, mask sends
            // only the author's Uid, and report sends Uid and MesId.
            NetManager.instance.sendProtoParams(704u, _data.TargetId, _data.MesId);
        }
        else if (UIButton.current == _unLikeBtn)
        {
            //取消赞功能暂时现不用
        }
        else if (UIButton.current == _widgetBtn)
        {
            _BtnWidget.SetActive(true);
        }
        else if (UIButton.current == _deleteBtn)
        {
            NetManager.instance.sendProtoParams(706u, _data.TargetId, _data.MesId);
        }
        else if (UIButton.current == _maskBtn)
        {
            NetManager.instance.sendProtoParams(708u, _data.Uid);
        }
        else if (UIButton.current == _reportBtn)
        {
            NetManager.instance.sendProtoParams(712u, _data.Uid, _data.MesId);
        }

    }
    /// <summary>
    /// Hides whatever object it is handed; the constructor registers it as the panel's click
    /// handler, so the panel hides itself.
    /// </summary>
    public void setWidgetInVisible(GameObject obj)
    {
        obj.SetActive(false);
    }
    /// <summary>
    /// Public so the head icon's EventDelegate can call it; it does nothing while no onClick is
    /// assigned.
    /// </summary>
    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }
}
