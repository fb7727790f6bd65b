/*
 * A popup about another player, filled either from chat data or from friend data, with buttons to
 * view the player, add or delete a friend, and team actions. The constructor looks up the optional
 * parts under the "pre_ui_chat_tip" child, wires only the ones found, and subscribes to dispatcher
 * events once. Either showAndUpdateByData overload records the player's uid and its source object
 * for the later handlers. The delete confirmation takes the name from that source and reopens the
 * tip from it on cancel. The "friend_delete_ok", "friend_info" and "team_enter" events hide the
 * tip when it is showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
/// <summary>
/// 聊天 tip
/// </summary>
public class ChatTipUI {

    Transform _tf;
    GameObject _chatTipObj;
    UIButton _closeBox;
    UILabel _heroName;
    UILabel _heroLv;
    UILabel _unionName;
    UILabel _uidLabel;
    UIButton _closeBtn;
    UIGrid _btnGrid;
    UIButton _checkBtn;
    UIButton _addFriendBtn;
    UIButton _delFriendBtn;
    UIButton _inviteTeamBtn;
    UIButton _joinTeamBtn;
    PlayerChatData _chatData;
    PlayerFriend _friendData;
    int _uid;
    Dictionary<int, DateTime> inviteDataDic;
    private const int inviteTimeGap = 120;

    /// <summary>
    /// 对聊天窗口里tip内容的初始化
    /// </summary>
    /// <param name="parent"></param>
    public ChatTipUI(GameObject parent) {
        if (_tf == null) {
            // The tip object must be a child of parent named pre_ui_chat_tip; every other part is
            // optional.
            _chatTipObj = parent.transform.Find("pre_ui_chat_tip").gameObject;
            _tf = _chatTipObj.transform;
        }
        _closeBox = TransformUtil.tryGetCompoent<UIButton>(_tf, "closeBox");
        inviteDataDic = new Dictionary<int,DateTime>();

        _heroName = TransformUtil.tryGetCompoent<UILabel>(_tf, "info/heroName");
        _heroLv = TransformUtil.tryGetCompoent<UILabel>(_tf, "info/heroLv");
        _unionName = TransformUtil.tryGetCompoent<UILabel>(_tf, "info/union");
        _uidLabel = TransformUtil.tryGetCompoent<UILabel>(_tf, "info/uid");
        _closeBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "closeBtn");
        _btnGrid = TransformUtil.tryGetCompoent<UIGrid>(_tf, "btnGrid");
        _checkBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "btnGrid/checkBtn");
        _addFriendBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "btnGrid/addFriendBtn");
        _delFriendBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "btnGrid/delFriendBtn");
        _inviteTeamBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "btnGrid/inviteTeamBtn");
        _joinTeamBtn = TransformUtil.tryGetCompoent<UIButton>(_tf, "btnGrid/joinTeamBtn");
        // Unity's bool conversion on components skips wiring any part that was not found.
        if (_closeBtn){
            EventDelegate.Add(_closeBtn.onClick, hideTipWindow);
        }
        if (_closeBox) {
            EventDelegate.Add(_closeBox.onClick, hideTipWindow);
        }
        if (_checkBtn){
            EventDelegate.Add(_checkBtn.onClick, checkBtnHandler);
        }
        if (_addFriendBtn){
            EventDelegate.Add(_addFriendBtn.onClick, addFriendBtnHandler);
        }
        if (_delFriendBtn){
            EventDelegate.Add(_delFriendBtn.onClick, delFriendBtnHandler);
        }
        if (_inviteTeamBtn){
            EventDelegate.Add(_inviteTeamBtn.onClick, inviteTeamBtnHandler);
        }
        if (_joinTeamBtn){
            EventDelegate.Add(_joinTeamBtn.onClick, joinTeamBtnHandler);
        }
        

        _chatTipObj.SetActive(false);
        // Listeners are attached at construction rather than on show, so an invite is handled even
        // while the tip is hidden.
        MvcEventDispatcher.instance.addEventListener("team_invite_request", teamInviteRequestHandler, false);
        MvcEventDispatcher.instance.addEventListener("friend_delete_ok", protoReciveOK, false);
        MvcEventDispatcher.instance.addEventListener("friend_info", protoReciveOK, false);
        MvcEventDispatcher.instance.addEventListener("team_enter", protoReciveOK, false);
    }

    public void showAndUpdateByData(PlayerChatData data) {
        // Both sources are cleared before the new one is stored, so the delete and cancel handlers
        // read only the latest.
        _chatData = null;
        _friendData = null;
        _chatData = data;
        _uid = data.Uid;
        // The uid is stored before this check, but the tip stays hidden for the local player.
        if (GameData.itn.mp.id == data.Uid) {
            return;
        }
        _chatTipObj.SetActive(true);
        if (_heroName) {
            _heroName.text = "" + data.snsInfo.pInfo.name;
        }
        if (_heroLv) {
            // This overload fills no level or union, so those labels are blanked rather than
            // keeping the previous player's values.
            _heroLv.text = "";
        }
        if (_unionName) {
            _unionName.text = "";
        }

        if (_uidLabel) {
            _uidLabel.text = "" + data.Uid;
        }

        // Exactly one of add or delete friend is shown, chosen by whether the player is already in
        // the friend list.
        if(GameData.itn.mp.friendMan.getFriendByID(data.Uid) == null) {
            if (_addFriendBtn) {
                _addFriendBtn.gameObject.SetActive(true);
            }
            if (_delFriendBtn) {
                _delFriendBtn.gameObject.SetActive(false);
            }
        }
        else {
            if (_addFriendBtn) {
                _addFriendBtn.gameObject.SetActive(false);
            }
            if (_delFriendBtn) {
                _delFriendBtn.gameObject.SetActive(true);
            }
        }

        if (_btnGrid) {
            // The button grid is re-laid out at once after the visibility changes.
            _btnGrid.repositionNow = true;
            _btnGrid.Reposition();
        }
    }

    public void showAndUpdateByData(PlayerFriend data) {
        _chatData = null;
        _friendData = null;
        _friendData = data;
        _uid = data.id;
        if (GameData.itn.mp.id == data.id) {
            return;
        }
        _chatTipObj.SetActive(true);
        if (_heroName) {
            _heroName.text = "" + data.name;
        }
        if (_heroLv) {
            _heroLv.text = "" + data.lv;
        }
        if (_unionName) {
            // A null or empty union name shows as blank.
            if (string.IsNullOrEmpty(data.unionName)) {
                _unionName.text = "";
            }
            else {
                _unionName.text = "" + data.unionName;
            }
        }

        if (_uidLabel) {
            _uidLabel.text = "" + data.id;
        }

        // Offline friends get no invite or join button.
        if (!data.isLine) {
            _inviteTeamBtn.gameObject.SetActive(false);
            _joinTeamBtn.gameObject.SetActive(false);
        }

        // 判断显示加删好友
        if (GameData.itn.mp.friendMan.getFriendByID(data.id) == null) {
            if (_addFriendBtn) {
                _addFriendBtn.gameObject.SetActive(true);
            }
            if (_delFriendBtn) {
                _delFriendBtn.gameObject.SetActive(false);
            }
        }
        else {
            if (_addFriendBtn) {
                _addFriendBtn.gameObject.SetActive(false);
            }
            if (_delFriendBtn) {
                _delFriendBtn.gameObject.SetActive(true);
            }
        }

        if (_btnGrid) {
            _btnGrid.repositionNow = true;
            _btnGrid.Reposition();
        }
    }

    // 队伍邀请请求触发
    public void teamInviteRequestHandler(EventBase e) {
        // The event must be an EventSimpleParam whose dObjParams holds "name" and "teamid". The
        // team id travels as the message box's callback parameter and comes back as p1 in
        // enterInviteClick.
        EventSimpleParam p = e as EventSimpleParam;
        var m = p.dObjParams;
        string nameStr = Convert.ToString(m["name"]);
        int teamid = Convert.ToInt32(m["teamid"]);
        MessageBoxManager.instance.addMes(string.Format(GameData.itn.cfg.getLanguageTip(34, MainUI.LanguageType), nameStr), enterInviteClick, teamid, new int[] { 0, 1 });
    }

    // 受邀加入队伍
    private void enterInviteClick(int result, object p1) {
        if (result == 0) {
            int id = Convert.ToInt32(p1);  // 队伍ID
        }
    }

    public void protoReciveOK(EventBase e) {
        // Hides only a tip that is visible, so these events do nothing otherwise.
        if (_chatTipObj.activeSelf) {
            hideTipWindow();
        }
    }

    #region 事件
    /// <summary>
    /// 隐藏tip窗口（即自己）
    /// </summary>
    public void hideTipWindow() {
        _chatTipObj.SetActive(false);

    }

    /// <summary>
    /// 查看对手
    /// </summary>
    /// <param name="data"></param>
    private void openLookUI(object data) {
        UIManager.instance.loadWindow("pre_ui_main_look_other", (int)(data as Proto_MSG_PLAYER_BASE_INFO).uid, null, null, true, true, 0.5f, 3);
    }

    private void checkBtnHandler() {
        // Requests the player's role info with openLookUI as callback, then closes the tip.
        // Nothing happens for the local player's own id.
        if (GameData.itn.mp.id != _uid) {
            UIUtil.sendRoleInfoAndCallBack(_uid, true, openLookUI, 3, false);
            hideTipWindow();
        }
    }

    private void addFriendBtnHandler() {
        // Asking to befriend oneself shows tip 35 and stops.
        if (_uid == GameData.itn.mp.id) {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(35, MainUI.LanguageType));
            return;
        }
    }

    private void delFriendBtnHandler() {
        // The tip closes before the confirmation appears. The player name comes from chat data
        // when present, otherwise from friend data.
        hideTipWindow();
        if (_chatData != null) {
            MessageBoxManager.instance.addMes(string.Format(GameData.itn.cfg.getLanguageTip(36, MainUI.LanguageType), _chatData.snsInfo.pInfo.name), delFriednClick, null, new int[] { 0, 1 });
        }
        else {
            MessageBoxManager.instance.addMes(string.Format(GameData.itn.cfg.getLanguageTip(36, MainUI.LanguageType), _friendData.name), delFriednClick, null, new int[] { 0, 1 });
        }

    }

    private void delFriednClick(int result, object p1) {
        // Result 0 sends message 696 with the stored uid. Result 1 reopens the tip from the same
        // source, which refreshes its buttons.
        if (result == 0) {
            NetManager.instance.sendProtoParams(696u, new object[] { _uid });
        }
        if (result == 1) {
            if (_chatData != null) {
                showAndUpdateByData(_chatData);
            }
            else {
                showAndUpdateByData(_friendData);
            }
        }
    }


    private void inviteTeamBtnHandler() {
    }

    private void joinTeamBtnHandler() {
    }
    #endregion
}
