/*
 * Drives the chat panel shown during a team fight: it finds its child widgets, attaches a record
 * component and a chat list view, and switches between chat channels. A page index is mapped to a
 * chat type through _idxTypeArr, and changePage hands that type to the view and the recorder
 * before updateBottom decides whether the input row is shown. Outgoing text goes through
 * sendMessage, which trims it, checks its length and tag count, and then sends it on a per-type
 * message id. Incoming "chat_change" events only refresh the current page, and only while the
 * panel is active in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ChatUIFightUI : MonoBehaviour
{
    Transform _middle;
    UIWidget _middleBg;
    Transform _select;
    GameObject _datePre;
    GameObject _linePre;

    GameObject _bottom;
    UIInput _input;
    UIButton _sendBtn;

    Transform _transform;

    /// <summary>
    /// Index of the open channel page, used with _idxTypeArr; it starts at 5 until updateByMoble
    /// switches to the type 4 page.
    /// </summary>
    int _curPageIdx = 5;

    int _lastPageIdx = 0;

    List<ChatUIMainItem> _items = new List<ChatUIMainItem>();

    Vector3 _worldViewPos = Vector3.zero;

    ChatUIRecordUI _recordUI;

    ChatUIViewUI _chatView;

    //所有统一的协议类型，#开头
    public const string pattern = @"\#[1]\d|\#[2][0-6]";

    //聊天类型
    int[] _idxTypeArr = { 0, 1, 
                          2, 3, 
                          4, 5, 
                          6 };


    /// <summary>
    /// Must run before any other method, because every cached reference is null until then. The
    /// record callback is subscribed before the recorder's own initComponent runs. In watch mode
    /// the panel is deactivated, so chatChangeHandler ignores every update.
    /// </summary>
    public void initComponent()
    {
        _transform = transform;
        _middle = _transform.Find("middle");
        _middleBg = _middle.Find("middleBg").GetComponent<UIWidget>();
        _datePre = _middle.Find("datePre").gameObject;

        _linePre = _middle.Find("linePre").gameObject;

        _bottom = _transform.Find("bottom").gameObject;
        _input = _transform.Find("bottom/input").GetComponent<UIInput>();
        _sendBtn = _transform.Find("bottom/sendBtn").GetComponent<UIButton>();
        _recordUI = TransformUtil.FindChild(_transform, "recordObj", true).gameObject.AddComponent<ChatUIRecordUI>();
        _recordUI.onRecord += this.onRecordStateChanged;
        _recordUI.initComponent();

        _chatView = _transform.Find("middle").gameObject.AddComponent<ChatUIViewUI>();
        _chatView.initComponent();
        _chatView.itemTypeArr = new int[] { 4, 5, 6 };
        _chatView.canAutoRecord = true;

        _chatView.maxChatitem = 5;
       

        transform.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
       
        initEvents();
    }

    void initEvents()
    {
        EventDelegate.Add(_sendBtn.onClick, btnClickHandler);
        MvcEventDispatcher.instance.addEventListener("chat_change", this.chatChangeHandler, false);
        MvcEventDispatcher.instance.addEventListener("player_base_sns_info", this.snsInfo, false);
        EventDelegate.Add(_input.onSubmit,this.SubmitHandler);
    }

    void OnDestroy()
    {
        MvcEventDispatcher.instance.removeEventListener("chat_change", this.chatChangeHandler);
        MvcEventDispatcher.instance.removeEventListener("player_base_sns_info", this.snsInfo);
    }

    /// <summary>
    /// Negating CompareTo sorts transforms by name in descending order.
    /// </summary>
    int tableSort(Transform t1, Transform t2)
    {
        return -t1.name.CompareTo(t2.name);
    }

    /** 更新，打开面板时使用 */
    public void updateByMoble()
    {
        _recordUI.updateByModle();
        // _idxTypeArr maps each index to the same type, so typeToIdx(4) gives 4. Passing false to
        // changePage forces a reload even if page 4 is already open.
        _curPageIdx = typeToIdx(4);
        changePage(_curPageIdx, false);
    }

    void btnClickHandler()
    {
        if (UIButton.current == _sendBtn)
        {
            sendMessage();
        }
    }

    void SelsctCannel(int idx, Transform selectBtn)
    {
        changePage(idx,true);
        _select.localPosition = selectBtn.localPosition;
    }

    /** 录音状态改变 */
    void onRecordStateChanged(bool isStart)
    {
        // While recording, the input and send button are hidden. When recording stops, both are
        // shown again without going through updateBottom's per-type rules.
        _input.gameObject.SetActive(!isStart);
        _sendBtn.gameObject.SetActive(!isStart);
    }

    void snsInfo(EventBase eb)
    {
        int uid = (int)((eb as EventSimpleParam).objParams);
        for (int i = 0; i < _items.Count; i++)
        {
            // Only items flagged hide whose chat data belongs to the user id carried by the event
            // are redrawn with their existing data.
            if(_items[i].hide &&  _items[i].chatData!=null &&  _items[i].chatData.Uid == uid)
            {
                _items[i].updateByData(_items[i].chatData);
            }
        }
    }

    void chatChangeHandler(EventBase e)
    {
        if (!gameObject.activeInHierarchy)
            return;

        if (e == null)
            return;

        EventSimpleParam ese = e as EventSimpleParam;
        if(ese == null)
            return;

        List<PlayerChatData> list = ese.objParams as List<PlayerChatData>;
        if (list == null)
            return;

        if(list.Count > 0)
        {
            int type = list[0].type;
            int tmpIdx = typeToIdx(type);
            // The current page is reloaded when the incoming type belongs to it, and also for
            // indexes 4 and 5 whatever page is open. Passing false skips the same-page check, so
            // the reload always runs.
            if(tmpIdx == _curPageIdx || tmpIdx == 4 || tmpIdx == 5)
            {        
                changePage(_curPageIdx,false);   
            }
        }           
    }

    /** 切换聊天频道*/
    void changePage(int idx, bool checkBefore)
    {
        try
        {
            // With checkBefore set, choosing the page that is already open does nothing. An index
            // outside 0..6 makes idxToChatType throw, and the catch below logs it.
            if (checkBefore && idx == _curPageIdx)
                return;

            _lastPageIdx = _curPageIdx;
            _curPageIdx = idx;
            int type = idxToChatType(_curPageIdx);

            _chatView.updateItems(type);

            //更新录音和这个的管理
            _recordUI.curChatType = type;

            updateBottom();

        }
        catch (System.Exception exc) { MyLog.LogExption(exc); }
    }

    void updateBottom()
    {
        // The input row shows for types 0, 3, 4 and 5. Type 1 needs a selected private-chat uid,
        // and every other type hides the row.
        bool visible = false;
        int tmpType = idxToChatType(_curPageIdx);

        if (tmpType == 4 || tmpType == 0)
        {
            visible = true;
        }

        if (tmpType == 5)
        {
            visible = true;
        }

        if (tmpType == 3)
        {
            visible = true;
        }

        if (tmpType == 1 && GameData.itn.mp.playChatMan.curSecretUid > 0)
        {
            visible = true;
        }

        _input.gameObject.SetActive(visible);
        _sendBtn.gameObject.SetActive(visible);
    }   

    public void SubmitHandler()
    {
        sendMessage();
    }

    public void sendMessage(string tempStr = null)
    {
        // With no argument, the text comes from the input field. Trailing newline and
        // carriage-return characters are removed before any check.
        if (string.IsNullOrEmpty(tempStr))
        {
            tempStr = _input.value;
        }
        tempStr = tempStr.TrimEnd(new char[] { '\n', '\r' });
        int type = idxToChatType(_curPageIdx);

        if (type == 0)
        {
            // This exact text toggles the debug panel and is never sent as chat. The input field
            // is left as it was.
            if (tempStr.Equals("@testerdebug"))
            {
                if (DebugPanel._panel != null)
                {
                    DebugPanel._panel.showOrHide(!(DebugPanel._panel._mes.gameObject.activeSelf));
                }
            }
            else if (checkGMCode(tempStr))
            {
                SendGMCode(tempStr);
                _input.value = string.Empty;
            }
            else if (GameData.itn.mp.worldFreeCount > 0 && checkTextLength(tempStr))
            {
                bool isSend = ChatProtoHandler.sendChatMes(641u, false, tempStr, new byte[0], 0);
                SendProcess(isSend);

            }
        }
        else if (type == 1)
        {
            if (GameData.itn.mp.playChatMan.curSecretUid > 0 && checkTextLength(tempStr))
            {
                sendOtherChat(GameData.itn.mp.playChatMan.curSecretUid, tempStr);
            }
        }
        else if (type == 3)
        {
            if (checkTextLength(tempStr))
            {
                bool isSend = ChatProtoHandler.sendChatMes(644u, false, tempStr, new byte[0], 0);
                SendProcess(isSend);
            }
        }
        else if (type == 4)
        {
            if (checkTextLength(tempStr))
            {
                bool isSend = ChatProtoHandler.sendChatMes(642u, false, tempStr, new byte[0], 0);
                SendProcess(isSend);
            }
        }
        else if (type == 5)
        {

        }
        // This is logged on every path, including when nothing was sent.
        MyLog.LogNormal("send msg ok");
    }

    void SendProcess(bool isClean)
    {
        // The input is cleared only when the send call reports success. Otherwise a tooltip saying
        // the chat server is reconnecting is shown and the text is kept.
        if (isClean)
            _input.value = string.Empty;
        else
            ToolTipManager.instance.showNormalMes("正在重接聊天服务器！请稍后");
    }

    public void sendOtherChat(int otherID, string content)
    {
        if (otherID == 0)
        {
            ToolTipManager.instance.showNormalMes("请选择一位玩家进行聊天！");
            return;
        }

        bool isSend = ChatProtoHandler.sendChatMes(643u, false, content, new byte[0], otherID);
        SendProcess(isSend);
    }

    bool checkGMCode(string code)
    {
        bool isTrue = false;
        if (GameData.debugui)
        {
            // Accepted only when debugui is on and the first "!" sits at index 0 or 1. For
            // example, "!addgold 5" passes, and so does " !x".
            if (code.IndexOf("!") <= 1 && code.IndexOf("!") != -1)
            {
                string[] str = code.Split(' ');
                if (str.Length > 0)
                    isTrue = true;
            }
        }
        return isTrue;
    }

    //驗證
    bool SendGMCode(string code)
    {
        if (!string.IsNullOrEmpty(code))
        {
            string codeTmp = null;
            // Only a leading ASCII or full-width exclamation mark sends the rest as a command. For
            // " !x" nothing is sent, yet true is returned and the caller still clears the input.
            if (code.Substring(0, 1) == "!" || code.Substring(0, 1) == "！")
            {
                codeTmp = code.Substring(1);
                NetManager.instance.sendProtoParamsByLoading(651u, false, new object[] { codeTmp });
            }
            return true;
        }
        return false;
    }

    bool checkTextLength(string txtMes)
    {
        // More than 60 characters is rejected with tip 11, and empty text is rejected with tip 13.
        if (txtMes.Length > 60)
        {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(11,MainUI.LanguageType));
            return false;
        }
        else if (txtMes.Length <= 0)
        {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(13, MainUI.LanguageType));
            return false; ;
        }

        //检测#数量
        MatchCollection mc = Regex.Matches(txtMes, pattern);
        if (mc != null && mc.Count > 5)
        {
            ToolTipManager.instance.showNormalMes(GameData.itn.cfg.getLanguageTip(12, MainUI.LanguageType));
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
        for(int i = 0;i < _idxTypeArr.Length;++i)
        {
            if(_idxTypeArr[i]==type)
                return i;
        }
        // An unknown type falls back to index 0.
        return 0;
    }
}
