using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// Chat of the main screen. _minichat shows the last world lines under the main UI; a click on it,
/// or "chat_open", opens the full panel with its channels: world, team, private (with the contact
/// list), system and the chat mail, and the chat settings window. "chat_close" folds it back to the
/// mini chat. A line refused while muted ("chat_silence") shows a tip with the mute's end.
/// </summary>
public class ChatUIMain : MonoBehaviour
{
    public ChatUIViewUI _minichat;

    Transform _transform;
    GameObject _chatObj;
    ChatUIViewUI _chatView;
    ChatUIRecordUI _recordUI;
    ChatMailUI _mailUI;
    ChatTipUI _tipUI;

    UIButton[] _tabBtns;
    UIButton _closeBtn;
    UIButton _settingBtn;
    GameObject _bottom;
    UIInput _input;
    UIButton _sendBtn;

    GameObject _privateObj;
    UIGrid _playerGrid;
    GameObject _playerItemPre;
    List<PrivateChatPlayerItem> _playerItems = new List<PrivateChatPlayerItem>();

    /// <summary>
    /// Tab index to chat type; the last tab (-1) is the chat mail.
    /// </summary>
    int[] _idxTypeArr = { 0, 3, 1, 2, -1 };
    int _curPageIdx = 0;

    public void initComponent()
    {
        _transform = transform;
        _minichat = _transform.Find("minichat").gameObject.AddComponent<ChatUIViewUI>();
        _minichat.initComponent();
        _minichat.itemTypeArr = new int[] { 1, 2, 3 };
        _minichat.canAutoRecord = false;
        _minichat.maxChatitem = 3;
        UIEventListener.Get(_minichat.gameObject).onClick = miniChatClick;

        _chatObj = _transform.Find("chatObj").gameObject;
        _chatView = _transform.Find("chatObj/chatView").gameObject.AddComponent<ChatUIViewUI>();
        _chatView.initComponent();
        _chatView.itemTypeArr = new int[] { 1, 2, 3 };
        _chatView.canAutoRecord = true;

        _tabBtns = new UIButton[_idxTypeArr.Length];
        for (int i = 0; i < _tabBtns.Length; i++)
        {
            _tabBtns[i] = _transform.Find("chatObj/tabs/tab" + i).GetComponent<UIButton>();
            EventDelegate.Add(_tabBtns[i].onClick, btnClickHandler);
        }
        _closeBtn = _transform.Find("chatObj/closeBtn").GetComponent<UIButton>();
        _bottom = _transform.Find("chatObj/bottom").gameObject;
        _input = _transform.Find("chatObj/bottom/input").GetComponent<UIInput>();
        _sendBtn = _transform.Find("chatObj/bottom/sendBtn").GetComponent<UIButton>();
        _settingBtn = _transform.Find("chatObj/settingBtn").GetComponent<UIButton>();
        EventDelegate.Add(_settingBtn.onClick, btnClickHandler);
        EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_sendBtn.onClick, btnClickHandler);
        EventDelegate.Add(_input.onSubmit, sendMessage);

        _recordUI = _transform.Find("chatObj/bottom/recordObj").gameObject.AddComponent<ChatUIRecordUI>();
        _recordUI.onRecord += onRecordStateChanged;
        _recordUI.initComponent();

        _privateObj = _transform.Find("chatObj/privateObj").gameObject;
        _playerGrid = _transform.Find("chatObj/privateObj/playerGrid").GetComponent<UIGrid>();
        _playerItemPre = _transform.Find("chatObj/privateObj/playerGrid/playerItem").gameObject;
        // The template leaves the grid so the grid holds only real contacts.
        _playerItemPre.transform.parent = _privateObj.transform;
        _playerItemPre.SetActive(false);

        _mailUI = new ChatMailUI(this, _transform.Find("chatObj/mailObj").gameObject);
        _tipUI = new ChatTipUI(_chatObj);

        _chatObj.SetActive(false);

        MvcEventDispatcher.instance.addEventListener("chat_open", chatOpen);
        MvcEventDispatcher.instance.addEventListener("chat_close", chatClose);
        MvcEventDispatcher.instance.addEventListener("chat_change", chatChangeHandler);
        MvcEventDispatcher.instance.addEventListener("player_base_sns_info", snsInfoHandler);
        MvcEventDispatcher.instance.addEventListener("chat_silence", chatSilenceHandler);
    }

    /** 更新，进入主界面时使用 */
    public void updateByMoble()
    {
        _recordUI.updateByModle();
        _minichat.updateItems(0);
        if (_chatObj.activeSelf)
        {
            changePage(_curPageIdx, false);
        }
    }

    /// <summary>
    /// Plays the voice of one message through the device; ChatUIMainItem times the end.
    /// </summary>
    public static void playChatRecord(int chatClientID)
    {
        PlayerChatData data = GameData.itn.mp.playChatMan.getPlayerChatDataByRecordID(chatClientID);
        if (data != null && data.record != null && data.record.Length > 0)
        {
            MobileControl.callCurActivity("playRecord", Convert.ToBase64String(data.record));
        }
    }

    void miniChatClick(GameObject go)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_open", 0));
    }

    /// <summary>
    /// A uid as the parameter opens the private channel with that player; 0 opens the world.
    /// </summary>
    void chatOpen(EventBase e)
    {
        int uid = 0;
        EventSimpleParam sp = e as EventSimpleParam;
        if (sp != null && sp.objParams is int)
        {
            uid = (int)sp.objParams;
        }
        _chatObj.SetActive(true);
        _minichat.gameObject.SetActive(false);
        if (uid > 0 && !GameData.itn.isMeUid(uid))
        {
            GameData.itn.mp.playChatMan.curSecretUid = uid;
            changePage(typeToIdx(1), false);
        }
        else
        {
            changePage(typeToIdx(0), false);
        }
    }

    void chatClose(EventBase e)
    {
        if (_chatObj.activeSelf)
        {
            _mailUI.closeWindow();
            _tipUI.hideTipWindow();
            _chatObj.SetActive(false);
        }
        _minichat.gameObject.SetActive(true);
        _minichat.updateItems(0);
    }

    /// <summary>
    /// Events without a message list (team left, ...) refresh the open channel as well.
    /// </summary>
    void chatChangeHandler(EventBase e)
    {
        if (!gameObject.activeInHierarchy)
            return;
        _minichat.updateItems(0);
        if (!_chatObj.activeSelf)
            return;
        EventSimpleParam sp = e as EventSimpleParam;
        List<PlayerChatData> list = sp == null ? null : sp.objParams as List<PlayerChatData>;
        int curType = idxToChatType(_curPageIdx);
        if (list == null || list.Count == 0 || list[0].type == curType || curType == 1)
        {
            changePage(_curPageIdx, false);
        }
    }

    /// <summary>
    /// A contact's profile comes after the contact's first line: the contacts show its name then.
    /// </summary>
    void snsInfoHandler(EventBase e)
    {
        if (_chatObj.activeSelf && idxToChatType(_curPageIdx) == 1)
        {
            updatePlayerItems();
        }
    }

    void chatSilenceHandler(EventBase e)
    {
        DateTime dt = (DateTime)(e as EventSimpleParam).objParams;
        ToolTipManager.instance.showNormalMes(string.Format(GameData.itn.cfg.getLanguageTip(332, MainUI.LanguageType), dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute));
    }

    void btnClickHandler()
    {
        if (UIButton.current == _closeBtn)
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("chat_close"));
        }
        else if (UIButton.current == _settingBtn)
        {
            UIManager.instance.loadWindow("pre_ui_chat_setting");
        }
        else if (UIButton.current == _sendBtn)
        {
            sendMessage();
        }
        else
        {
            int idx = Array.IndexOf(_tabBtns, UIButton.current);
            if (idx >= 0)
            {
                changePage(idx, true);
            }
        }
    }

    /** 切换聊天频道 */
    void changePage(int idx, bool checkBefore)
    {
        if (checkBefore && idx == _curPageIdx)
            return;
        _curPageIdx = idx;
        int type = idxToChatType(idx);
        bool isMail = type == -1;
        _chatView.gameObject.SetActive(!isMail);
        _privateObj.SetActive(type == 1);
        if (isMail)
        {
            _mailUI.OpenWindow();
            // The list reply (664) raises "mail_change", which fills the mail page.
            NetManager.instance.sendProto(663, new Proto_MSG_MAIL_GET_LIST(), true);
        }
        else
        {
            _mailUI.closeWindow();
            if (type == 1)
            {
                updatePlayerItems();
            }
            _chatView.updateItems(type);
            _recordUI.curChatType = type;
        }
        updateBottom();
    }

    /// <summary>
    /// Input shows on world and team, and on private once a contact is picked; never on system or
    /// mail.
    /// </summary>
    void updateBottom()
    {
        int type = idxToChatType(_curPageIdx);
        bool visible = type == 0 || type == 3 || (type == 1 && GameData.itn.mp.playChatMan.curSecretUid > 0);
        _bottom.SetActive(visible);
    }

    void onRecordStateChanged(bool isStart)
    {
        _input.gameObject.SetActive(!isStart);
        _sendBtn.gameObject.SetActive(!isStart);
    }

    /// <summary>
    /// One contact per private conversation; the picked one is marked and its new-message dot
    /// cleared.
    /// </summary>
    void updatePlayerItems()
    {
        Dictionary<int, List<PlayerChatData>> dic = GameData.itn.mp.playChatMan.getChatDatas(true);
        int n = 0;
        foreach (KeyValuePair<int, List<PlayerChatData>> kv in dic)
        {
            if (kv.Value == null || kv.Value.Count == 0)
                continue;
            if (n >= _playerItems.Count)
            {
                GameObject go = NGUITools.AddChild(_playerGrid.gameObject, _playerItemPre);
                _playerItems.Add(new PrivateChatPlayerItem(go.transform));
            }
            _playerItems[n].gameObject.SetActive(true);
            _playerItems[n].setData(kv.Value, playerItemClick);
            bool select = kv.Key == GameData.itn.mp.playChatMan.curSecretUid;
            _playerItems[n].updateSelect(select);
            if (select)
            {
                clearNew(kv.Value);
                _playerItems[n].setNewTipState(false);
            }
            n++;
        }
        for (int i = n; i < _playerItems.Count; i++)
        {
            _playerItems[i].gameObject.SetActive(false);
        }
        _playerGrid.repositionNow = true;
    }

    /// <summary>
    /// Picking the selected contact again shows its tip (look up, add or delete friend).
    /// </summary>
    void playerItemClick(PrivateChatPlayerItem item)
    {
        if (item.id == GameData.itn.mp.playChatMan.curSecretUid)
        {
            if (item.dataList.Count > 0)
            {
                _tipUI.showAndUpdateByData(item.dataList[0]);
            }
            return;
        }
        GameData.itn.mp.playChatMan.curSecretUid = item.id;
        changePage(typeToIdx(1), false);
    }

    void clearNew(List<PlayerChatData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].isNew = false;
        }
    }

    void sendMessage()
    {
        string tempStr = _input.value.TrimEnd(new char[] { '\n', '\r' });
        int type = idxToChatType(_curPageIdx);
        if (!checkTextLength(tempStr))
        {
            return;
        }
        bool isSend = false;
        if (type == 0)
        {
            if (GameData.itn.mp.worldFreeCount <= 0)
            {
                return;
            }
            isSend = ChatProtoHandler.sendChatMes(641u, false, tempStr, new byte[0], 0);
        }
        else if (type == 1)
        {
            if (GameData.itn.mp.playChatMan.curSecretUid <= 0)
            {
                return;
            }
            isSend = ChatProtoHandler.sendChatMes(643u, false, tempStr, new byte[0], GameData.itn.mp.playChatMan.curSecretUid);
        }
        else if (type == 3)
        {
            isSend = ChatProtoHandler.sendChatMes(644u, false, tempStr, new byte[0], 0);
        }
        else
        {
            return;
        }
        // On failure the text stays in the box so it can be sent again.
        if (isSend)
            _input.value = string.Empty;
        else
            ToolTipManager.instance.showNormalMes("正在重接聊天服务器！请稍后");
    }

    bool checkTextLength(string txtMes)
    {
        if (txtMes.Length > 60)
        {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(11, MainUI.LanguageType));
            return false;
        }
        else if (txtMes.Length <= 0)
        {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(13, MainUI.LanguageType));
            return false;
        }
        return true;
    }

    int idxToChatType(int idx)
    {
        return _idxTypeArr[idx];
    }

    int typeToIdx(int type)
    {
        for (int i = 0; i < _idxTypeArr.Length; ++i)
        {
            if (_idxTypeArr[i] == type)
                return i;
        }
        return 0;
    }
}
