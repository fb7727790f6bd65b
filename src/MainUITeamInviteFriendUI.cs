/*
 * Runs the team "invite friend" panel. The constructor finds the widgets, lifts the row template
 * out of the grid, wires the tab, page and close buttons, and listens for "team_can_invite_fresh".
 * The tab and page buttons call teamGaemData.pOpenInviteFriendUI with a tab index and a page
 * number. When the event fires, updateData rebuilds the rows and the page label. Clicking invite
 * on a row sends message 807 with the row's uid and marks the row as invited. _curIndex and
 * _tagRequest keep their values until clear() runs when the panel is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class MainUITeamInviteFriendUI
{

    private Transform tf;
    //字段
    private UIButton _closeBtn;
    private Transform _friendParent;
    private GameObject _friendPre;
    private UIButton _leftPageBtn;
    private UIButton _rightPageBtn;
    private UILabel _pageLabel;
    //邀请页相关
    private UIToggle[] _tags;
    private UIButton[] _tagBtn;
    /// <summary>
    /// A value of -1 means no tab is chosen yet. updateData treats it as the first display and
    /// selects the first tab.
    /// </summary>
    private int _curIndex = -1;
    /// <summary>
    /// This flag is false until the second tab has been chosen once. That first choice passes false
    /// and every later one passes true. The page buttons pass its current value.
    /// </summary>
    private bool _tagRequest = false;

    private List<InviteFriendItem> _itemList = new List<InviteFriendItem>();

    public MainUITeamInviteFriendUI(Transform tf)
    {
        this.tf = tf;
        _closeBtn=tf.Find("inviteCloseBtn").GetComponent<UIButton>();
        _friendParent=tf.Find("Scroll View/Grid");
        _friendPre=tf.Find("Scroll View/Grid/inviteFriendItem").gameObject;
        // The template is moved under the panel root and hidden, so the grid neither counts it nor
        // positions it as a row.
        _friendPre.transform.parent = tf;
        _friendPre.SetActive(false);
        _leftPageBtn=tf.Find("leftPage").GetComponent<UIButton>();
        _rightPageBtn=tf.Find("rightPage").GetComponent<UIButton>();
        _pageLabel=tf.Find("pageLabel").GetComponent<UILabel>();

        // Collects the toggles named with the "goodsItem" prefix under top/togGrid. The 1 is
        // passed through unchanged.
        _tags = TransformUtil.getChildComponentByPreName<UIToggle>(tf.Find("top/togGrid"), "goodsItem",1);
        _tagBtn = new UIButton[_tags.Length];
        for (int i = 0; i < _tags.Length; i++)
        {
            _tagBtn[i] = _tags[i].gameObject.GetComponent<UIButton>();
            // Every tab button shares changeModel, which tells them apart through
            // UIButton.current. Only the first two are handled there.
            EventDelegate.Add(_tagBtn[i].onClick, changeModel);
        }
        EventDelegate.Add(_closeBtn.onClick, closeInviteFriendUI);
        EventDelegate.Add(_leftPageBtn.onClick, pageHangle);
        EventDelegate.Add(_rightPageBtn.onClick, pageHangle);
        MvcEventDispatcher.instance.addEventListener("team_can_invite_fresh", inviteFresh, false);
    }

    private void changeModel()
    {
        if (UIButton.current == _tagBtn[0])//－邀请好友
        {
            // Clicking the tab that is already active returns at once, so no repeat request is
            // sent.
            if (_curIndex == (int)ConstDefine.ITEM_ARMOUR_TYPE.WEAPON)
            {
                return;
            }
            _curIndex = (int)ConstDefine.ITEM_ARMOUR_TYPE.WEAPON;
            // Switching tabs always asks for page 1.
            GameData.itn.mp.teamGaemData.pOpenInviteFriendUI(_curIndex, 1, true);
        }
        else if (UIButton.current == _tagBtn[1])//－回流好友
        {
            if (_curIndex == (int)ConstDefine.ITEM_ARMOUR_TYPE.BACK)
            {
                return;
            }
            _curIndex = (int)ConstDefine.ITEM_ARMOUR_TYPE.BACK;
            GameData.itn.mp.teamGaemData.pOpenInviteFriendUI(_curIndex, 1,_tagRequest);
            _tagRequest = true;
        }
    }

    private void pageHangle()
    {
        if (UIButton.current == _leftPageBtn)
        {
            // Pages start at 1. On page 1, toPage is 0, so the left button does nothing.
            int toPage = GameData.itn.mp.teamGaemData.curInvitePage - 1;
            if (toPage <= 0)
            {
                return;
            }
            GameData.itn.mp.teamGaemData.pOpenInviteFriendUI(_curIndex, toPage,_tagRequest);
        }
        else if (UIButton.current == _rightPageBtn)
        {
            int toPage = GameData.itn.mp.teamGaemData.curInvitePage + 1;
            // For example, with 3 pages and the current page at 3, toPage is 4, so the call
            // returns.
            if (toPage > GameData.itn.mp.teamGaemData.invitePageCount)
            {
                return;
            }
            GameData.itn.mp.teamGaemData.pOpenInviteFriendUI(_curIndex, toPage, _tagRequest);
        }
    }
    private void closeInviteFriendUI()
    {
        setInviteFriendUIVisible(false);
    }

    private void inviteFresh(EventBase e)
    {
        updateData();
    }
    public void updateData()
    {

        // The second tab is switched on again at every refresh.
        _tags[1].gameObject.SetActive(true);

        for (int i = 0; i < _itemList.Count; i++)
        {
            // All old callbacks are removed first, and only the rows used below get theirs back.
            // Leftover rows then ignore clicks.
            _itemList[i].inivteFriendOnclick = null;
        }

        int c = ((Transform)_friendParent).transform.childCount;

        Proto_MSG_TEAM_CAN_INVITE teamInviteData = GameData.itn.mp.teamMan.canInviteInfo;
        TeamGameData teamGaemData = GameData.itn.mp.teamGaemData;
        List<Proto_MSG_TEAM_CAN_INVITE_count> _invites = new List<Proto_MSG_TEAM_CAN_INVITE_count>(teamInviteData.count);

        // The first refresh after an open or a clear selects the first tab on screen and in
        // _curIndex, without sending a request.
        if (_curIndex == -1)
        {
            _tags[0].value = true;
            _tags[1].value = false;
            _curIndex =(int)ConstDefine.ITEM_ARMOUR_TYPE.WEAPON;
        }

        // When there is nothing to list, a tip is shown. The method still goes on, so the rows,
        // the label and the grid are still updated.
        if (_invites.Count <= 0)
        {
            ToolTipManager.instance.showNormalMes("没有适合的好友可邀请");
        }

        #region InviteUpdate
        UIUtil.CreateItemByCount<InviteFriendItem>(_invites.Count, _itemList, _friendParent.gameObject, this._friendPre);
        for (int i = 0; i < _invites.Count; i++)
        {
            _itemList[i].inivteFriendOnclick = inivteFriendOnclik;
            _itemList[i].updateData((int)_invites[i].uid, false, i);
        }
        #endregion
        // The label shows current/total, with a total of 0 shown as 1. For example, page 1 of 0
        // pages reads "1/1".
        _pageLabel.text = teamGaemData.curInvitePage + "/" + (teamGaemData.invitePageCount == 0 ? 1 : teamGaemData.invitePageCount);
        _friendParent.GetComponent<UIGrid>().repositionNow = true;
        // The grid is laid out again on its next update, and the scroll view is moved back to its
        // start.
        _friendParent.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    private void inivteFriendOnclik(InviteFriendItem item)
    {
        // Sends message id 807 carrying the row's uid. The row switches to the invited state right
        // away, without waiting for a reply.
        NetManager.instance.sendProto(807u, new Proto_MSG_TEAM_INVITE((uint)item.uid), true);
        // No index is passed, so it is -1 and the row's background stripe stays as it was.
        item.updateData(item.uid, true);
    }

    public void setInviteFriendUIVisible(bool visible)
    {
        // Hiding calls clear(), so the next updateData selects the first tab again and resets the
        // request flag.
        if (!visible)
        {
            clear();
        }
        tf.gameObject.SetActive(visible);

    }

    public void clear()
    {
        _curIndex = -1;
        _tagRequest = false;
    }

    /// <summary>
    /// Wraps one friend row. The owner sets inivteFriendOnclick, and the row passes itself to that
    /// delegate when invite is clicked.
    /// </summary>
    public class InviteFriendItem : UIItemBase
    {
        public SimpleDelegate.TDelegate<InviteFriendItem> inivteFriendOnclick;

        public int uid;
        /// <summary>
        /// 邀请
        /// </summary>
        private UIButton inviteBtn;
        /// <summary>
        /// 已邀请
        /// </summary>
        private UILabel _haveInvited;

        private Transform _technicalRank;
        private UISprite _changeBg;
        
        protected override void initUI()
        {
            inviteBtn = transform.Find("inviteBtn").GetComponent<UIButton>();
            _haveInvited = transform.Find("haveInvited").GetComponent<UILabel>();
            _technicalRank = transform.Find("technicalRank");
            _changeBg= transform.Find("changeColor1").GetComponent<UISprite>();
            EventDelegate.Add(inviteBtn.onClick, inviteBtnOnclick);
            
        }

        /// <summary>
        /// Stores the uid and registers the row's GameObject for SNS info updates for that uid. An
        /// index of 0 or more picks the stripe: even indexes such as 0 and 2 show changeColor1.
        /// hasInvited swaps the invite button for the "invited" label.
        /// </summary>
        public void updateData(int data, bool hasInvited, int index = -1)
        {
            uid = data;
                SNSProtoHandler.addSnsInfoUpdateObj(this.gameObject, data, true, false, null, null);
                if (index >= 0)
                {
                    _changeBg.gameObject.SetActive(index % 2 == 0);
                }

            if (hasInvited)
            {

                inviteBtn.gameObject.SetActive(false);
                _haveInvited.gameObject.SetActive(true);

            }
            else
            {
                inviteBtn.gameObject.SetActive(true);
                _haveInvited.gameObject.SetActive(false);
             
            }
    }

        private void inviteBtnOnclick()
        {

            // The check matters because updateData clears the delegate on rows that are not in
            // use.
            if (inivteFriendOnclick != null)
            {
                inivteFriendOnclick(this);
            }
        }
    }

}
