using System;
using UnityEngine;

/// <summary>
/// Chat contact entry; it serves either a system entry through updateBySystem or a friend through
/// updateByFriend.
/// </summary>
public class NewFriendIcon
{
    public delegate void BtnClick(NewFriendIcon icon);

    public delegate void Click(NewFriendIcon icon);

    public Click iconClick;
    public BtnClick btnClick;

    public Transform transf;

    private UISprite _icon;

    private UILabel _title;

    private UILabel _name;

    private UILabel _content;

    private UISprite _tips;

    private UIButton _okBtn;

    private UIButton _playerInfo;

    /// <summary>
    /// Kept on the entry for the caller; this class never reads or writes it.
    /// </summary>
    public int lastChatTime;

    // 普通联系人的数据
    private PlayerFriend _data;

    private UIEventListener objClick;

    public PlayerFriend data { get { return _data; } }

    public NewFriendIcon(Transform tf)
    {
        transf = tf;

        _icon = TransformUtil.tryGetCompoent<UISprite>(tf, "icon");
        _title = TransformUtil.tryGetCompoent<UILabel>(tf, "title");
        _name = TransformUtil.tryGetCompoent<UILabel>(tf, "name");
        _content = TransformUtil.tryGetCompoent<UILabel>(tf, "content");

        _tips = TransformUtil.tryGetCompoent<UISprite>(tf, "tips");
        _okBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "okBtn");
        _playerInfo = TransformUtil.tryGetCompoent<UIButton>(tf, "playerInfo");

        if(_playerInfo)
        {
            EventDelegate.Add(_playerInfo.onClick, btnHandler);
        }

        if (_okBtn)
        {
            EventDelegate.Add(_okBtn.onClick, btnHandler);
        }

        objClick = tf.GetComponent<UIEventListener>();
        if (objClick)
        {
            // Default tap handler; updateBySystem always replaces it, and updateByFriend replaces
            // it only when a delegate is supplied.
            objClick.onClick = OnClick;
        }
    }

    public void updateBySystem(string spriteName, string title, UIEventListener.VoidDelegate add)
    {
        if (_icon)
        {
            _icon.spriteName = spriteName;
        }

        if (_title)
        {
            _title.text = title;
        }

        if (objClick)
        {
            objClick.onClick = add;
        }
    }

    /// <summary>
    /// Also writes the unread count back into the friend data so the count stays with the friend
    /// and not with this reused entry.
    /// </summary>
    public void setTips(int count)
    {
        if (_tips != null)
        {
            if (data != null)
            {
                data.chatRecord = count;
            }
            _tips.gameObject.SetActive(count > 0);
        }
    }
    public void updateByFriend(PlayerFriend data, UIEventListener.VoidDelegate add = null)
    {
        _data = data;

        if (_data == null) { return; }

        if (_icon)
        {
            IconMananger.instance.updatePlayerFaceIcon(_icon, data.face, true);
        }

        if (_title)
        {
        }

        if (_name)
        {
            _name.text = data.name;
        }

        if (_content)
        {
            _content.text = string.Empty;
        }

        // Without a delegate the previous tap handler stays, which may be one set by an earlier
        // updateBySystem call.
        if (objClick && add != null)
        {
            objClick.onClick = add;
        }
    }

    /// <summary>
    /// Same bucketing as FriendIcon.calTimeDiffStr, except that twelve or more 30-day months return
    /// the offline text in place of a year count.
    /// </summary>
    public string calTimeDiffStr(DateTime oldTime, DateTime relativeTime)
    {
        int diff = Convert.ToInt32((relativeTime - oldTime).TotalSeconds);

        if (diff < 0)
        {
            return string.Empty;
        }

        int timeCnt = diff / 60;
        timeCnt = diff % 60 == 0 ? timeCnt : timeCnt + 1;

        if (timeCnt < 60)
        {
            return timeCnt + "分前";
        }

        timeCnt /= 60;
        if (timeCnt < 24)
        {
            return timeCnt + "小时前";
        }

        timeCnt /= 24;
        if (timeCnt < 30)
        {
            return timeCnt + "天前";
        }

        timeCnt /= 30;
        if (timeCnt < 12)
        {
            return timeCnt + "个月前";
        }

        timeCnt /= 12;

        return "离线";
    }

    private void btnHandler()
    {
        if (btnClick != null)
        {
            btnClick(this);
        }
    }

    public void OnClick(GameObject obj)
    {
        if (iconClick != null)
        {
            iconClick(this);
        }
    }
}
