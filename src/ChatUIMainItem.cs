/*
 * Renders one chat message in a list row and plays its voice recording on request. After
 * initComponent has bound the child widgets, updateByData fills them from a PlayerChatData. The
 * layout differs by itemPreType, chat type and subType, and also covers system reward and
 * announcement rows. Clicking the record button plays audio that is already loaded, or asks the
 * server for it and retries when the "chat_voice_data_update" event arrives. The static
 * curPlayingItem is shared by every item, so starting one playback first stops the one that is
 * playing.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// Used to show the chat detail,update by proto or system message
/// 处理列表显示的独立单元
/// </summary>
public class ChatUIMainItem : MonoBehaviour
{
    // 当前播放录音的 消息
    public static ChatUIMainItem curPlayingItem;
    public GameObject itempre;
    private UISprite _face;
    private UIButton _faceBtn;
    private UISprite _headFrame;
    private UISprite _typebg;
    private UILabel _type;
    private UISprite _sex;
    private UILabel _name;
    private UILabel _word;
    private UISprite _wordFrame;
    private UILabel _systemMes;
    private UISprite _systemIcon;
    private UIButton _recordBtn;
    private GameObject _recordBtnObj;
    private UIEventTrigger _recordBtnTrigger;
    private UIWidget _bord;
    public Transform mtransform;

    private GameObject _bot;

    private UISprite _tag;
    private UILabel _tagLabel;

    private UITweener _itemAlpha;

    /// <summary>
    /// Values 4 and 5 select the single-line layout in updateByData, with the record button placed
    /// after the name and inline colour markup. Any other value uses the bubble layout.
    /// </summary>
    public int itemPreType = 1;
    private UILabel _miniMes;
    private UILabel _miniType;

    #region 

    public PlayerChatData chatData;
    /// <summary>
    /// Estimated row height in pixels, recomputed on every updateByData from the UI length of the
    /// content.
    /// </summary>
    public int height;
    public bool hide;

    /// <summary>
    /// Must run before updateByData, getMiniColor or any click, because it fills minimescolor and
    /// every widget field. Widgets are found by child name, and most later uses check for null, so
    /// a prefab may leave some parts out.
    /// </summary>
    public void initComponent()
    {
        mtransform = base.transform;
        _face = TransformUtil.tryGetCompoent<UISprite>(mtransform, "face");
        _faceBtn = TransformUtil.tryGetCompoent<UIButton>(mtransform, "face");
        _headFrame = TransformUtil.tryGetCompoent<UISprite>(mtransform, "headFrame");
        _typebg = TransformUtil.tryGetCompoent<UISprite>(mtransform, "typebg");
        _type = TransformUtil.tryGetCompoent<UILabel>(mtransform, "type");
        _sex = TransformUtil.tryGetCompoent<UISprite>(mtransform, "sex");
        _name = TransformUtil.tryGetCompoent<UILabel>(mtransform, "name");
        _word = TransformUtil.tryGetCompoent<UILabel>(mtransform, "word");
        _wordFrame = TransformUtil.tryGetCompoent<UISprite>(mtransform, "wordFrame");
        _systemMes = TransformUtil.tryGetCompoent<UILabel>(mtransform, "systemMes");
        _systemIcon = TransformUtil.tryGetCompoent<UISprite>(mtransform, "systemIcon");
        _bord = TransformUtil.tryGetCompoent<UIWidget>(mtransform, "bord");
        _recordBtn = TransformUtil.tryGetCompoent<UIButton>(mtransform, "recordBtn");
        _recordBtnTrigger = TransformUtil.tryGetCompoent<UIEventTrigger>(mtransform, "recordBtn");
        _recordBtnObj = TransformUtil.tryGetGameObject(mtransform, "recordBtn");
        _bot = TransformUtil.tryGetGameObject(mtransform, "recordBtn/dot");
        _tag = TransformUtil.tryGetCompoent<UISprite>(mtransform, "Tag");
        _tagLabel = TransformUtil.tryGetCompoent<UILabel>(mtransform, "TagLabel");
         _itemAlpha = gameObject.GetComponent<UITweener> ();
        _miniMes = TransformUtil.tryGetCompoent<UILabel>(mtransform, "miniMes");
        _miniType = TransformUtil.tryGetCompoent<UILabel>(mtransform, "miniType");

        // Index order used by callers: 0 system, 1 team, 2 world, 3 private.
        minimescolor = new Color[] { UIUtil.calColor6(0xEEAE25U), UIUtil.calColor6(0x67D2FF), UIUtil.calColor6(0x4BDE37), UIUtil.calColor6(0xFFF159) };
        if (_bot)
        {
            _bot.SetActive(false);
        }
        if (_faceBtn != null)
        {
            EventDelegate.Add(_faceBtn.onClick, openRoleInfoUI);
        }
        // A UIButton on "recordBtn" is preferred. The UIEventTrigger is wired only when there is
        // no button, so one click never calls recordClick twice.
        if (_recordBtn != null)
        {
            EventDelegate.Add(_recordBtn.onClick, recordClick);
        }
        else if (_recordBtnTrigger != null)
        {
            EventDelegate.Add(_recordBtnTrigger.onClick, recordClick);
        }

    }

    /// <summary>
    /// Uses chatData.Uid, so it only works after updateByData has assigned data.
    /// </summary>
    public void openRoleInfoUI()
    {
        UIManager.instance.loadWindow("pre_ui_role_information", chatData.Uid);
    }

    /// <summary>
    /// Unlike the internal recordClick, this entry point does nothing while any item is playing,
    /// instead of interrupting it.
    /// </summary>
    public void RecordClick()
    {
        if (curPlayingItem != null)
        {
            return;
        }
        recordClick();
    }

    /// <summary>
    /// Plays the loaded audio, or asks the server for it. When the audio is missing, voiceUpdate
    /// later calls this method again once data for this recordSvrID arrives.
    /// </summary>
    void recordClick()
    {
        if (chatData == null)
        {
            return;
        }
        // Stops the other item through its recordEnd, which clears curPlayingItem and runs its
        // OverRecord before this item takes over.
        if (curPlayingItem != null) {
            curPlayingItem.StopRecord();
        }
        if (chatData.record != null && chatData.record.Length > 0)
        {
            curPlayingItem = this;
            ChatUIMain.playChatRecord(chatData.chatClientID);
            // The byte count is divided by 660, the same value as
            // ChatUIRecordUI._byteLengthPerSecond. For example, 3300 bytes gives 5 seconds.
            float palyLen = chatData.record.Length / (float)660;
            TimerUtil.instance.unregistRepeatFunc(recordEnd);
            // The old timer is removed first so repeated clicks do not stack callbacks. recordEnd
            // unregisters itself, so the repeating timer fires only once.
            TimerUtil.instance.registRepeatFunc(recordEnd, palyLen, -1);
            if (_recordBtnObj != null)
            {
                // PlayForward followed by ResetToBeginning restarts each tween on the button and
                // its children from the start.
                List<UITweener> ts = TransformUtil.getComponentsInChildrenAndSelfRevert<UITweener>(_recordBtnObj.transform);
                for (int i = 0; i < ts.Count; i++)
                {
                    ts[i].PlayForward();
                    ts[i].ResetToBeginning();
                }
            }
            if (_bot)
            {
                _bot.SetActive(false);
            }
            chatData.isPlayed = true;
        }
        else
        {
            // 超过10秒 重新请求一次录音
            if (Time.time - chatData.lastSendGetVoiceTime > 10)
            {
                // The timestamp is set before the request, so further clicks within 10 seconds
                // send nothing and add no new listener.
                chatData.lastSendGetVoiceTime = Time.time;
                MvcEventDispatcher.instance.addEventListener("chat_voice_data_update", voiceUpdate, true);
                if (chatData.recordSvrID != 0)
                {
                    // No request is sent when recordSvrID is 0, although the timestamp and
                    // listener are still set.
                    NetManager.instance.sendProto(653u, new Proto_MSG_CHAT_GET_VOICE((uint)chatData.recordSvrID));
                }
            }
        }
    }

    /// <summary>
    /// Every item listening gets every voice update, so the id check makes only the matching
    /// message retry playback.
    /// </summary>
    void voiceUpdate(EventBase eb)
    {
        EventSimpleParam ev = eb as EventSimpleParam;
        if ((int)ev.objParams == chatData.recordSvrID)
        {
            recordClick();
        }
    }

  
    /// <summary>
    /// Shared end-of-playback path for the timer and for StopRecord. It clears the static playing
    /// item, removes the timer, and resets the button tweens.
    /// </summary>
    void recordEnd()
    {
        MyLog.LogWarning("record end");
        curPlayingItem = null;
        TimerUtil.instance.unregistRepeatFunc(recordEnd);
        if (_recordBtnObj != null)
        {
            List<UITweener> ts = TransformUtil.getComponentsInChildrenAndSelfRevert<UITweener>(_recordBtnObj.transform);
            for (int i = 0; i < ts.Count; i++)
            {
                ts[i].PlayForward();
                ts[i].ResetToBeginning();
                // Sampling at 0 and then disabling leaves each tween frozen in its starting pose
                // instead of running.
                ts[i].Sample(0, false);
                ts[i].enabled = false;
            }
        }
        if (OverRecord != null)
        {
            OverRecord();
        }
    }

    public SimpleDelegate.VoidDelegate OverRecord;
    public SimpleDelegate.VoidDelegate playStartHandler;
    public SimpleDelegate.VoidDelegate playEndHandler;

    /// <summary>
    /// Minimum bubble size for voice messages, so a short or empty text still leaves a frame at
    /// least 125 by 50.
    /// </summary>
    static int recordWight = 125;
    static int recordHeigjt = 50;

    private Color[] minimescolor;

    /// <summary>
    /// Has no bounds check; idx must be between 0 and 3, and initComponent must have run.
    /// </summary>
    public Color getMiniColor(int idx)
    {
        return minimescolor[idx];
    }


    /// <summary>
    /// Sets the chatdata to be showed.
    /// </summary>
    /// <param name="data">Chatdata.</param>
    public void updateByData(PlayerChatData data)
    {
        // The fade tween replays only when a reused item switches to a different message. It does
        // not replay on first assignment, when chatData is null, or on a refresh of the same
        // message.
        if (_itemAlpha != null && chatData != null && data.chatClientID != chatData.chatClientID )
        {
            _itemAlpha.resetToPlay();
        }
        chatData = data;
        // A message counts as voice if the server holds a recording id or audio bytes are already
        // local. This flag drives the button, the unplayed dot, the padding and the frame size.
        bool isVoice = chatData.recordSvrID > 0 || (chatData.record != null && chatData.record.Length > 0);
        // Player widgets are filled only when sender info exists. System rows without snsInfo skip
        // straight to the type 2 and system message sections below.
        if (chatData.snsInfo != null)
        {
            // 找到并操作每个 控件 如果定义了控件的话
            if (_face)
            {
                IconMananger.instance.updateRoleIcon(_face, chatData.snsInfo.pInfo.face + string.Empty, (int)chatData.snsInfo.pInfo.picture_id);
            }
            if (_sex)
            {
                IconMananger.instance.updateRoleSex(_sex, chatData.snsInfo.pInfo.sex);
            }
            if (_name)
            {
                _name.text = chatData.snsInfo.pInfo.name;
            }
            if (_type && chatData.snsInfo != null)
            {
                _type.text = chatData.snsInfo.pInfo.region;
            }
            if (_recordBtnObj != null)
            {
                _recordBtnObj.gameObject.SetActive(isVoice);
                if (itemPreType == 4 || itemPreType == 5) 
                {
                    // The x position grows 16 per name character. With a 3-character name it is
                    // -108 + 48 = -60, or, when a mini message label exists, -50 + 48 = -2.
                    Vector3 pos = new Vector3(-108 + chatData.snsInfo.pInfo.name.Length * 16, _recordBtnObj.transform.localPosition.y, 0);

                    if (_miniMes)
                    {
                        float pload = -50 + chatData.snsInfo.pInfo.name.Length * 16.0f;
                        Vector3 pl = _recordBtnObj.transform.localPosition;
                        Vector3 r = new Vector3(pload, pl.y, 0);
                        _recordBtnObj.transform.localPosition = r;
                        pos = r;
                    }
                    _recordBtnObj.transform.localPosition = pos;
                }
            }
            if (_bot)
            {
                // The dot marks a voice message that has not been played yet. recordClick hides it
                // and sets isPlayed.
                if (isVoice && chatData.isPlayed == false)
                {
                    _bot.SetActive(true);
                }
                else
                {
                    _bot.SetActive(false);
                }
            }
            if (_word)
            {
                _word.gameObject.SetActive(true);
                // In battle chat (type 4) outside watch mode, the name colour depends on isMyTeam;
                // every other case uses white. For voice messages one extra full-width space goes
                // before the content.
                if (itemPreType == 4 || itemPreType == 5)
                {
                    if (data.type == 4 && TeamDungeonController.instance.isWatchMode==false)
                    {
                        if (chatData.isMyTeam)
                        {
                            string str = string.Format(isVoice ? "　 　　　　      [0aeffc]{0}：[-][ffffff]　{1}[-]" : "　 　　　　      [0aeffc]{0}：[-][ffffff]{1}[-]", chatData.snsInfo.pInfo.name, chatData.Content);
                            _word.text = str;
                        }
                        else
                        {
                            string str = string.Format(isVoice ? "　 　　　　      [ff764f]{0}：[-][ffffff]　{1}[-]" : "　 　　　　      [ff764f]{0}：[-][ffffff]{1}[-]", chatData.snsInfo.pInfo.name, chatData.Content);
                            _word.text = str;
                        }
                    }
                    else
                    {
                        string str = string.Format(isVoice ? "　 　　　　      [ffffff]{0}：[-][ffffff]　{1}[-]" : "　 　　　　      [ffffff]{0}：[-][ffffff]{1}[-]", chatData.snsInfo.pInfo.name, chatData.Content);
                        _word.text = str;
                    }
                }
                else 
                {
                    // In the bubble layout a voice message gets blank lines of full-width spaces
                    // before the text: two lines when there is content, one line when there is
                    // none.
                    string str = (isVoice ? (chatData.Content.Length > 0 ? "　　　\n　　　\n" : "　　　\n") : string.Empty) + chatData.Content;
                    _word.text = str;
                }
            }
            if (_tagLabel)
            {
                // Types other than 0, 3, 4 and 5 leave the tag text and colour as they were. Types
                // 0 and 3 set only the text.
                if (chatData.type == 5)
                {
                    _tagLabel.text = "观战";
                    _tag.color = UIUtil.calColor8(0xCC168AFF);
                }
                else if (chatData.type == 0)
                {
                    _tagLabel.text = "世界";
                }
                else if (chatData.type == 3)
                {
                    _tagLabel.text = "队伍";
                }
                else if (chatData.type == 4)
                {
                    if (chatData.isMyTeam)
                    {
                        _tagLabel.text = "我方";
                        _tag.color = UIUtil.calColor8(0x42A4FFFF);
                    }
                    else
                    {
                        _tagLabel.text = "敌方";
                        _tag.color = UIUtil.calColor8(0xFF4E3FFF);
                    }
                }

                // Runs after the chain above, so in watch mode a type 4 tag gets this text but
                // keeps the team colour chosen above.
                if (TeamDungeonController.instance.isWatchMode && chatData.type == 4)
                {
                    _tagLabel.text = "战斗";
                }

            }
            if (_miniMes)
            {
                // Types 0, 1 and 3 map to colour indices 2, 3 and 1. Other types keep the previous
                // colours, while the text below is still written.
                switch (chatData.type)
                {
                    case 0:
                        _miniMes.color = getMiniColor(2);
                        if (_miniType)
                        {
                            _miniType.text = "【世界】";
                            _miniType.color = getMiniColor(2);
                        }
                        break;
                    case 1:
                        _miniMes.color = getMiniColor(3);
                        if (_miniType)
                        {
                            _miniType.text = "【私聊】";
                            _miniType.color = getMiniColor(3);
                        }
                        break;
                    case 3:
                        _miniMes.color = getMiniColor(1);
                        if (_miniType)
                        {
                            _miniType.text = "【队伍】";
                            _miniType.color = getMiniColor(1);
                        }
                        break;

                }
                _miniMes.text = chatData.snsInfo.pInfo.name + "：" + chatData.Content;

            }

        }
        // Runs whether or not snsInfo exists, and overwrites the mini text with the plain system
        // line from GetSystemMes.
        if (chatData.type == 2 && _miniType) {
            _miniMes.color = getMiniColor(0);
            _miniType.text = "【系统】";
            _miniType.color = getMiniColor(0);
            _miniMes.text =GetSystemMes(chatData);
        }
        // One line is counted per 21 UI characters, each 22 pixels tall. For example, a length of
        // 45 gives (2 + 1) * 22 = 66.
        int charlen = UIUtil.getCharUILen(chatData.Content);
        // 过了最大字数(21)换行
        height = ((charlen / 21) + 1) * 22;

        if (_wordFrame)
        {
            _wordFrame.gameObject.SetActive(true);
            _word.UpdateNGUIText();
            // UpdateNGUIText refreshes the label size before it is read, and the frame adds 22
            // pixels of margin. A 60x20 label gives an 82x42 frame; for voice that becomes 125x50,
            // and the border becomes 45 tall.
            int wight = _word.width + 22;
            int higjt = _word.height + 22;
            if (isVoice)
            {
                wight = wight > recordWight ? wight : recordWight;
                higjt = higjt > recordHeigjt ? higjt : recordHeigjt;
            }
            
            _wordFrame.width = wight;
            _wordFrame.height = higjt;
            if (_bord)
            {
                _bord.height = _wordFrame.height - 5;
            }
        }
        if (_systemMes != null)
        {
            // subType 1 is an announcement stamped with seconds. It also restyles the sibling
            // "type" label and "typeBg" sprite under the same parent, and hides the reward icon.
            if (chatData.subType == 1) {
                string format = "[202020FF]{0}　{1}[-]";
                string ftime = chatData.clientCreateTime.ToString("HH:mm:ss");
                string str = string.Format(format, ftime, chatData.Content);
                _systemMes.text = str;

                UILabel tip = _systemMes.transform.parent.Find("type").GetComponent<UILabel>();
                tip.text = "公告";
                tip.color = Color.red;
                _systemIcon.enabled = false;
                UISprite tipBg = _systemMes.transform.parent.Find("typeBg").GetComponent<UISprite>();
                tipBg.color = Color.white;
            } else {
            // Reward row: time in minutes, reason, reward name, a spacer and the count. If no
            // specific name is found, the generic description for the reward type is used.
            string format = "[3e74a6]{0} 通过{1}获得[-][2974ec]【{2}】[-]{3}[3e74a6]X{4}[-]";
            string ftime = chatData.clientCreateTime.ToString("HH:mm");
            string reason = UIUtil.rewardReasonName[chatData.rewardReson];
            string reward = UIUtil.getRewarDetailName((int)chatData.rewardType, chatData.rewardId);
            // This spacer between the reward name and the count is the gap where the reward icon
            // is placed below.
            string bs = "　 ";
            if (string.IsNullOrEmpty(reward))
            {
                reward = UIUtil.getRewardDes((int)chatData.rewardType);
            }
            string num = chatData.rewardNum + string.Empty;
            string str = string.Format(format, ftime, reason, reward, bs, num);
            _systemMes.text = str;
            int pw = 33;
            int ph = 33;
            if (_systemIcon != null)
            {
                IconMananger.instance.updateRewardIcon(_systemIcon, chatData.rewardType, chatData.rewardId);
                Vector3 pos = _systemIcon.transform.localPosition;
                // The icon x follows the text length: 8.083333 per UI character plus 20. For
                // example, a combined length of 12 gives about 117.
                pos.x = 8.083333f * UIUtil.getCharUILen(reason + reward) + 20;
                _systemIcon.transform.localPosition = pos;
                // The icon is drawn at 33x33, or 28x28 when rewardType is 11.
                if (chatData.rewardType == 11)
                {
                    pw = 28;
                    ph = 28;
                }
                _systemIcon.width = pw;
                _systemIcon.height = ph;
            }
            }
        }

    }

    /// <summary>
    /// Plain-text version of the system line for the mini row: the same fields without colour
    /// markup or the icon spacer.
    /// </summary>
    string GetSystemMes(PlayerChatData chatData)
    {
        if (chatData.subType == 1)
        {
            string format = "{0}　{1}";
            string ftime = chatData.clientCreateTime.ToString("HH:mm:ss");
            return string.Format(format, ftime, chatData.Content);
        }
        string format1 = "{0}通过{1}获得【{2}】X{3}";
        string ftime1 = chatData.clientCreateTime.ToString("HH:mm");
        string reason = UIUtil.rewardReasonName[chatData.rewardReson];
        string reward = UIUtil.getRewarDetailName((int)chatData.rewardType, chatData.rewardId);
        if (string.IsNullOrEmpty(reward))
        {
            reward = UIUtil.getRewardDes((int)chatData.rewardType);
        }
        string num = chatData.rewardNum + string.Empty;
        return string.Format(format1, ftime1, reason, reward, num);
    }


    #endregion

    #region 录音完成后 播放语音
    /// <summary>
    /// Public way to end playback. It goes through recordEnd, so the timer, static state and
    /// OverRecord all behave as on a natural end.
    /// </summary>
    public void StopRecord()
    {
        recordEnd();
    }
    #endregion

}
