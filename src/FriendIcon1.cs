/*
 * Binds one friend-list row: the constructor looks up the row's child widgets by path and wires
 * its two buttons, then updateByData fills them from a PlayerFriend and keeps it as data. Clicking
 * the row opens the role information window for that friend's id, and jiechuBtn hands the row to
 * jieChuOnclick. updateByData must have stored a friend before either click is handled.
 */
using UnityEngine;
public class FriendIcon1
{
    public UIButton goRoleInfoBtn;

    public delegate void BtnClick(FriendIcon1 icon);
    public delegate void Click(FriendIcon1 icon);
    public Transform transf;
    UISprite _roleIcon;
    UILabel _name;
    UISprite _sexIcon;
    public UILabel _onLineLabel;
    UISprite _careTogether;
    UIButton _jiechuBtn;
    /// <summary>
    /// Set by the owning window after construction; jiechuBlack passes it this row and does nothing
    /// while it is null.
    /// </summary>
    public Click jieChuOnclick;
    UILabel _lv;
    Transform duanwei;
    GameObject _bg;

    public FriendIcon1(Transform tf)
    {
        transf = tf;
        _roleIcon = TransformUtil.tryGetCompoent<UISprite>(tf, "heroIcon");
        _name = TransformUtil.tryGetCompoent<UILabel>(tf, "fName");
        _onLineLabel = TransformUtil.tryGetCompoent<UILabel>(tf, "onlineLabel");
        _sexIcon = transf.Find("sexIcon").GetComponent<UISprite>();
        _lv = transf.Find("rankSprite/lvname").GetComponent<UILabel>();
        duanwei = transf.Find("technicalRank");
        _careTogether = transf.Find("heroIcon/careTogether").GetComponent<UISprite>();
        _jiechuBtn = transf.Find("jiechuBtn").GetComponent<UIButton>();
        goRoleInfoBtn = tf.GetComponent<UIButton>();
   
        _bg = tf.Find("bg").gameObject;

        EventDelegate.Add(goRoleInfoBtn.onClick, goRoleInfo);
        EventDelegate.Add(_jiechuBtn.onClick, jiechuBlack);
    }
    PlayerFriend _data;
    public PlayerFriend data{
        get{ return _data;}
    }
    void jiechuBlack(){

        if(jieChuOnclick != null)
        {
            jieChuOnclick(this);
        }
    }

    void goRoleInfo()
    {
        UIManager.instance.loadWindow("pre_ui_role_information", _data.id);
    }

    public void updateByData(PlayerFriend data, int i)
    {
        // A null friend leaves the widgets and the stored data as they were.
        if (data == null)
        {
            return;
        }
        _careTogether.gameObject.SetActive(data.careTogether);
        _data = data;
        _name.text = data.name;
        IconMananger.instance.updateRoleSex(_sexIcon, data.sex);
        // Each state writes NGUI colour markup around its text; a state not listed here keeps the
        // label's previous text.
        if (data.curState == PlayerFriend.FriendCurState.EOnline)
        {
            _onLineLabel.text = "[2dc855]在线[-]";
        }
        else if (data.curState == PlayerFriend.FriendCurState.EOnGame)
        {
            _onLineLabel.text = "[f2864a]游戏中[-]";
        }
        else if (data.curState == PlayerFriend.FriendCurState.EOffLine)
        {
            _onLineLabel.text = "[b1bfdc]离线[-]";
        }
        else if (data.curState == PlayerFriend.FriendCurState.EVisit)
        {
            _onLineLabel.text = "[f2864a]观战中[-]";
        }
        else if (data.curState == PlayerFriend.FriendCurState.Matching)
        {
            _onLineLabel.text = "[f2864a]匹配中[-]";
        }
        IconMananger.instance.updateRoleLv(_lv, data.score);
        IconMananger.instance.updateTechnicalRank(duanwei,data.technicalRankID);
        IconMananger.instance.updateRoleIcon(_roleIcon, data.face + string.Empty, data.pictureID);
        // Blacklist rows hide the status label and show jiechuBtn; every other type does the
        // reverse, so exactly one of the two is visible.
        _onLineLabel.gameObject.SetActive(!(data.friendType == PlayerFriend.FriendType.EBlacklist));
        _jiechuBtn.gameObject.SetActive(data.friendType == PlayerFriend.FriendType.EBlacklist);
        // Background only on even indexes, so rows 0, 2 and 4 get it and rows 1 and 3 do not,
        // striping the list.
        _bg.SetActive(i%2==0);
    }
}
