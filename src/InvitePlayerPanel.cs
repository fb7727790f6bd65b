/*
 * Four NGUI panels for a war-team screen, each built on UIItemBase: a paged friend list for
 * sending team invites, a view of one received invite with accept and decline buttons, a paged
 * list of teams in preparation that the player can apply to, and a popup of fixed rule text. The
 * two paged panels do not redraw when a page button is clicked. The button only changes the page
 * index and sends a request, and the list is redrawn when the dispatcher event carrying the reply
 * reaches refresh. For that reason addEvent must run before a reply is expected, and removeEvent
 * undoes it. Rows are made through UIUtil.CreateItemByCount from a template child into a list
 * field that persists across refreshes, and then the grid or table is told to reposition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// Paged friend list for inviting players. The param field, set by refreshInfo, decides what an
/// invite click does: in mode 0 the panel closes and the chosen friend is dispatched, and in mode 1
/// an invite request is sent directly.
/// </summary>
public class InvitePlayerPanel : UIItemBase, IWarSystemPanel
{
    GameObject _closeBtn;
    GameObject _leftPageBtn;
    GameObject _rightPageBtn;
    UILabel _pageLabel;
    GameObject _item;
    UIGrid _grid;
    List<WarTeamInviteFriendItem> _warTeamInviteFriendItems;
    /// <summary>
    /// The page index is 1-based. The left button only steps down while the index is above 1, and
    /// the label shows the index as page/max.
    /// </summary>
    int _curPageIndex;
    int _maxPageCount;

    WarTeamManager _warTeamManager;

    public InvitePlayerPanel(WarTeamManager manager)
    {
        _warTeamManager = manager;
    }

    /// <summary>
    /// Called from UIItemBase.initTransform before initEvent. The item list is created here because
    /// refresh and CreateItemByCount rely on it being non-null, and every child is looked up by its
    /// path.
    /// </summary>
    protected override void initUI()
    {
        _warTeamInviteFriendItems = new List<WarTeamInviteFriendItem>();
        _closeBtn = transform.Find("CloseBtn").gameObject;
        _leftPageBtn = transform.Find("LeftBtn").gameObject;
        _rightPageBtn = transform.Find("RightBtn").gameObject;
        _pageLabel = transform.Find("PageLabel").GetComponent<UILabel>();
        _item = transform.FindChild("Item").gameObject;
        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
    }

    protected override void initEvent()
    {
        UIEventListener.Get(_closeBtn).onClick = new UIEventListener.VoidDelegate(onCloseBtnClick);
        UIEventListener.Get(_leftPageBtn).onClick = new UIEventListener.VoidDelegate(onLeftPageBtnClick);
        UIEventListener.Get(_rightPageBtn).onClick = new UIEventListener.VoidDelegate(onRightPageBtnClick);

    }


    void onCloseBtnClick(GameObject gameObject)
    {
        close();
    }

    /// <summary>
    /// Hiding the panel also removes the friend_download_ok listener, so a page reply that arrives
    /// after closing does not redraw it. addEvent must be called again before the panel is shown
    /// again.
    /// </summary>
    void close()
    {
        SetActive(false);
        removeEvent();
    }

    /// <summary>
    /// The bounds check keeps the index within 1.._maxPageCount. For example, on page 1 of 3 a left
    /// click does nothing. The label and rows change only when refresh runs on the reply.
    /// </summary>
    void onLeftPageBtnClick(GameObject gameObject)
    {
        if (_curPageIndex > 1)
        {
            _curPageIndex--;
            doSend();
        }
    }

    /// <summary>
    /// This mirrors the left button: on page 3 of 3 a right click does nothing and sends no
    /// request.
    /// </summary>
    void onRightPageBtnClick(GameObject gameObject)
    {
        if (_curPageIndex < _maxPageCount)
        {
            _curPageIndex++;
            doSend();
        }
    }

    /// <summary>
    /// Requests the friend page for _curPageIndex. refresh does not use the reply payload; it
    /// rereads the page data from friendMan.
    /// </summary>
    void doSend()
    {
        NetManager.instance.sendProto(681, new Proto_MSG_FRIEND_GET_LIST(7, _curPageIndex));
    }

    /// <summary>
    /// Runs after the clicked row has already hidden its button and shown its invited label. Any
    /// param value other than 0 or 1 does nothing.
    /// </summary>
    void inviteCallBack(WarTeamInviteFriendItem sender)
    {
        if (param == 0)
        {
            close();

            // The row itself travels as objParams, so a listener on refresh_war_team_invite_item
            // receives the row and its PlayerFriendData.
            EventSimpleParam eventSimpleParam = new EventSimpleParam("refresh_war_team_invite_item");
            eventSimpleParam.objParams = sender;
            MvcEventDispatcher.instance.dispatch(eventSimpleParam);
        }
        else if (param == 1)
        {
            // A one-element invite array is built from the friend's id, which is cast to uint
            // before it is sent.
            Proto_MSG_MARINES_INVITE_count[] arr = new Proto_MSG_MARINES_INVITE_count[] { new Proto_MSG_MARINES_INVITE_count((uint)sender.PlayerFriendData.id) };
            NetManager.instance.sendProto(426, new Proto_MSG_MARINES_INVITE(arr));
        }
    }

    /// <summary>
    /// Stays 0 until refreshInfo sets it, and keeps its value across page changes.
    /// </summary>
    int param;
    /// <summary>
    /// sender must be a boxed int, or the cast throws. The close button is shown only in mode 1, so
    /// in mode 0 the panel closes only through an invite click. refresh(null) draws whatever page
    /// friendMan already holds and sends no request.
    /// </summary>
    public void refreshInfo(object sender)
    {
        param = (int)sender;

        _closeBtn.SetActive(param == 1);

        refresh(null);
    }


    /// <summary>
    /// Paging and the list are read from friendMan rather than from the event, so eventBase may be
    /// null. For example, five friends on page 2 of 4 give the label 2/4 and fill rows 0 to 4.
    /// </summary>
    void refresh(EventBase eventBase)
    {
        _curPageIndex = GameData.itn.mp.friendMan.curPage;
        _maxPageCount = GameData.itn.mp.friendMan.curPageCount;
        _pageLabel.text = string.Format("{0}/{1}", _curPageIndex, _maxPageCount);
        List<PlayerFriend> list = GameData.itn.mp.friendMan.friendList;
        // The loop below indexes _warTeamInviteFriendItems up to list.Count - 1, so it relies on
        // this call leaving at least that many rows.
        UIUtil.CreateItemByCount<WarTeamInviteFriendItem>(list.Count, _warTeamInviteFriendItems, _grid.gameObject, _item);

        for (int i = 0; i < list.Count; i++)
        {
            // Each row gets a new delegate to inviteCallBack along with its friend. setData also
            // resets the invited state, so a row reused on a new page shows the invite button
            // again.
            _warTeamInviteFriendItems[i].setData(new WarTeamInviteFriendItem.WarTeamInviteClickEvent(inviteCallBack), list[i]);
        }

        // Asks the grid to lay out the rows again, because the row count can differ between pages.
        _grid.repositionNow = true;
    }

    /// <summary>
    /// Pairs with removeEvent, which close also calls.
    /// </summary>
    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("friend_download_ok", refresh, false);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("friend_download_ok", refresh);
    }

    /// <summary>
    /// One friend row. A click does nothing until setData has supplied a non-null ClickEvent.
    /// </summary>
    public class WarTeamInviteFriendItem : UIItemBase
    {
        UISprite ico;
        GameObject _inviteBtn;
        UILabel userName;
        UISprite _sex;
        UILabel _haveInvited;

        public WarTeamInviteFriendItem() : base()
        {

        }

        /// <summary>
        /// The rank icon child is not cached here; setData looks it up by name on each call.
        /// </summary>
        protected override void initUI()
        {
            ico = transform.Find("icon").GetComponent<UISprite>();
            userName = transform.Find("rankSprite/userName").GetComponent<UILabel>();
            _inviteBtn = transform.Find("inviteBtn").gameObject;
            _sex = transform.Find("sex").GetComponent<UISprite>();
            _haveInvited = transform.Find("haveInvited").GetComponent<UILabel>();


        }

        protected override void initEvent()
        {
            UIEventListener.Get(_inviteBtn).onClick = new UIEventListener.VoidDelegate(onInviteBtnClick);
        }

        /// <summary>
        /// The button is hidden and the invited label shown before the callback runs, so the row
        /// stays marked even when the callback closes the panel.
        /// </summary>
        void onInviteBtnClick(GameObject gameObject)
        {
            if (ClickEvent != null)
            {
                _inviteBtn.gameObject.SetActive(false);
                _haveInvited.gameObject.SetActive(true);
                ClickEvent(this);
            }
        }

        public PlayerFriend PlayerFriendData;
        public WarTeamInviteClickEvent ClickEvent;

        public void setData(WarTeamInviteClickEvent clickEvent, PlayerFriend PlayerFriendData)
        {
            ClickEvent = clickEvent;
            this.PlayerFriendData = PlayerFriendData;
            // The sprite name is built from the face value; for example, face 3 gives icon_role_3.
            ico.spriteName = "icon_role_" + PlayerFriendData.face;
            userName.text = PlayerFriendData.name;
            _inviteBtn.gameObject.SetActive(true);
            _haveInvited.gameObject.SetActive(false);

            IconMananger.instance.updateTechnicalRank(transform.Find("technicalRank"), PlayerFriendData.technicalRankID);

            IconMananger.instance.updateRoleSex(_sex, PlayerFriendData.sex);
        }

        public delegate void WarTeamInviteClickEvent(WarTeamInviteFriendItem sender);
    }
}


/// <summary>
/// Shows the invite stored in WarTeamProtoHandler.inviteInfo and answers it with message 428,
/// sending 0 from the decline button or 1 from the accept button, together with the team id saved
/// by the last refreshInfo.
/// </summary>
public class InviteViewPanel : UIItemBase, IWarSystemPanel
{
    UILabel _inviteLabel;
    UISprite _warTeamFlagBg;
    UISprite _warTeamFlagLogo;
    UILabel _warTeamNameLab;
    UILabel _warTeamLvlLab;
    UILabel _warTeamRankLabel;
    UILabel _warTeamCupLabel;
    UILabel _warTeamMemberLabel;
    UILabel _warTeamFansLabel;
    GameObject _notBtn;
    GameObject _sureBtn;

    /// <summary>
    /// Set only by refreshInfo. Until then the reply buttons and doAfterReplyInvite use 0.
    /// </summary>
    int _warTeamId;

    public WarTeamManager WarTeamManager;

    public InviteViewPanel(WarTeamManager WarTeamMan)
    {
        WarTeamManager = WarTeamMan;
    }

    protected override void initUI()
    {
        _inviteLabel = transform.FindChild("InviteLabel").GetComponent<UILabel>();
        _warTeamFlagBg = transform.FindChild("Item/WarTeamFlagBg").GetComponent<UISprite>();
        _warTeamFlagLogo = transform.FindChild("Item/WarTeamFlagLogo").GetComponent<UISprite>();
        _warTeamNameLab = transform.FindChild("Item/NameLab").GetComponent<UILabel>();
        _warTeamLvlLab = transform.FindChild("WarTeamLvlLab").GetComponent<UILabel>();
        _warTeamRankLabel = transform.FindChild("Rank/Rank").GetComponent<UILabel>();
        _warTeamCupLabel = transform.FindChild("Cup/Cup").GetComponent<UILabel>();
        _warTeamMemberLabel = transform.FindChild("Member/Member").GetComponent<UILabel>();
        _warTeamFansLabel = transform.FindChild("Fans/Fans").GetComponent<UILabel>();

        _notBtn = transform.FindChild("NotBtn").gameObject;
        _sureBtn = transform.FindChild("SureBtn").gameObject;
    }

    protected override void initEvent()
    {
        UIEventListener.Get(_notBtn).onClick = new UIEventListener.VoidDelegate(onNotBtnClick);
        UIEventListener.Get(_sureBtn).onClick = new UIEventListener.VoidDelegate(onSureBtnClick);
    }

    void onNotBtnClick(GameObject gameObject)
    {
        NetManager.instance.sendProto(428, new Proto_MSG_MARINES_REPLY_INVITE(0, _warTeamId));
    }

    void onSureBtnClick(GameObject gameObject)
    {
        NetManager.instance.sendProto(428, new Proto_MSG_MARINES_REPLY_INVITE(1, _warTeamId));
    }

    /// <summary>
    /// sender is ignored. All data comes from the static inviteInfo, so it must be filled before
    /// this call.
    /// </summary>
    public void refreshInfo(object sender)
    {
        Proto_MSG_MARINES_INVITE_INFO data = WarTeamProtoHandler.inviteInfo;

        _warTeamNameLab.text = data.name;
        // The inviter's name fills the {0} slot of the invite sentence.
        _inviteLabel.text = string.Format("{0}邀请你创建（进入）战队", data.invitor_name);
        _warTeamRankLabel.text = string.Format("{0}", data.rank);
        _warTeamCupLabel.text = string.Format("{0}", data.score);
        _warTeamMemberLabel.text = string.Format("{0}", data.members_count);
        _warTeamFansLabel.text = string.Format("{0}", data.fans_count);

        _warTeamId = data.marines_id;


        // One icon_id chooses the flag background colour, the logo colour and the logo sprite
        // together.
        _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon_id);
        _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon_id);
        _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon_id);
    }

    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_reply_invite", doAfterReplyInvite, false);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_reply_invite", doAfterReplyInvite);
    }

    /// <summary>
    /// objParams must be a boxed int. A value of 0 stores the saved team id as the player's
    /// marines_id and has the manager show the team view. A value of 1, 2 or 3 closes the
    /// pre_ui_war_system window, and any other value does nothing.
    /// </summary>
    void doAfterReplyInvite(EventBase e)
    {
        int i = (int)(e as EventSimpleParam).objParams;

        if (i == 0)
        {
            GameData.itn.mp.marines_id = _warTeamId;
            WarTeamManager.doShow();
        }

        else if (i == 1 || i == 2 || i == 3)
        {
            UIManager.instance.closeWindow("pre_ui_war_system");
        }
    }
}


/// <summary>
/// Paged list of teams in preparation. It is requested with message 408 and drawn when
/// get_prepare_war_team_info delivers a Proto_MSG_MARINES_PREPARE_LIST.
/// </summary>
public class RecoWarPanel : UIItemBase, IWarSystemPanel
{
    GameObject _item;
    UIGrid _grid;
    List<RecoItem> _recoItems;
    int _curPage;
    int _maxPage;
    GameObject _leftBtn;
    GameObject _rightBtn;
    UILabel _pageLab;

    public WarTeamManager WarTeamManager;

    public RecoWarPanel(WarTeamManager WarTeamMan)
    {
        WarTeamManager = WarTeamMan;
    }

    protected override void initUI()
    {
        _recoItems = new List<RecoItem>();
        _item = transform.FindChild("Item").gameObject;
        _leftBtn = transform.FindChild("LeftBtn").gameObject;
        _rightBtn = transform.FindChild("RightBtn").gameObject;
        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
        _pageLab = transform.FindChild("PageLabel").GetComponent<UILabel>();
    }

    protected override void initEvent()
    {
        UIEventListener.Get(_leftBtn).onClick = new UIEventListener.VoidDelegate(onLeftBtnClick);
        UIEventListener.Get(_rightBtn).onClick = new UIEventListener.VoidDelegate(onRightBtnClick);
    }

    void onLeftBtnClick(GameObject gameObject)
    {
        if (_curPage > 1)
        {
            _curPage--;
            doSend();
        }
    }

    void onRightBtnClick(GameObject gameObject)
    {
        if (_curPage < _maxPage)
        {
            _curPage++;
            doSend();
        }
    }

    void doSend()
    {
        NetManager.instance.sendProto(408, new Proto_MSG_MARINES_GET_PREPARE_LIST(_curPage));
    }

    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("get_prepare_war_team_info", refresh, false);
        MvcEventDispatcher.instance.addEventListener("refresh_after_prepare_apply", refreshAfterApply, false);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("get_prepare_war_team_info", refresh);
        MvcEventDispatcher.instance.removeEventListener("refresh_after_prepare_apply", refreshAfterApply);
    }


    /// <summary>
    /// Always restarts at page 1 and ignores sender. Nothing is drawn until the reply reaches
    /// refresh, so addEvent must already have run.
    /// </summary>
    public void refreshInfo(System.Object sender)
    {
        _curPage = 1;
        doSend();
    }

    /// <summary>
    /// The page numbers from the reply overwrite the locally stepped _curPage, so the label shows
    /// what the reply carries. A null or wrongly typed objParams returns early and leaves the
    /// previous page on screen.
    /// </summary>
    public void refresh(EventBase e)
    {
        EventSimpleParam eventSimpleParam = e as EventSimpleParam;

        Proto_MSG_MARINES_PREPARE_LIST data = eventSimpleParam.objParams as Proto_MSG_MARINES_PREPARE_LIST;

        if (data == null)
        {
            return;
        }

        _curPage = data.current_page;
        _maxPage = data.max_page;
        _pageLab.text = string.Format("{0}/{1}", _curPage, _maxPage);
        // Copies data.count into a list whose Count sets the number of rows. For example, three
        // entries on page 1 of 2 give the label 1/2 and three rows.
        List<Proto_MSG_MARINES_PREPARE_LIST_count> countData = new List<Proto_MSG_MARINES_PREPARE_LIST_count>(data.count);

        // UI_Event is handed to the row factory, and UI_Event treats its sender as the clicked
        // RecoItem.
        UIUtil.CreateItemByCount<RecoItem>(countData.Count, _recoItems, _grid.gameObject, _item, UI_Event, null);

        for (int i = 0; i < countData.Count; i++)
        {
            _recoItems[i].setData(countData[i]);
        }

        _grid.repositionNow = true;
    }

    /// <summary>
    /// Opens the detail panel for the clicked row's warTeamId through the manager.
    /// </summary>
    void UI_Event(System.Object sender)
    {
        RecoItem clickedItem = sender as RecoItem;
        
        WarTeamManager.showType1(WarTeamManager.WarTeamInfo.WarTeamDetailPanel, clickedItem.warTeamId);
    }

    /// <summary>
    /// objParams is the id of the team applied to. Every row with that id switches to the applied
    /// state without fetching the list again.
    /// </summary>
    public void refreshAfterApply(EventBase e)
    {
        int i = (int)(e as EventSimpleParam).objParams;

        for (int index = 0; index < _recoItems.Count; index++)
        {
            if (_recoItems[index].warTeamId == i)
            {
                _recoItems[index].setAfterApply();
            }
        }
    }

    /// <summary>
    /// warTeamId is set by setData and used both for the row's join request and for the parent's
    /// lookups by id.
    /// </summary>
    public class RecoItem : UIItemBase
    {
        UILabel _warTeamNameLabel;
        UISprite _warTeamFlagBg;
        UISprite _warTeamFlagLogo;
        UILabel _nameLab;
        UILabel _armyLab;
        UILabel _applyLab;
        UILabel _timeLab;
        GameObject _applyBtn;
        UISprite _yiShenQing;
        UILabel _applyBtnLab;

        public int warTeamId;

        public RecoItem()
            : base()
        {

        }

        protected override void initUI()
        {
            _warTeamNameLabel = transform.FindChild("TeamName").GetComponent<UILabel>();
            _warTeamFlagBg = transform.FindChild("Item/WarTeamFlagBg").GetComponent<UISprite>();
            _warTeamFlagLogo = transform.FindChild("Item/WarTeamFlagLogo").GetComponent<UISprite>();
            _nameLab = transform.FindChild("NameLab").GetComponent<UILabel>();
            _armyLab = transform.FindChild("ArmyLabel").GetComponent<UILabel>();
            _applyLab = transform.FindChild("ApplyNum").GetComponent<UILabel>();
            _timeLab = transform.FindChild("Time").GetComponent<UILabel>();
            _applyBtn = transform.FindChild("ApplyBtn").gameObject;
            _yiShenQing = transform.FindChild("YiShenQing").GetComponent<UISprite>();
            _applyBtnLab = _applyBtn.transform.FindChild("Label").GetComponent<UILabel>();
        }

        protected override void initEvent()
        {
            UIEventListener.Get(_applyBtn).onClick = new UIEventListener.VoidDelegate(onApplyBtnClick);
        }

        public void setData(Proto_MSG_MARINES_PREPARE_LIST_count data)
        {
            // An is_apply value of 0 shows the apply button and hides _yiShenQing; any other value
            // does the reverse.
            bool isNotApply = data.is_apply == 0;
            _applyBtn.SetActive(isNotApply);
            _yiShenQing.enabled = !isNotApply;
            warTeamId = data.marines_id;
            _warTeamNameLabel.text = data.name;
            _nameLab.text = data.creater;
            _armyLab.text = data.creater_exp.ToString();
            _applyLab.text = data.member_count.ToString();
            _timeLab.text = DateUtil.formatCdTimeHaveDay(data.time_left);


            _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon);
            _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon);
            _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon);
        }

        /// <summary>
        /// Makes the same change as setData does for a nonzero is_apply.
        /// </summary>
        public void setAfterApply()
        {
            _applyBtn.SetActive(false);
            _yiShenQing.enabled = true;
        }

        /// <summary>
        /// Only sends join message 405. The row stays unchanged until refresh_after_prepare_apply
        /// reaches refreshAfterApply.
        /// </summary>
        void onApplyBtnClick(GameObject gameObject)
        {
            NetManager.instance.sendProto(405, new Proto_MSG_MARINES_JOIN(warTeamId));
        }



        public void setPrivateChatInfo()
        {

        }
    }
}


/// <summary>
/// Popup showing one of three fixed rule texts. Element 0 of each array is the title, and every
/// later element becomes one row.
/// </summary>
public class ShowTextPanel : UIItemBase
{
    GameObject _btn;
    UILabel _titleLab;
    UITable _table;
    List<TextItem> _textItems;
    GameObject _item;


    //创建规则
    string[] createShowText = new string[] { "创建规则",
                                             "创建战队或者加入战队，等级必须是2级起;",
                                             "战队由1名玩家创建，其中发起者自动成为队长;",
                                             "创建之后，需要3天内至少有4名玩家申请响应，才算创建成功，3天期间是筹建期;",
                                             "战队人数目前上限40人，创建费用50钻石。" };

    //成员设定
    string[] memberSetText = new string[] { "成员设定",
                                             "队长超过15天不进行比赛，队长职业将被自动转让给活跃度最高的成员;",
                                             "15天不进行比赛的正式成员，自动将为候补队员;",
                                             "保持7天每天参与至少一场战队比赛，可转为正式队员；活跃度达到300时，可以提前转为正式队员。" };

    //每周活跃度
    string[] activeText = new string[] { "活跃度",
                                             "参加战队比赛可以获得活跃点，比赛失败，只能获得部分活跃度哦，每周最多通过胜场奖励获得2000点活跃点；",
                                             "签到也可以获得活跃度哦。等级越高，得到的活跃度越高哦。但最高可以获得100点。小伙伴们，赶紧提高你们的等级吧；",
                                             "每消耗10钻石可获得10点活跃点，每周最高可通过消费获得800活跃点。" };

    /// <summary>
    /// The values are MemberSet 0, Active 1 and Create 2, and refreshInfo maps each one to its
    /// array.
    /// </summary>
    public enum ShowTextType
    {
        MemberSet = 0,
        Active,
        Create,
    }

    public ShowTextPanel()
    {

    }

    protected override void initUI()
    {
        _textItems = new List<TextItem>();

        _btn = transform.FindChild("Btn").gameObject;
        _titleLab = transform.FindChild("TitleLab").GetComponent<UILabel>();
        _table = transform.FindChild("Table").GetComponent<UITable>();
        _item = transform.FindChild("Item").gameObject;

    }

    protected override void initEvent()
    {
        UIEventListener.Get(_btn).onClick = new UIEventListener.VoidDelegate(onBtnClick);
    }

    /// <summary>
    /// Only hides the popup; this panel registers no dispatcher listeners.
    /// </summary>
    void onBtnClick(GameObject gameObject)
    {
        SetActive(false);
    }

    /// <summary>
    /// A value outside the enum leaves strArr null, so the title and rows keep their previous
    /// content but the panel is still shown.
    /// </summary>
    public void refreshInfo(ShowTextType type)
    {
        string[] strArr = null;

        switch (type)
        {
            case ShowTextType.Create:
                strArr = createShowText;
                break;

            case ShowTextType.MemberSet:
                strArr = memberSetText;
                break;

            case ShowTextType.Active:
                strArr = activeText;
                break;
            default:
                break;
        }

        if (strArr != null)
        {
            _titleLab.text = strArr[0];
            // One row per string after the title. For example, Create has five strings: string 0
            // becomes the title and rows 0 to 3 get strings 1 to 4.
            UIUtil.CreateItemByCount<TextItem>(strArr.Length - 1, _textItems, _table.gameObject, _item);

            for (int i = 1; i < strArr.Length; i++)
            {
                _textItems[i - 1].setData(strArr[i]);
            }

            // Lays the table out again after the texts change.
            _table.repositionNow = true;
        }
        SetActive(true);
    }

    public class TextItem : UIItemBase
    {
        UILabel _content;

        public TextItem()
            : base()
        {

        }

        protected override void initUI()
        {
            // Every text row needs a child named Label.
            _content = transform.FindChild("Label").GetComponent<UILabel>();
        }

        public void setData(string str)
        {
            _content.text = str;
        }
    }
}
