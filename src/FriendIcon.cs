/*
 * Binds one friend-list cell to a PlayerFriend record. The constructor looks up optional child
 * labels, sprites and buttons under the given transform and wires their clicks. updateByData fills
 * texts and button states from the record, and updateCDTime refreshes the cooldown display. Every
 * child is null-checked before use, so the same class works with cells that include only some of
 * the children. Button clicks go out through onClick with the pressed UIButton, and a click on the
 * cell itself goes out through iconClick. updateByData must run first, since updateCDTime does
 * nothing until a record is set.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class FriendIcon
{
    private PlayerFriend _data;

    private UILabel _fName;
    private UILabel _fFight;
    private UILabel _fLv;
    private UILabel _fLogin;
    private UILabel _fSend;
    private UILabel _fApply;
    private UILabel _fType;
    private UILabel _cdTime;

    private UISprite _vipIcon;
    private UISprite _heroFace;

    public UIButton commonBtn;
    public UIButton addBtn;
    public UIButton sendHeartBtn;
    public UIButton recieveHeartBtn;
    public UIButton applyBtn;
    public UIButton refuseBtn;
    public UIButton delBtn;
    public UIButton selectBtn;
    public UIButton secretBtn;
    public UIButton cancleBtn;

    public Transform InTeamTf;
    public GameObject OffLineObj;
    public GameObject called;

    private Transform _transform;

    public FriendIcon(Transform tf)
    {
        _transform = tf;

        _fName = TransformUtil.tryGetCompoent<UILabel>(tf, "fName");
        _fFight = TransformUtil.tryGetCompoent<UILabel>(tf, "fFight");
        _fLv = TransformUtil.tryGetCompoent<UILabel>(tf, "fLv");
        _fLogin = TransformUtil.tryGetCompoent<UILabel>(tf, "fLogin");
        _fSend = TransformUtil.tryGetCompoent<UILabel>(tf, "fSend");
        _fApply = TransformUtil.tryGetCompoent<UILabel>(tf, "fApply");
        _fType = TransformUtil.tryGetCompoent<UILabel>(tf, "fType");
        _vipIcon = TransformUtil.tryGetCompoent<UISprite>(tf, "vipIcon");
        _heroFace = TransformUtil.tryGetCompoent<UISprite>(tf, "heroIcon");
        InTeamTf = TransformUtil.GetTransform(tf, "inTeamTf");

        commonBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "commonBtn");
        sendHeartBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "sendHeartBtn");
        recieveHeartBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "recieveHeartBtn");
        applyBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "applyBtn");
        refuseBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "refuseBtn");
        secretBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "secretBtn");
        delBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "delBtn");
        addBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "addBtn");
        selectBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "selectBtn");
        cancleBtn = TransformUtil.tryGetCompoent<UIButton>(tf, "cancleBtn");

        _cdTime = TransformUtil.tryGetCompoent<UILabel>(tf, "cdTime");
        called = TransformUtil.tryGetGameObject(tf, "called");
        OffLineObj = TransformUtil.tryGetGameObject(tf, "offLineObj");

        // The cell-level click works only if the root carries a UIEventListener; otherwise
        // iconClick never fires.
        UIEventListener objClick = tf.GetComponent<UIEventListener>();
        if((bool)objClick)
        {
            objClick.onClick = iconClickHandler;
        }

        // All wired buttons share clickHandler, and receivers tell them apart by the UIButton
        // passed to onClick. sendHeartBtn and recieveHeartBtn are not wired here, so their clicks
        // do not reach onClick through this class.
        if(commonBtn)
        {
            EventDelegate.Add(commonBtn.onClick, clickHandler);
        }

        if(applyBtn)
        {
            EventDelegate.Add(applyBtn.onClick, clickHandler);
        }

        if(refuseBtn)
        {
            EventDelegate.Add(refuseBtn.onClick, clickHandler);
        }

        if(delBtn)
        {
            EventDelegate.Add(delBtn.onClick, clickHandler);
        }

        if(secretBtn)
        {
            EventDelegate.Add(secretBtn.onClick, clickHandler);
        }

        if(addBtn)
        {
            EventDelegate.Add(addBtn.onClick, clickHandler);
        }

        if(selectBtn)
        {
            EventDelegate.Add(selectBtn.onClick, clickHandler);
        }

        if(cancleBtn)
        {
            EventDelegate.Add(cancleBtn.onClick, clickHandler);
        }
    }

    public PlayerFriend data
    {
        get { return _data; }
    }

    public Transform transform
    {
        get { return _transform; }
    }

    public void updateByData(PlayerFriend data)
    {
        this._data = data;
        // A null record is stored but leaves every widget as it was, and later updateCDTime calls
        // then skip their work because _data is null.
        if(_data == null) { return; }

        if(_heroFace)
        {
            IconMananger.instance.updatePlayerFaceIcon(_heroFace, data.face + string.Empty, true);
        }

        if(_fName)
        {
            _fName.text = data.name;
        }

        if(_fFight)
        {
            _fFight.text = data.power.ToString();
        }

        if(_fLv)
        {
            _fLv.text = data.lv.ToString();
        }

        if(_fLogin)
        {
            // Last login is measured against the server time, while the send and apply times below
            // are measured against the local clock.
            _fLogin.text = calTimeDiffStr(data.lastLogin, GameData.itn.serverTime);
        }

        if(_fSend)
        {
            _fSend.text = calTimeDiffStr(data.lastSendHeartToMe, DateTime.Now);
        }

        if(_fApply)
        {
            _fApply.text = calTimeDiffStr(data.lastApplyTime, DateTime.Now);
        }

        if(_fType)
        {
        }

        DateTime now = DateTime.Now;

        if(sendHeartBtn)
        {
            // Sending is allowed unless the friend's last receipt from this player falls on the
            // same day of the year as now.
            sendHeartBtn.isEnabled = data.lastReceiveFromMe.DayOfYear != now.DayOfYear;
        }

        if(recieveHeartBtn)
        {
            recieveHeartBtn.isEnabled = !data.hasReceive;
        }

        if(applyBtn)
        {
            // Applying and adding are enabled only while the friend count is below maxFriendNum.
            applyBtn.isEnabled = GameData.itn.mp.friendMan.getfriendsClone().Count < GameData.itn.mp.friendMan.maxFriendNum;
        }

        if(addBtn)
        {
            addBtn.isEnabled = GameData.itn.mp.friendMan.getfriendsClone().Count < GameData.itn.mp.friendMan.maxFriendNum;
        }

        bool inCD = _data.isInCD();

        // This shows selectBtn whenever the friend is out of cooldown, without checking the
        // current fight selection and without touching cancleBtn; updateCDTime applies the
        // selection rule.
        if(selectBtn)
        {
            NGUITools.SetActive(selectBtn.gameObject, !inCD);
        }

        if(_cdTime)
        {
            NGUITools.SetActive(_cdTime.gameObject, inCD);
        }

        if (_vipIcon)
        {
            // A VIP level of 0 or less hides the badge; otherwise the sprite name is "VIP" plus
            // the level, so level 3 gives VIP3.
            if (_data.vipLv > 0)
            {
                NGUITools.SetActive(_vipIcon.gameObject, true);
                IconMananger.instance.updateCommon(_vipIcon, "VIP" + _data.vipLv);
            }
            else
            {
                NGUITools.SetActive(_vipIcon.gameObject, false);
            }
        }


    }

    /// <summary>
    /// Turns the gap from oldTime to relativeTime into a relative age. Seconds are rounded up to
    /// whole minutes, and larger units come from truncating division of that minute count. An
    /// oldTime in the future gives an empty string, and a zero gap gives 0 minutes.
    /// </summary>
    public string calTimeDiffStr(DateTime oldTime, DateTime relativeTime)
    {
        // Convert.ToInt32 rounds the double seconds to the nearest int and throws
        // OverflowException if the gap exceeds the int range.
        int diff = Convert.ToInt32((relativeTime - oldTime).TotalSeconds);

        if(diff < 0)
        {
            return string.Empty;
        }

        int timeCnt = diff / 60;
        // For example, 125 s gives 2 full minutes with 5 s left over, so 3; 120 s gives exactly 2.
        timeCnt = diff % 60 == 0 ? timeCnt : timeCnt + 1;

        if(timeCnt < 60)
        {
            return timeCnt + "分前";
        }

        // For example, 3700 s rounds up to 62 minutes, and 62 / 60 gives 1 hour. Months count as
        // 30 days and years as 12 such months, so 400 days gives 13 months, and 13 / 12 gives 1
        // year.
        timeCnt /= 60;
        if(timeCnt < 24)
        {
            return timeCnt + "小时前";
        }

        timeCnt /= 24;
        if(timeCnt < 30)
        {
            return timeCnt + "天前";
        }

        timeCnt /= 30;
        if(timeCnt < 12)
        {
            return timeCnt + "个月前";
        }

        timeCnt /= 12;

        return timeCnt + "年前";
    }

    public void updateCDTime()
    {
        // Runs only when the cell has a cooldown label and a record. It can be called repeatedly,
        // and each call re-reads the current fight selection.
        if(_cdTime && _data != null)
        {   
            bool inCD = _data.isInCD();

            // Out of cooldown, exactly one of selectBtn and cancleBtn is shown: cancel for the
            // friend whose id matches CurSelectFightFriend, and select for every other friend. In
            // cooldown both are hidden.
            int selectFriendId = GameData.itn.mp.friendMan.CurSelectFightFriend;

            if (selectBtn)
            {
                NGUITools.SetActive(selectBtn.gameObject, !inCD && selectFriendId != _data.id);
            }

            if (cancleBtn)
            {
                NGUITools.SetActive(cancleBtn.gameObject, !inCD && selectFriendId == _data.id);
            }


            if(_cdTime)
            {
                NGUITools.SetActive(_cdTime.gameObject, inCD);
            }

            if(inCD)
            {

                // Remaining time until cdTime by the local clock, shown as hh:mm:ss from the
                // span's Hours, Minutes and Seconds parts; for example, 1 h 5 min 9 s shows
                // 01:05:09.
                TimeSpan span = _data.cdTime - DateTime.Now;
                _cdTime.text = string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
            }
        }
    }

    private void clickHandler()
    {
        if(onClick != null)
        {
            // UIButton.current is the button whose click is being dispatched, which tells the
            // subscriber which action was requested.
            onClick(this, UIButton.current);
        }
    }

    private void iconClickHandler(GameObject go)
    {
        if(iconClick != null)
        {
            iconClick(this);
        }
    }

    /// <summary>
    /// Public delegate fields: assigning one with = replaces any earlier subscriber, and a null
    /// field makes clicks do nothing.
    /// </summary>
    public delegate void BtnClick(FriendIcon icon, UIButton btn);
    public BtnClick onClick;

    public delegate void Click(FriendIcon icon);
    public Click iconClick;
}
