/*
 * Shows a war team's member list and a per-member action menu. refreshInfo reads the team id, the
 * leader id and the viewer's rank from the main detail panel, then asks the server for the member
 * list. The reply arrives as an event handled by refresh, which orders the members and fills one
 * WarDetailMemberItem row for each. Clicking a row's button calls ClickCallBack, which stores that
 * member in _curId, fits the menu to the viewer's rank and places it beside the row. The menu
 * buttons send appoint, kick or leader-change requests for _curId, and the server replies, heard
 * through listeners registered in addEvent, update the affected rows in place.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class WarTeamDetailMemberPanel : UIItemBase, IWarSystemPanel
{
    private UILabel _memberNumLab;
    private UIGrid _grid;
    private GameObject _item;
    private WarTeamManager _warTeamManager;
    private List<WarDetailMemberItem> _memberManageItems;

    private GameObject _btnObj;
    private GameObject _appointBtn;
    private UILabel _appointBtnLab;
    private GameObject _kickBtn;
    private GameObject _changeLeaderBtn;
    private GameObject _privateChatBtn;
    private UIGrid _btnObjGrid;
    private UISprite _btnObjBg;
    private GameObject _btnObjContain;
    /// <summary>
    /// Member the open menu targets. ClickCallBack sets it, a click on the cover resets it to 0,
    /// and every request the menu sends reads it.
    /// </summary>
    private uint _curId;
    private int _warTeamId;
    private int _warTeamLeaderId;
    /// <summary>
    /// The viewer's own rank in the team, copied from the main detail panel in refreshInfo.
    /// refreshBtnObj compares it with WarTeamIdenState.VICETEAMLEADER.
    /// </summary>
    public int idenState;
    private GameObject _activeTipBtn;
    private GameObject _idenTipBtn;

    /// <summary>
    /// Appoint button label texts. onAppointBtnClick compares the current label with APPOINTBTNLAB
    /// to choose between 0 (appoint) and 1 (revoke).
    /// </summary>
    private const string APPOINTBTNLAB = "任命副队长";
    private const string APPOINTBTNLAB1 = "撤销副队长";


    public WarTeamDetailMemberPanel(WarTeamManager manager)
    {
        this._warTeamManager = manager;
    }

    protected override void initUI()
    {
        _memberManageItems = new List<WarDetailMemberItem>();
        this._grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
        this._item = transform.FindChild("Item").gameObject;
        this._memberNumLab = transform.FindChild("MemberNumLab").GetComponent<UILabel>();

        this._btnObj = transform.FindChild("BtnObj").gameObject;
        this._btnObjGrid = _btnObj.transform.FindChild("GameObject").GetComponent<UIGrid>();
        this._btnObjBg = _btnObj.transform.FindChild("Background").GetComponent<UISprite>();
        _appointBtn = _btnObj.transform.FindChild("GameObject/AppointBtn").gameObject;
        _appointBtnLab = _appointBtn.transform.GetComponent<UILabel>();
        _kickBtn = _btnObj.transform.FindChild("GameObject/KickBtn").gameObject;
        _changeLeaderBtn = _btnObj.transform.FindChild("GameObject/ChangeLeaderBtn").gameObject;
        _privateChatBtn = _btnObj.transform.FindChild("GameObject/PrivateChatBtn").gameObject;
        // Shown and hidden together with the menu. Clicking it closes the menu through
        // onBtnObjContainClick.
        _btnObjContain = transform.FindChild("BtnObjCantain/BtnObjCantain").gameObject;

        _activeTipBtn = transform.FindChild("ActiveTipBtn").gameObject;
        _idenTipBtn = transform.FindChild("IdenTipBtn").gameObject;
    }
    protected override void initEvent()
    {
        UIEventListener.Get(_appointBtn).onClick = onAppointBtnClick;
        UIEventListener.Get(_kickBtn).onClick = onKickBtnClick;
        UIEventListener.Get(_changeLeaderBtn).onClick = onChangeLeaderBtnClick;
        UIEventListener.Get(_privateChatBtn).onClick = onPrivateChatBtnClick;
        UIEventListener.Get(_activeTipBtn).onClick = onActiveTipBtnClick;
        UIEventListener.Get(_idenTipBtn).onClick = onIdenTipBtnClick;
        UIEventListener.Get(_btnObjContain).onClick = onBtnObjContainClick;
    }
    /// <summary>
    /// Holds 0 when the last appoint request was an appointment and 1 when it was a revocation. It
    /// is kept after sending so doAfterAppointSuccess can apply the same result to the row.
    /// </summary>
    private int _appointParam;
    private void onAppointBtnClick(GameObject gameObject)
    {
        // refreshBtnObj set this label from the target's rank. A target who is already vice leader
        // therefore shows APPOINTBTNLAB1 and sends 1.
        _appointParam = _appointBtnLab.text == APPOINTBTNLAB ? 0 : 1;
        NetManager.instance.sendProto((int)Message.MSG_MARINES_APPOINT_ASSISTANT, new Proto_MSG_MARINES_APPOINT_ASSISTANT(_appointParam, _curId));
        showBtnObj(false);
    }
    private void onKickBtnClick(GameObject gameObject)
    {
        NetManager.instance.sendProto((int)Message.MSG_MARINES_KICK_PLAYER,new Proto_MSG_MARINES_KICK_PLAYER(_curId));
        showBtnObj(false);
    }
    private void onChangeLeaderBtnClick(GameObject gameObject)
    {
        NetManager.instance.sendProto((int)Message.MSG_MARINES_CHANGE_LEADER, new Proto_MSG_MARINES_CHANGE_LEADER(_curId));
        showBtnObj(false);
    }
    private void onPrivateChatBtnClick(GameObject gameObject)
    {
     
        // Opens chat with the selected member's id cast to int, then closes the war system window.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam(EventDefine.CHAT_OPEN, (int)_curId));
        UIManager.instance.closeWindow("pre_ui_war_system");
        showBtnObj(false);
    }
    private void onActiveTipBtnClick(GameObject gameObject)
    {
        _warTeamManager.WarTeamInfo.ShowTextPanel.refreshInfo(ShowTextPanel.ShowTextType.Active);
    }
    private void onIdenTipBtnClick(GameObject gameObject)
    {
        _warTeamManager.WarTeamInfo.ShowTextPanel.refreshInfo(ShowTextPanel.ShowTextType.MemberSet);
    }
    private void onBtnObjContainClick(GameObject gameObject)
    {
        _curId = 0;
        showBtnObj(false);
    }
    /// <summary>
    /// SwitchPanel calls this after addEvent, so the member-list listener is in place before the
    /// request goes out. The three values come from the main panel, so that panel must have been
    /// filled first; the list itself is drawn later by refresh.
    /// </summary>
    public void refreshInfo(object sender)
    {
        showBtnObj(false);
        _warTeamId = _warTeamManager.WarTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.warTeamId;
        _warTeamLeaderId = _warTeamManager.WarTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.warTeamLeaderId;
        idenState = _warTeamManager.WarTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.idenState;
        NetManager.instance.sendProto((int)Message.MSG_MARINES_REQUEST_SEND_MEMBER, new Proto_MSG_MARINES_REQUEST_SEND_MEMBER(_warTeamId));
    }
    private int _curIdenState;
    public WarDetailMemberItem item;
    /// <summary>
    /// The target id and rank must be stored before refreshBtnObj runs, because it reads
    /// _curIdenState to label the appoint button. The menu is laid out, then moved, then shown.
    /// </summary>
    private void ClickCallBack(WarDetailMemberItem item)
    {
        this.item = item;
        _curId = item.id;
        this._curIdenState = item.state;
        refreshBtnObj();
        _btnObj.transform.position = item.getBtnPos();
        showBtnObj(true);
    }
    /// <summary>
    /// The menu and its cover always change visibility together.
    /// </summary>
    private void showBtnObj(bool isShow)
    {
        _btnObj.SetActive(isShow);
        _btnObjContain.SetActive(isShow);
    }
    /// <summary>
    /// Menu background heights. NUM1 is used when one button is visible, NUM2 with two and NUM4
    /// with four, as refreshBtnObj chooses.
    /// </summary>
    private const int NUM1 = 66;
    private const int NUM2 = 115;
    private const int NUM4 = 219;
    /// <summary>
    /// All four buttons are turned back on first, because earlier calls may have hidden some. The
    /// vice leader check runs before the leader check. A vice leader viewer gets private chat and
    /// kick, the team leader gets all four with the appoint label chosen from the target's rank,
    /// and anyone else gets private chat alone.
    /// </summary>
    private void refreshBtnObj()
    {
        _privateChatBtn.SetActive(true);
        _changeLeaderBtn.SetActive(true);
        _kickBtn.SetActive(true);
        _appointBtn.SetActive(true);
        // The viewer's own id, compared with the leader id stored by refreshInfo or
        // doAfterChangeLeaderSuccess.
        long meMsg = GameData.itn.mp.id;

        if (idenState == (int)WarTeamIdenState.VICETEAMLEADER)
        {
            _btnObjBg.height = NUM2;
            _changeLeaderBtn.SetActive(false);
            _appointBtn.SetActive(false);
        }
        else if (meMsg == _warTeamLeaderId)
        {
            _btnObjBg.height = NUM4;
            _appointBtnLab.text = _curIdenState == (int)WarTeamIdenState.VICETEAMLEADER ? APPOINTBTNLAB1 : APPOINTBTNLAB;
        }
        else
        {
            _btnObjBg.height = NUM1;
            _changeLeaderBtn.SetActive(false);
            _kickBtn.SetActive(false);
            _appointBtn.SetActive(false);
        }
        // Asks the grid to lay out the remaining buttons again.
        _btnObjGrid.repositionNow = true;
    }
    /// <summary>
    /// Registers the five server-reply listeners. removeEvent must remove the same set of handlers,
    /// and SwitchPanel calls both as the panel is shown and hidden.
    /// </summary>
    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener(EventDefine.REFRESH_VIEW_AFTER_GET_WARTEAM_MEMBER, refresh);
        MvcEventDispatcher.instance.addEventListener(EventDefine.REFRESH_VIEW_AFTER_KICK_PLAYER_SUCCESS, doAfterKickPlayerSuccess);
        MvcEventDispatcher.instance.addEventListener(EventDefine.REFRESH_VIEW_AFTER_CHANGE_LEADER, doAfterChangeLeaderSuccess);
        MvcEventDispatcher.instance.addEventListener(EventDefine.REFRESH_VIEW_AFTER_APPOINT_JOB, doAfterAppointSuccess);
        MvcEventDispatcher.instance.addEventListener(EventDefine.REFRESH_VIEW_AFTER_APPOINT_NOTICE, doAfterAppointNotice);

    }
    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener(EventDefine.REFRESH_VIEW_AFTER_GET_WARTEAM_MEMBER, refresh);
        MvcEventDispatcher.instance.removeEventListener(EventDefine.REFRESH_VIEW_AFTER_KICK_PLAYER_SUCCESS, doAfterKickPlayerSuccess);
        MvcEventDispatcher.instance.removeEventListener(EventDefine.REFRESH_VIEW_AFTER_CHANGE_LEADER, doAfterChangeLeaderSuccess);
        MvcEventDispatcher.instance.removeEventListener(EventDefine.REFRESH_VIEW_AFTER_APPOINT_JOB, doAfterAppointSuccess);
        MvcEventDispatcher.instance.removeEventListener(EventDefine.REFRESH_VIEW_AFTER_APPOINT_NOTICE, doAfterAppointNotice);

    }
    /// <summary>
    /// A null event is ignored. The reply's member entries are copied into a new list and ordered
    /// by sortList. UIUtil.CreateItemByCount then sizes the row pool, and the rows are filled by
    /// index, so the loop relies on the pool holding at least datas.Count items.
    /// </summary>
    private void refresh(EventBase e)
    {
        if (e != null)
        {
            showBtnObj(false);
            Proto_MSG_MARINES_SEND_MEMBER marines_SEND_MEMBER = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_SEND_MEMBER;
            if (marines_SEND_MEMBER != null)
            {
                List<Proto_MSG_MARINES_SEND_MEMBER_count> datas = new List<Proto_MSG_MARINES_SEND_MEMBER_count>(marines_SEND_MEMBER.count);
                sortList(datas);
                UIUtil.CreateItemByCount(datas.Count, _memberManageItems, _grid.gameObject, _item,onItemClick);

                for (int i = 0; i < datas.Count; i++)
                {
                    _memberManageItems[i].setData(ClickCallBack, datas[i],i);
                    // Row names are zero-padded: index 3 becomes "03" and index 12 stays "12".
                    _memberManageItems[i].transform.name = i.ToString("D2");
                }
                _grid.repositionNow = true;
            }
        }
    }
    /// <summary>
    /// Reorders the list in place. Members with online == 1 come first and all others after, and
    /// each group is ordered with comparisonFun.
    /// </summary>
    private void sortList(List<Proto_MSG_MARINES_SEND_MEMBER_count> dataList)
    {
        List<Proto_MSG_MARINES_SEND_MEMBER_count> onLineList = new List<Proto_MSG_MARINES_SEND_MEMBER_count>();
        List<Proto_MSG_MARINES_SEND_MEMBER_count> offLineList = new List<Proto_MSG_MARINES_SEND_MEMBER_count>();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].online == 1)
            {
                onLineList.Add(dataList[i]);
                continue;
            }
            else
            {
                offLineList.Add(dataList[i]);
            }
        }
        CollectionUtil.PaoSort(onLineList,comparisonFun);
        CollectionUtil.PaoSort(offLineList, comparisonFun);
        // The input list is cleared and refilled, so the caller sees the new order through the
        // same reference.
        dataList.Clear();
        dataList.AddRange(onLineList);
        dataList.AddRange(offLineList);
    }
    /// <summary>
    /// Returns a positive value when parm2 scores higher; for example, scores 50 and 80 give 30.
    /// Under the usual Comparison convention this puts higher scores first.
    /// </summary>
    private int comparisonFun(Proto_MSG_MARINES_SEND_MEMBER_count parm1, Proto_MSG_MARINES_SEND_MEMBER_count parm2)
    {
        return (int)(parm2.score - parm1.score);

    }

    /// <summary>
    /// Row click handler passed to CreateItemByCount. It opens the role information window for that
    /// row's member id.
    /// </summary>
    private void onItemClick(object obGameObject)
    {
        WarDetailMemberItem item = obGameObject as WarDetailMemberItem;
        UIManager.instance.loadWindow("pre_ui_role_information",(int)item.id);
    }
    /// <summary>
    /// Hides only the first row whose id matches the kicked uid, then repositions the grid. The row
    /// stays in _memberManageItems.
    /// </summary>
    private void doAfterKickPlayerSuccess(EventBase e)
    {
        EventSimpleParam eventSimpleParam = e as EventSimpleParam;
        uint killId = (eventSimpleParam.objParams as Proto_MSG_MARINES_KICK_OK).uid;
        for (int i = 0; i < _memberManageItems.Count;i++)
        {
            if(_memberManageItems[i].id==killId)
            {
                _memberManageItems[i].SetActive(false);
                break;
            }
        }
        _grid.repositionNow = true;
    }
    /// <summary>
    /// Stores the new leader id here and in the main panel, so both the next refreshInfo and the
    /// leader check in refreshBtnObj see it. The new leader's row is marked leader, and the
    /// viewer's own row becomes a formal member. If the viewer is the new leader, the first branch
    /// applies.
    /// </summary>
    private void doAfterChangeLeaderSuccess(EventBase e)
    {
        Proto_MSG_MARINES_CHANGE_LEADER_OK proto_MSG_MARINES_CHANGE_LEADER_OK = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_CHANGE_LEADER_OK;
        _warTeamLeaderId = (int)proto_MSG_MARINES_CHANGE_LEADER_OK.new_leader_id;
        _warTeamManager.WarTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.warTeamLeaderId = _warTeamLeaderId;
        for (int i = 0; i < _memberManageItems.Count; i++)
        {
            if(_memberManageItems[i].id==_warTeamLeaderId)
            {
                _memberManageItems[i].setLeaderData(true);
            }
            else if(_memberManageItems[i].id==GameData.itn.mp.id)
            {
                _memberManageItems[i].setLeaderData(false);
            }
        }
    }
    /// <summary>
    /// Applies _appointParam, the choice made in onAppointBtnClick, to every row whose id matches
    /// the reply's uid.
    /// </summary>
    private void doAfterAppointSuccess(EventBase e)
    {
        Proto_MSG_MARINES_APPOINT_RESPONSE marines_APPOINT_RESPONSE = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_APPOINT_RESPONSE;
        for (int i = 0; i < _memberManageItems.Count; i++)
        {
            if (_memberManageItems[i].id == marines_APPOINT_RESPONSE.uid)
            {
                _memberManageItems[i].doAfterAppoint(_appointParam);
            }
        }
    }

    /// <summary>
    /// Unlike doAfterAppointSuccess, this takes the result from the notice's res field rather than
    /// from _appointParam.
    /// </summary>
    private void doAfterAppointNotice(EventBase e)
    {
        Proto_MSG_MARINES_APPOINT_NOTICE marines_APPOINT_NOTICE = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_APPOINT_NOTICE;
        for (int i = 0; i < _memberManageItems.Count; i++)
        {
            if (_memberManageItems[i].id == marines_APPOINT_NOTICE.uid)
            {
                _memberManageItems[i].doAfterAppoint(marines_APPOINT_NOTICE.res);
            }
        }
    }


    /// <summary>
    /// One member row. It fills labels and icons from a member entry and passes its button click to
    /// the ClickFun callback set in setData.
    /// </summary>
    public class WarDetailMemberItem : UIItemBase
    {
        #region 变量
        private const string ZHENGSHITEXT = "正式队员";
        private const string HOUBUTEXT = "候补队员";
        private const string TEAMLEADER="队长";
        private const string ASSISTEAMLEADER = "副队长";

        public WarDetailMemberItemDel ClickFun;
        public UILabel _playerName;
        private UISprite _headIcon;
        private UISprite _sexIcon;
        private UILabel _teamIdenLab;
        private UILabel _activeLab;
        private UILabel _stateLab;
        private GameObject _btn;
        private UILabel _btnLabel;
        /// <summary>
        /// The member's uid. The panel matches menu targets and server replies against it.
        /// </summary>
        public uint id;
        public string face;
        /// <summary>
        /// The member's rank as a WarTeamIdenState value. setLeaderData and doAfterAppoint update
        /// it without a reload.
        /// </summary>
        public int state;
        private GameObject _technicalRank;
        GameObject _bgChangecolor;
        #endregion

        #region 生命周期函数
        protected override void initUI()
        {
            this._playerName = transform.FindChild("PlayerName").GetComponent<UILabel>();
            this._headIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
            this._sexIcon = transform.FindChild("SexIcon").GetComponent<UISprite>();
            this._teamIdenLab = transform.FindChild("TeamIdenLab").GetComponent<UILabel>();
            this._activeLab = transform.FindChild("ActiveLab").GetComponent<UILabel>();
            this._stateLab = transform.FindChild("StateLab").GetComponent<UILabel>();
            this._btn = transform.FindChild("Btn").gameObject;
            _btnLabel = _btn.GetComponent<UILabel>();
            _technicalRank = transform.FindChild("technicalRank").gameObject;
            _bgChangecolor = transform.Find("changeColor").gameObject;
        }
        protected override void initEvent()
        {
            UIEventListener.Get(_btn).onClick = onBtnClick;
        }
        #endregion

        #region 事件方法
        private void onBtnClick(GameObject gameObject)
        {
            if(ClickFun!=null)
            {
                ClickFun(this);
            }
        }
        #endregion

        #region 数据方法
        /// <summary>
        /// Fills one row from one sorted entry. index is used only for striping.
        /// </summary>
        public void setData(WarDetailMemberItemDel fun, Proto_MSG_MARINES_SEND_MEMBER_count data,int index)
        {
            ClickFun = fun;
            id = data.uid;
            _playerName.text = data.name;
            IconMananger.instance.updateRoleSex(_sexIcon, data.sex);

            IconMananger.instance.updatePlayerFaceIcon(_headIcon, data.face + string.Empty, true);
            face = data.face;
            _activeLab.text = data.active.ToString();
            // The stripe shows on even rows: 0, 2, 4 and so on.
            _bgChangecolor.SetActive(index%2==0);

            Color[] color =
            {
                UIUtil.calColor6(3000405), UIUtil.calColor6(15894090), UIUtil.calColor6(11648988)
            };

            if(data.online==1)
            {
                _stateLab.text = "在线";
                _stateLab.color = color[0];
                _btnLabel.color = color[0];
            }
            else
            {
                // Chooses the offline text by elapsed days from DateUtil. Above 7 days it shows
                // only the day count; from 1 to 7 days it shows days plus hours; under a day it
                // shows hours; under an hour it shows minutes. At exactly 7 days the second branch
                // applies.
                int day= DateUtil.getDay(data.offline_time);
                string strLab = string.Empty;
                if(7<day)
                {
                    strLab = string.Format("已离线{0}天",day);
                }
                else if (day >= 1)
                {
                    // The hours come from offline_time minus the whole days; for day 2, 172800
                    // seconds are subtracted before getHours.
                    strLab = string.Format("{0}天{1}时前登录过", day, DateUtil.getHours((uint)((long)data.offline_time - day * 86400L)));
                }
                else
                {
                    int hour = DateUtil.getHours(data.offline_time);
                    if (hour  >= 1)
                    {
                        strLab = string.Format("{0}时前登录过", DateUtil.getHours(data.offline_time));
                    }
                    else
                    {
                        strLab = string.Format("{0}分钟前登录过", DateUtil.getMins(data.offline_time));
                    }
                }
                _stateLab.color = color[2];
                _btnLabel.color = color[2];
                _stateLab.text = strLab;
            }
            //给身份
            _teamIdenLab.text = data.state==(int)WarTeamIdenState.TEAMLEADER? TEAMLEADER: data.state == (int)WarTeamIdenState.FORMALMEMBER ? ZHENGSHITEXT : data.state == (int)WarTeamIdenState.ALTERNATEMEMBER ? HOUBUTEXT : ASSISTEAMLEADER;
            // The rank text above maps the leader, formal and alternate states to their labels,
            // and any other state to ASSISTEAMLEADER. The raw state is kept for the menu.
            state = data.state;
            IconMananger.instance.updateRoleIcon(_headIcon, data.face + string.Empty,(int)data.picture_id);
            IconMananger.instance.updateTechnicalRank(_technicalRank.transform, (int)data.dan_id);
            // The viewer's own row gets no action button, so the menu cannot target the viewer.
            _btn.SetActive(!GameData.itn.isMeUid((int)id));
        }
        #endregion
        #region 方法
        /// <summary>
        /// Converts a fixed offset (309, -36) in the row's local space to a world position for the
        /// menu.
        /// </summary>
        public Vector3 getBtnPos()
        {
            Vector3 vector3 = new Vector3(309, -36, 0);
            Vector3 worldPos = this.gameObject.transform.TransformPoint(vector3);
            return worldPos;
        }
        /// <summary>
        /// true makes the row leader and false makes it a formal member. There is no vice leader
        /// case here.
        /// </summary>
        public void setLeaderData(bool value)
        {
            _teamIdenLab.text = value ? TEAMLEADER : ZHENGSHITEXT;
            state = value ? (int)WarTeamIdenState.TEAMLEADER : (int)WarTeamIdenState.FORMALMEMBER;
        }
        /// <summary>
        /// 0 means appointed vice leader; any other value means formal member.
        /// </summary>
        public void doAfterAppoint(int  appointParam)
        {
            _teamIdenLab.text = appointParam == 0 ? ASSISTEAMLEADER : ZHENGSHITEXT;
            state = appointParam == 0 ? (int)WarTeamIdenState.VICETEAMLEADER : (int)WarTeamIdenState.FORMALMEMBER;
        }


        #endregion
        /// <summary>
        /// Callback type for ClickFun; it receives the clicked row.
        /// </summary>
        public delegate void WarDetailMemberItemDel(WarDetailMemberItem item);
    }
}
