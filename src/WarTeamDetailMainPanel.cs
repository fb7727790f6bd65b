/*
 * Shows one war team's details and picks which action buttons appear from the current user's
 * relation to that team. refreshInfo sends a request for the team's details. When the dispatcher
 * raises the "refresh_after_get_warteam_info" event, refresh fills the labels, sets the shared
 * warTeamId and idenState, and shows or hides the buttons. Click handlers read the button label
 * text to choose what to do, and then send network messages. The nested TeamMemberManageAndSetting
 * view lists join applications and edits the team's name and description, and each
 * MemberManageItem row accepts or rejects one applicant. initUI must run before addEvent, and
 * removeEvent undoes exactly what addEvent registers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AutoProtoClass;


public class WarTeamDetailMainPanel : UIItemBase, IWarSystemPanel
{
    #region  UIItem
    //右下角3个按钮 关注 关战 加入
    private GameObject _guanZhuBtn;
    /// <summary>
    /// The label text also serves as the follow state: onGuanZhuBtnClick compares it against
    /// GUANZHUBTNTEXT to decide between following and unfollowing.
    /// </summary>
    private UILabel _guanZhuLab;
    private GameObject _guanZhanBtn;
    private GameObject _joinInBtn;
    /// <summary>
    /// Holds JOININBTNTEXT or JOININBTNTEXT1, and onJoinInClick branches on which one it shows.
    /// </summary>
    private UILabel _joinInBtnLab;
    private GameObject _teamManageBtn;
    private GameObject _exitTeamBtn;
    /// <summary>
    /// Holds one of three exit texts, and onExitTeamBtnClick picks a confirmation dialog from it.
    /// </summary>
    private UILabel _exitTeamBtnLab;
    /// <summary>
    /// Holds all five action buttons; after buttons are shown or hidden, repositionNow is set so
    /// the visible ones close up.
    /// </summary>
    private UIGrid _rightBtnGrid;
    //战队图标
    private UISprite _warTeamFlagBg;
    private UISprite _warTeamFlagLogo;
    //战队名称
    private UILabel _warTeamNameLab;
    //战队等级range Lab
    private UILabel _warTeamLvlLab;

    //战队info
    private UILabel _warTeamInfoLab;
    //战队 战绩 战队成员...
    private UILabel _warTeamRankLabel;
    private UILabel _warTeamCupLabel;

    private UILabel _warTeamMemberLabel;
    private UILabel _warTeamFansLabel;

    #endregion

    /// <summary>
    /// Set from the server reply in refresh, and sent in the follow, join, exit and dissolve
    /// messages, so it must be filled before any of those buttons is used.
    /// </summary>
    public int warTeamId;
    /// <summary>
    /// Compared with the logged-in user's id in refresh to detect the leader case.
    /// </summary>
    public int warTeamLeaderId;

    /// <summary>
    /// Comes from the server's state field in refresh; doAfterRemoveJob sets it to 2 and
    /// doAfterAppointNotice sets it to 4.
    /// </summary>
    public int idenState;
    // 0 无身份 1 成员 2 副队长 3 队长   4 副队被降级

    private TeamMemberManageAndSetting _teamMemberManageAndSetting;

    #region Text  
    /// <summary>
    /// These texts are both displayed and compared in click handlers, so editing one constant
    /// changes which branch a click takes.
    /// </summary>
    const string JOININBTNTEXT = "申请\n加入";
    const string JOININBTNTEXT1 = "邀请\n加入";
    const string EXITBTNTEXT = "退出\n队伍";
    const string EXITBTNTEXT1 = "解散\n队伍";
    const string EXITBTNTEXT2 = "解除\n职位";
    const string GUANZHUBTNTEXT = "关注";
    const string GUANZHUBTNTEXT1 = "已关注";
    #endregion

    #region Init
    private WarTeamManager _warTeamManager;

    /// <summary>
    /// Keeps the manager so the panel can switch to other panels and reach the invite panel.
    /// </summary>
    public WarTeamDetailMainPanel(WarTeamManager manager)
    {
        _warTeamManager = manager;
    }

    /// <summary>
    /// Paths must match the prefab hierarchy; if a child is missing, FindChild returns null and the
    /// following GetComponent or gameObject access throws.
    /// </summary>
    protected override void initUI()
    {
        _rightBtnGrid = transform.FindChild("RightBtnList").GetComponent<UIGrid>();

        _guanZhuBtn = _rightBtnGrid.transform.FindChild("GuanZhuBtn").gameObject;
        _guanZhuLab = _guanZhuBtn.transform.FindChild("Label").GetComponent<UILabel>();
        _guanZhanBtn = _rightBtnGrid.transform.FindChild("GuanzhanBtn").gameObject;
        _joinInBtn = _rightBtnGrid.transform.FindChild("JoinInBtn").gameObject;
        _joinInBtnLab = _joinInBtn.transform.FindChild("Label").GetComponent<UILabel>();
        _teamManageBtn = _rightBtnGrid.transform.FindChild("TeamManageBtn").gameObject;
        _exitTeamBtn = _rightBtnGrid.transform.FindChild("ExitWarTeamBtn").gameObject;
        _exitTeamBtnLab = _exitTeamBtn.transform.FindChild("Label").GetComponent<UILabel>();

        _warTeamFlagBg = transform.FindChild("Item/WarTeamFlagBg").GetComponent<UISprite>();
        _warTeamFlagLogo = transform.FindChild("Item/WarTeamFlagLogo").GetComponent<UISprite>();
        _warTeamNameLab = transform.FindChild("Item/NameLab").GetComponent<UILabel>();
        _warTeamLvlLab = transform.FindChild("WarTeamLvlLab").GetComponent<UILabel>();
        _warTeamInfoLab = transform.FindChild("WarTeamInfoLab").GetComponent<UILabel>();
        _warTeamRankLabel = transform.FindChild("Rank/Rank").GetComponent<UILabel>();
        _warTeamCupLabel = transform.FindChild("Cup/Cup").GetComponent<UILabel>();
        _warTeamMemberLabel = transform.FindChild("Member/Member").GetComponent<UILabel>();
        _warTeamFansLabel = transform.FindChild("Fans/Fans").GetComponent<UILabel>();

        // The sub-view is created here, so addEvent, which forwards to it, only works after
        // initUI.
        _teamMemberManageAndSetting = new TeamMemberManageAndSetting(this);
        _teamMemberManageAndSetting.initTransform(transform.FindChild("TeamManageView"));
    }

    protected override void initEvent()
    {
        UIEventListener.Get(_guanZhuBtn).onClick = onGuanZhuBtnClick;
        UIEventListener.Get(_guanZhanBtn).onClick = onGuanZhanBtnClick;
        UIEventListener.Get(_joinInBtn).onClick = onJoinInClick;
        UIEventListener.Get(_teamManageBtn).onClick = onTeamManageClick;
        UIEventListener.Get(_exitTeamBtn).onClick = onExitTeamBtnClick;
    }
    #endregion

    #region  UIEvent

    #region 按钮事件

    private void onGuanZhuBtnClick(GameObject gameObject)
    {
        if (_guanZhuLab.text == GUANZHUBTNTEXT)
        {
            // Sends 1 when the label still shows the not-followed text and 0 otherwise; the label
            // changes only when doAfterFocusOk receives the reply.
            NetManager.instance.sendProto(442, new Proto_MSG_MARINES_FOCUS(warTeamId, 1));
        }
        else
        {
            NetManager.instance.sendProto(442, new Proto_MSG_MARINES_FOCUS(warTeamId, 0));
        }      
    }

    private void onGuanZhanBtnClick(GameObject gameObject)
    {

    }

    private void onJoinInClick(GameObject gameObject)
    {
        // JOININBTNTEXT means the user is outside the team, so clicking asks for confirmation
        // before applying. Any other label means invite mode, which requests a friend list with
        // message 681 instead.
        if (_joinInBtnLab.text == JOININBTNTEXT)
        {
            string mes = string.Format("确定申请加入{0}吗？", _warTeamNameLab.text);
            // The dialog offers buttons 0 and 1, and JoinBtnHandler acts only on 0.
            MessageBoxManager.instance.addMes(mes, JoinBtnHandler, null, new int[] { 0, 1 });
        }
        else
        {
            NetManager.instance.sendProto(681, new Proto_MSG_FRIEND_GET_LIST(7, 1));
        }
    }

    private void JoinBtnHandler(int btn, object param)
    {
        if (btn == 0)
        {
            NetManager.instance.sendProto(405, new Proto_MSG_MARINES_JOIN(warTeamId));
        }
    }

    /// <summary>
    /// Public, so it can be called from outside as well as by the button.
    /// </summary>
    public void onTeamManageClick(GameObject gameObject)
    {
        _teamMemberManageAndSetting.SetActive(true);
        // Clearing the toggle without notifying first makes the following Set(true, true) a real
        // change, so onChange runs and onToggleClick loads the application list even if the toggle
        // was already on.
        _teamMemberManageAndSetting.MemberManageToggle.Set(false,false);
        _teamMemberManageAndSetting.MemberManageToggle.Set(true, true);
    }

    private void onExitTeamBtnClick(GameObject gameObject)
    {
        // The exit label selects the action. EXITBTNTEXT leaves the team, EXITBTNTEXT1 dissolves
        // it, and any other text, such as EXITBTNTEXT2, resigns the position.
        if (_exitTeamBtnLab.text == EXITBTNTEXT)
        {
            string mes = "退出战队后，1小时内不能再加入相同战队，确定要退出战队吗？";
            MessageBoxManager.instance.addMes(mes, ExitBtnHandler, null, new int[] { 0, 1 });
        }
        else if (_exitTeamBtnLab.text == EXITBTNTEXT1)
        {
            string mes = "确定要解散战队吗？";
            MessageBoxManager.instance.addMes(mes, distoryTeamBtnHandler, null, new int[] { 0, 1 });
        }
        else
        {
            string mes = "确定要解除职位吗？";
            MessageBoxManager.instance.addMes(mes, removeJobBtnHandler, null, new int[] { 0, 1 });
        }

    }

    /// <summary>
    /// All three confirmation handlers send their message only when btn is 0.
    /// </summary>
    private void ExitBtnHandler(int btn, object param)
    {
        if (btn == 0)
        {
            NetManager.instance.sendProto(430, new Proto_MSG_MARINES_EXIT(warTeamId));
        }
    }

    private void distoryTeamBtnHandler(int btn, object param)
    {
        if (btn == 0)
        {
            // Uses the same message class as ExitBtnHandler with the same team id; only the
            // message number 431 differs.
            NetManager.instance.sendProto(431, new Proto_MSG_MARINES_EXIT(warTeamId));
        }
    }

    private void removeJobBtnHandler(int btn ,object param)
    {
        if (btn == 0)
        {
            NetManager.instance.sendProto(455, new Proto_MSG_MARINES_RESIGN());
        }
    }

    #endregion
    

    #endregion

    #region  Logic


    /// <summary>
    /// sender must be a boxed int team id, or the cast throws. With null nothing happens. With an
    /// id, the details are requested and the manage view is closed so it does not show stale data
    /// from another team.
    /// </summary>
    public void refreshInfo(object sender)
    {
        if (sender != null)
        {
            doSend((int)sender);
            _teamMemberManageAndSetting.SetActive(false);
        }
    }

    private void doSend(int id)
    {
        NetManager.instance.sendProto(419, new Proto_MSG_MARINES_GET_INFO(id));
    }

    /// <summary>
    /// Runs on "friend_download_ok"; it registers the invite panel's listeners, refreshes it with 1
    /// and shows it.
    /// </summary>
    private void showCanInviteFriend(EventBase eventBase) 
    {
        _warTeamManager.WarTeamInfo.InvitePlayerPanel.addEvent();
        _warTeamManager.WarTeamInfo.InvitePlayerPanel.refreshInfo(1);
        _warTeamManager.WarTeamInfo.InvitePlayerPanel.SetActive(true);
    }

    #region Event Listener
    /// <summary>
    /// The handlers below react to server replies sent through the dispatcher; the two nested
    /// listeners are registered by the sub-view's own addEvent.
    /// </summary>
    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("friend_download_ok", showCanInviteFriend);

        MvcEventDispatcher.instance.addEventListener("refresh_after_get_warteam_info", refresh);

        MvcEventDispatcher.instance.addEventListener("refresh_view_after_exit_warteam", doAfterExit);
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_focus_ok", doAfterFocusOk);
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_change_warteam_info", doAfterChangeWarTeamInfo);
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_remove_job", doAfterRemoveJob);
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_appoint_notice", doAfterAppointNotice);

        _teamMemberManageAndSetting.addEvent();
    }

    /// <summary>
    /// Removes the same delegates that addEvent added, including the sub-view's, so the two calls
    /// should stay paired.
    /// </summary>
    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("friend_download_ok", showCanInviteFriend);
        MvcEventDispatcher.instance.removeEventListener("refresh_after_get_warteam_info", refresh);
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_exit_warteam", doAfterExit);
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_focus_ok", doAfterFocusOk);
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_change_warteam_info", doAfterChangeWarTeamInfo);
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_remove_job", doAfterRemoveJob);
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_appoint_notice", doAfterAppointNotice);
        _teamMemberManageAndSetting.removeEvent();
    }

    private void doAfterFocusOk(EventBase eventBase)
    {
        // Assumes the event is an EventSimpleParam carrying the focus reply; any other payload
        // makes es or data null and throws.
        EventSimpleParam es = eventBase as EventSimpleParam;  
        Proto_MSG_MARINES_FOCUS_OK data = es.objParams as Proto_MSG_MARINES_FOCUS_OK;
        // A result of 0 restores the not-followed text, and anything else shows the followed text.
        _guanZhuLab.text = (data.result == 0) ? GUANZHUBTNTEXT : GUANZHUBTNTEXT1;
    }

    /// <summary>
    /// Copies the edited values from the sub-view's input fields instead of from the event, so the
    /// labels show whatever the inputs hold when the event arrives.
    /// </summary>
    public void doAfterChangeWarTeamInfo(EventBase e) 
    {
        _warTeamNameLab.text = _teamMemberManageAndSetting.warTeamName;
        _warTeamInfoLab.text = _teamMemberManageAndSetting.warTeamInfo;
    }

    public void doAfterRemoveJob(EventBase e)
    {
        // After resigning, the user falls back to state 2; the exit button becomes a plain leave
        // button and team management is hidden.
        idenState = 2; 
        
        _exitTeamBtnLab.text = EXITBTNTEXT;
        _teamManageBtn.SetActive(false);

        _rightBtnGrid.repositionNow = true;
    }

    private void doAfterAppointNotice(EventBase e)
    {
        // A res of 1 takes the same path as a resignation; any other value moves the user to state
        // 4 with the resign label and the manage button shown.
        Proto_MSG_MARINES_APPOINT_NOTICE data = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_APPOINT_NOTICE;
        if (data.res == 1)
        {
            // doAfterRemoveJob ignores its argument, so passing null is harmless.
            doAfterRemoveJob(null);
        }
        else 
        {
            idenState = 4;

            _exitTeamBtnLab.text = EXITBTNTEXT2;
            _teamManageBtn.SetActive(true);

            _rightBtnGrid.repositionNow = true;
        }
    }

    private void doAfterExit(EventBase eventBase)
    {
        // After leaving or dissolving, the view switches to the create panel held by the manager.
        _warTeamManager.show(_warTeamManager.WarTeamInfo.WarTeamCreatePanel1);
    }

    private void refresh(EventBase e)
    {
        EventSimpleParam es = e as EventSimpleParam;
        Proto_MSG_MARINES_INFO data = es.objParams as Proto_MSG_MARINES_INFO;

        // warTeamId is replaced here first, because the member check further down compares the
        // user's team id against it.
        warTeamId = data.marines_id;
        _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon_id);
        _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon_id);
        _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon_id);

        _warTeamNameLab.text = data.name;
        _warTeamInfoLab.text = data.word;
        _warTeamRankLabel.text = data.rank.ToString();
        _warTeamCupLabel.text = data.score.ToString();
        _warTeamMemberLabel.text = data.members_count.ToString();
        _warTeamFansLabel.text = data.fans_count.ToString();

        // Id and team id of the logged-in player, used to classify the viewer.
        int userId = GameData.itn.mp.id;
        int userWarTeamId = GameData.itn.mp.marines_id;

        warTeamLeaderId = (int)data.leader;
        idenState = data.state;

        // Every button is reset to visible with default labels before the role branch, so nothing
        // carries over from the last team shown.
        _guanZhuBtn.SetActive(true);
        _guanZhanBtn.SetActive(false);
        _teamManageBtn.SetActive(true);
        _joinInBtn.SetActive(true);
        _exitTeamBtn.SetActive(true);

        //显示关注 or 已关注
        _guanZhuLab.text = (data.is_focus == 0) ? GUANZHUBTNTEXT : GUANZHUBTNTEXT1;
        _joinInBtnLab.text = JOININBTNTEXT;
        _exitTeamBtnLab.text = EXITBTNTEXT;

        // Branch order matters: the leader check wins over state 4, which wins over plain
        // membership. For example, a leader gets the follow button hidden, the invite join label
        // and the dissolve exit label, and keeps team management.
        if (userId == warTeamLeaderId)
        {
            _guanZhuBtn.SetActive(false);
            _joinInBtnLab.text = JOININBTNTEXT1;
            _exitTeamBtnLab.text = EXITBTNTEXT1;
        }
        else if(idenState == 4)//##副队被降级
        {
            _guanZhuBtn.SetActive(false);
            _joinInBtnLab.text = JOININBTNTEXT1;
            _exitTeamBtnLab.text = EXITBTNTEXT2;
        }
        else if (userWarTeamId == warTeamId)
        {
            _guanZhuBtn.SetActive(false);
            _teamManageBtn.SetActive(false);
            _joinInBtnLab.text = JOININBTNTEXT1;
        }
        else
        {
            _teamManageBtn.SetActive(false);
            _exitTeamBtn.SetActive(false);
        }

        _rightBtnGrid.repositionNow = true;
    }
    #endregion

    #endregion


    #region SubClass
    /// <summary>
    /// A sub-view with two toggles, one for the pending application list and one for editing the
    /// team's name and description, tied to the main panel that created it.
    /// </summary>
    public class TeamMemberManageAndSetting : UIItemBase
    {
        #region UIItem
        //返回按钮
        private GameObject _closeBtn;
        //战队成员 或 设置
        public UIToggle MemberManageToggle;
        public UIToggle warTeamSetToggle;
        private GameObject _memberManageObj;

        private UIGrid _grid;
        private GameObject _item;   
        private List<MemberManageItem>  _memberManageItems;
        //修改战队信息
        private GameObject _WarTeamSettingObj;
        private GameObject _changeBtn;
        private UIInput _nameInput;
        private UIInput _infoInput;


        /// <summary>
        /// Found in initUI but not otherwise used by the shown code.
        /// </summary>
        private UIPopupList _uiPopupList;

        private WarTeamDetailMainPanel _warTeamDetailMainPanel;
        public TeamMemberManageAndSetting(WarTeamDetailMainPanel mainPanel) 
        {
            _warTeamDetailMainPanel = mainPanel;
        }

        /// <summary>
        /// Read by the main panel after a change succeeds, to update its name label.
        /// </summary>
        public string warTeamName 
        {
            get{
                return _nameInput.value;
            }
        }
        public string warTeamInfo 
        {
            get{
                return _infoInput.value;
            }
        }
        #endregion

        #region  UIItem init
        protected override void initUI()
        {
            _closeBtn = transform.FindChild("CloseBtn/CloseBtn").gameObject;
            MemberManageToggle = transform.FindChild("Top/MemberManageToggle").GetComponent<UIToggle>();
            warTeamSetToggle = transform.FindChild("Top/WarTeamSettingToggle").GetComponent<UIToggle>();

            _memberManageObj = transform.FindChild("AllPanel/MemberManagePanel").gameObject;

            _grid = _memberManageObj.transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
            _item = _memberManageObj.transform.FindChild("Item").gameObject;

            _memberManageItems = new List<MemberManageItem>();


            _WarTeamSettingObj = transform.FindChild("AllPanel/WarTeamSettingPanel").gameObject;
            _changeBtn = _WarTeamSettingObj.transform.FindChild("ChangeBtn").gameObject;
            _nameInput = _WarTeamSettingObj.transform.FindChild("InputName/UIInput").GetComponent<UIInput>();
            _infoInput = _WarTeamSettingObj.transform.FindChild("InputInfo/UIInput").GetComponent<UIInput>();

            _uiPopupList = _WarTeamSettingObj.transform.FindChild("PopUpList").GetComponent<UIPopupList>();
        }
        #endregion

        #region  UIItem Event

        protected override void initEvent()
        {
            MemberManageToggle.onChange.Add(new EventDelegate(onToggleClick));
            warTeamSetToggle.onChange.Add(new EventDelegate(onToggleClick));

            UIEventListener.Get(_closeBtn).onClick = onCloseBtnClick;
            UIEventListener.Get(_changeBtn).onClick = onChangeBtnClick;
            // Every edit of the name input passes through limitHandler.
            EventDelegate.Add(_nameInput.onChange, limitHandler);
        }
        private void limitHandler()
        {
            MainUI.CharecterLimit(_nameInput, 14);//战队名称 7个中文字数
        }
        #region Buitton Event

        private void onCloseBtnClick(GameObject gameObject)
        {
            SetActive(false);
        }

        /// <summary>
        /// Both fields must be non-empty before the change message is sent; the labels update
        /// later, in doAfterChangeWarTeamInfo.
        /// </summary>
        private void onChangeBtnClick(GameObject gameObject)
        {
            if(_infoInput.value== string.Empty||_nameInput.value==string.Empty)
            {
                ToolTipManager.instance.showNormalMes("信息不能为空！");
                return;
            }
            NetManager.instance.sendProto(424, new Proto_MSG_MARINES_CHANGE_INFO(_nameInput.value, _infoInput.value));
        }
        #endregion

        /// <summary>
        /// Both toggles call this. It hides both panels, then shows the one whose toggle is on, so
        /// exactly one panel or neither stays visible.
        /// </summary>
        private void onToggleClick()
        {
            _WarTeamSettingObj.SetActive(false);
            _memberManageObj.SetActive(false);
            if (MemberManageToggle.value)
            {
                // The application list is requested again each time this tab is opened;
                // refreshMemberView fills it when the reply event arrives.
                doSendProto();
                _memberManageObj.SetActive(true);
            }
            else if (warTeamSetToggle.value)
            {
                _WarTeamSettingObj.SetActive(true);
                // Only the description input is prefilled from the main panel's label; the name
                // input keeps its last value.
                _infoInput.value = _warTeamDetailMainPanel._warTeamInfoLab.text;
            }
        }

        private void doSendProto()
        {
            NetManager.instance.sendProto(418, new Proto_MSG_MARINES_GET_APPLIES()); 
        }

        #endregion

        #region  logic init

        /// <summary>
        /// Builds the reply list from data.count. UIUtil.CreateItemByCount then sizes the pooled
        /// _memberManageItems to info.Count under the grid, and each row gets one entry by index.
        /// </summary>
        public void refreshMemberView(EventBase e)
        {
            EventSimpleParam es = e as EventSimpleParam;
            Proto_MSG_MARINES_APPLIES data = es.objParams as Proto_MSG_MARINES_APPLIES;

            List<Proto_MSG_MARINES_APPLIES_count> info = new List<Proto_MSG_MARINES_APPLIES_count>(data.count);

            UIUtil.CreateItemByCount<MemberManageItem>(info.Count, _memberManageItems, _grid.gameObject, _item);

            // Assumes the pool has at least info.Count items after CreateItemByCount.
            for (int i = 0; i < info.Count; i++)
			{
				_memberManageItems[i].setData(info[i]);
			}

            _grid.repositionNow = true;
        }


		/// <summary>
		/// do处理审核消息
		/// </summary>
        public void doRefreshMemberView(EventBase e)
        {
            EventSimpleParam es = e as EventSimpleParam;
            Proto_MSG_MARINES_REPLY_RESPONSE data = es.objParams as Proto_MSG_MARINES_REPLY_RESPONSE;

            for (int i = 0; i < _memberManageItems.Count; i++)
            {
				if (_memberManageItems[i].id == data.uid)
                {
                    _memberManageItems[i].SetActive(false);
                }
            }
            _grid.repositionNow = true;
        }

        #region Event Listener
        /// <summary>
        /// Called from the main panel's addEvent and removeEvent instead of from this view's own
        /// setup.
        /// </summary>
        public void addEvent()
        {
            MvcEventDispatcher.instance.addEventListener("get_apply_war_team_info", refreshMemberView); 
            MvcEventDispatcher.instance.addEventListener("refresh_view_after_process_apply_view", doRefreshMemberView); 
        }

        public void removeEvent()
        {
            MvcEventDispatcher.instance.removeEventListener("get_apply_war_team_info", refreshMemberView); 
            MvcEventDispatcher.instance.removeEventListener("refresh_view_after_process_apply_view", doRefreshMemberView); 
        }
        #endregion
        #endregion

        #region SubClass
        /// <summary>
        /// One applicant row. Its id is set in setData and is sent with the accept or reject
        /// message.
        /// </summary>
        public class MemberManageItem : UIItemBase
        {
            public uint id;
            #region UIItem
            private UISprite _headIcon;
            private UILabel _nameLab;
            private UISprite _sexIcon;
            private UILabel _levelLab;
            private GameObject _noBtn;
            private GameObject _yesBtn;
			private GameObject _technicalRank;
            #endregion

            #region UIItem init

            protected override void initUI()
            {
                _headIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
                _sexIcon = transform.FindChild("SexIcon").GetComponent<UISprite>();
                _nameLab = transform.FindChild("PlayerName").GetComponent<UILabel>();
                _levelLab = transform.FindChild("LevelLab").GetComponent<UILabel>();
                _noBtn = transform.FindChild("No").gameObject;
                _yesBtn = transform.FindChild("Yes").gameObject;
				_technicalRank=transform.FindChild("technicalRank").gameObject;
            }

            #endregion

            #region UIItem  Event

            protected override void initEvent()
            {
                UIEventListener.Get(_noBtn).onClick = onNoBtnClick;
                UIEventListener.Get(_yesBtn).onClick = onYesBtnClick;
            }

            #region  Button Event

            private void onNoBtnClick(GameObject gameObject)
            {
                // Both buttons send message 415 with the applicant id; the second argument is 1
                // for rejecting and 0 for accepting.
                NetManager.instance.sendProto(415, new Proto_MSG_MARINES_REPLY_APPLIES(id, 1));
            }

            private void onYesBtnClick(GameObject gameObject)
            {
                NetManager.instance.sendProto(415, new Proto_MSG_MARINES_REPLY_APPLIES(id, 0));
            }
            #endregion

            #endregion

            #region  Logic
            /// <summary>
            /// Must run before either button is clicked, since the buttons send the id stored here.
            /// </summary>
            public void setData(Proto_MSG_MARINES_APPLIES_count data)
            {
                id = data.uid;
                _nameLab.text = data.uname;
                // Appending string.Empty turns the icon value into the string that updateRoleIcon
                // takes.
                IconMananger.instance.updateRoleIcon(_headIcon, data.icon + string.Empty, (int)data.picture_id);
                IconMananger.instance.updateRoleSex(_sexIcon, data.sex);
				IconMananger.instance.updateTechnicalRank(_technicalRank.transform,(int)data.dan_id);
				// The level label is filled from the score field.
				IconMananger.instance.updateRoleLv(_levelLab,(int)data.score);
            }
            #endregion
        }
        #endregion
    }
    #endregion

}
