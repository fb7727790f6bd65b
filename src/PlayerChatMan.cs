/*
 * Keeps the client's chat history and a cache of other players' social profiles. Incoming messages
 * enter through addPlayerChatData, which files each one under a per-channel or per-conversation
 * list. It then copies most of them into a single time-ordered list via addAllChatData and raises
 * one "chat_change" event carrying the batch. Every list is capped at ChatDataListMaxLen by
 * dropping its oldest entries. The voice auto-play switches are persisted in PlayerPrefs, and
 * initAuto must run before their getters reflect saved values; getSnsInfo and addSnsInfo keep the
 * profile cache in least-recently-used order, capped at 1000 entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
public class PlayerChatMan
{
    /// <summary>
    /// Cap applied to each channel list and to the time-ordered list; when it is exceeded, the
    /// oldest entries at index 0 are removed.
    /// </summary>
    public const int ChatDataListMaxLen = 50;
    private bool _worldAuto;
    private bool _secretAuto;
    private bool _teamAuto;
    /// <summary>
    /// Public channel lists keyed by message type, filled through addPlayerChatData.
    /// </summary>
    Dictionary<int, List<PlayerChatData>> _chatData = new Dictionary<int, List<PlayerChatData>>();
    /// <summary>
    /// Private conversations keyed by the other player's id, not by message type.
    /// </summary>
    Dictionary<int, List<PlayerChatData>> _secretChatData = new Dictionary<int, List<PlayerChatData>>();
    /// <summary>
    /// Holds messages from every key except 4, kept sorted by clientCreateTime ascending by
    /// addAllChatData.
    /// </summary>
    public List<PlayerChatData> _allchatDataByTime = new List<PlayerChatData>();
    List<FightRecordData> _fightRecordDatas = new List<FightRecordData>();
    /// <summary>
    /// Holds -1 until a value is assigned.
    /// </summary>
    public int curSecretUid = -1;

    public Dictionary<int, List<PlayerChatData>> getChatDatas(bool secret)
    {
        if (secret)
            return _secretChatData;
        else
            return _chatData;
    }

    /// <summary>
    /// Setting this also writes the value to PlayerPrefs under type 0. The getter returns only the
    /// in-memory field, which stays false until initAuto runs.
    /// </summary>
    public bool worldAuto
    {
        get
        {
            return _worldAuto;
        }
        set
        {
            _worldAuto = value;
            setVoiceAuto(0, _worldAuto);
        }
    }
    /// <summary>
    /// Stored under voice type 1, the same number addPlayerChatData treats as private chat.
    /// </summary>
    public bool secretAuto
    {
        get
        {
            return _secretAuto;
        }
        set
        {
            _secretAuto = value;
            setVoiceAuto(1, _secretAuto);
        }
    }
    public bool teamAuto
    {
        get
        {
            return _teamAuto;
        }
        set
        {
            _teamAuto = value;
            setVoiceAuto(3, _teamAuto);
        }
    }
    /// <summary>
    /// Reads the key "auto_voice_" followed by the type. A key that was never saved yields the
    /// default 1, so auto-play starts on, while any exception from PlayerPrefs yields false.
    /// </summary>
    private bool getVoiceAuto(int type)
    {
        try
        {
            return PlayerPrefs.GetInt("auto_voice_" + type, 1) == 1;
        }
        catch (Exception)
        { }
        return false;
    }
    /// <summary>
    /// Writes 1 for true and 0 for false. Exceptions are swallowed, so a failed save leaves only
    /// the in-memory value changed.
    /// </summary>
    private void setVoiceAuto(int type, bool v)
    {
        try
        {
            PlayerPrefs.SetInt("auto_voice_" + type, v ? 1 : 0);
        }
        catch (Exception)
        { }
    }
    /// <summary>
    /// Assigns the backing fields rather than the properties, so loading does not write the same
    /// values back to PlayerPrefs.
    /// </summary>
    public void initAuto()
    {
        _worldAuto = getVoiceAuto(0);
        _secretAuto = getVoiceAuto(1);
        _teamAuto = getVoiceAuto(3);
    }

    /// <summary>
    /// Never returns null: a missing or null entry is replaced with a new empty list that is
    /// stored, so anything the caller adds to the returned list becomes part of this manager's
    /// history.
    /// </summary>
    public List<PlayerChatData> getPlayerChatDataByUserID(int ckey, bool secret)
    {
        if (secret)
        {
            if (!_secretChatData.ContainsKey(ckey) || _secretChatData[ckey] == null)
            {
                _secretChatData[ckey] = new List<PlayerChatData>();
            }
            return _secretChatData[ckey];
        }
        else
        {
            if (!_chatData.ContainsKey(ckey) || _chatData[ckey] == null)
            {
                _chatData[ckey] = new List<PlayerChatData>();
            }
            return _chatData[ckey];
        }

    }

    /// <summary>
    /// Marks each item isNew and adds it to its list in the order given. For type 1 the key is the
    /// other party: with own id 100, a message 100→200 and a message 200→100 both land under key
    /// 200. Other types use the type itself as the key. newDatas collects everything added in this
    /// call and is sent once; an empty input sends no event.
    /// </summary>
    public void addPlayerChatData(List<PlayerChatData> dataList)
    {
        bool chatChange = false;
        List<PlayerChatData> newDatas = new List<PlayerChatData>();
        for (int i = 0; i < dataList.Count; i++)
        {
            PlayerChatData data = dataList[i];
            data.isNew = true;
            int ckey = 0;
            Dictionary<int, List<PlayerChatData>> chatTable = _chatData;
            if (data.type == 1)
            {
                chatTable = _secretChatData;
                ckey = data.Uid == GameData.itn.mp.id ? data.TargetId : data.Uid;
            }
            else
            {
                ckey = data.type;
            }
            if (!chatTable.ContainsKey(ckey) || chatTable[ckey] == null)
            {
                chatTable.Add(ckey, new List<PlayerChatData>());
            }
            List<PlayerChatData> chatDatas = chatTable[ckey];
            if (data.type == 1)
            {
                chatDatas.Add(data);
                newDatas.Add(data);
                // Trims from the front, so with 50 stored messages the 51st pushes out the oldest.
                while (chatDatas.Count > ChatDataListMaxLen)
                {
                    chatDatas.RemoveAt(0);
                }
                chatChange = true;
            }
            else
            {
                chatDatas.Add(data);
                newDatas.Add(data);
                while (chatDatas.Count > ChatDataListMaxLen)
                {
                    chatDatas.RemoveAt(0);
                }
                chatChange = true;
            }

            if (ckey != 4)//派对聊天不放到总列表中
            {
                addAllChatData(data);
            }
        }
        if (chatChange)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_change", newDatas));
        }
    }
    /// <summary>
    /// Inserts data after the last entry whose clientCreateTime is not later, scanning from the
    /// end, so equal times keep arrival order. With times [1,3,5] and a new 4, i=2 fails, i=1
    /// matches, and 4 goes in at index 2. A time earlier than all entries goes to index 0. The trim
    /// runs before the insert, so afterwards the list can hold ChatDataListMaxLen + 1 entries.
    /// </summary>
    void addAllChatData(PlayerChatData data)
    {
        while (_allchatDataByTime.Count > ChatDataListMaxLen)
        {
            _allchatDataByTime.RemoveAt(0);
        }
        if (_allchatDataByTime.Count == 0)
        {
            _allchatDataByTime.Add(data);
            return;
        }
        for (int i = _allchatDataByTime.Count - 1; i >= 0; i--)
        {
            if (_allchatDataByTime[i].clientCreateTime <= data.clientCreateTime)
            {
                _allchatDataByTime.Insert(i + 1, data);
                return;
            }
        }
        _allchatDataByTime.Insert(0, data);
    }
    /// <summary>
    /// Returns a new list of the newest length entries, oldest first. With 10 stored and length 3,
    /// startIdx is 7 and entries 7 to 9 are returned. A length above the count returns everything,
    /// and zero or a negative length returns an empty list.
    /// </summary>
    public List<PlayerChatData> getNewChatData(int length)
    {
        List<PlayerChatData> dataList = new List<PlayerChatData>();
        int startIdx = _allchatDataByTime.Count - length < 0 ? 0 : _allchatDataByTime.Count - length;
        for (int i = startIdx; i < _allchatDataByTime.Count; i++)
        {
            dataList.Add(_allchatDataByTime[i]);
        }
        return dataList;
    }

    /// <summary>
    /// Looks up a message by chatClientID, searching the public lists before the private ones. It
    /// returns the first match, or null if none is found.
    /// </summary>
    public PlayerChatData getPlayerChatDataByRecordID(int cid)
    {
        if (_chatData != null)
        {
            foreach (KeyValuePair<int, List<PlayerChatData>> kvp in _chatData)
            {
                if (kvp.Value != null)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                    {
                        if (kvp.Value[i].chatClientID == cid)
                        {
                            return kvp.Value[i];
                        }
                    }
                }
            }

            foreach (KeyValuePair<int, List<PlayerChatData>> kvp in _secretChatData)
            {
                if (kvp.Value != null)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                    {
                        if (kvp.Value[i].chatClientID == cid)
                        {
                            return kvp.Value[i];
                        }
                    }
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 查查列表中是否已经有该角色数据,如果有则返回该数据,没有则返回null
    /// </summary>
    /// <param name="data"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public static PlayerChatData getSamePlayerChatDataAtList(PlayerChatData data, IList<PlayerChatData> list)
    {
        // Returns the first list element that isSameChatData matches, so the caller gets the
        // stored instance rather than data itself.
        for (int i = 0; i < list.Count; i++)
        {
            if (data.isSameChatData(list[i]))
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live list by reference; nothing in this class adds to it.
    /// </summary>
    public List<FightRecordData> fightRecordDatas
    {
        get
        {
            return _fightRecordDatas;
        }
    }

    /// <summary>
    /// The dictionary gives lookup by uid. The list holds the same entries in order of use, least
    /// recent at index 0, for eviction.
    /// </summary>
    Dictionary<int, PlayerSNSInfo> _snsInfoDic = new Dictionary<int, PlayerSNSInfo>();
    List<PlayerSNSInfo> _snsInfoList = new List<PlayerSNSInfo>();

    /// <summary>
    /// A hit moves the entry to the end of _snsInfoList to mark it as recently used, and sends no
    /// request. A miss always sends request 716 for the uid. With createDefaultIfNone set, a miss
    /// also caches and returns a placeholder with an empty name, no skins and updateTime -1;
    /// otherwise it returns null.
    /// </summary>
    public PlayerSNSInfo getSnsInfo(int uid, bool createDefaultIfNone)
    {
        if (_snsInfoDic.ContainsKey(uid))
        {
            PlayerSNSInfo info = _snsInfoDic[uid];
            // List.Remove is a linear scan, so each hit costs time proportional to the cache size.
            _snsInfoList.Remove(info);
            _snsInfoList.Add(info);
            return info;
        }
        else
        {
            NetManager.instance.sendProto(716, new Proto_MSG_SNS_GET_PLAYER_INFO((uint)uid), false);
            if (createDefaultIfNone)
            {
                PlayerSNSInfo info = new PlayerSNSInfo();
                info.updateTime = -1;
                info.uid = uid;
                info.pInfo = new Proto_MSG_SNS_PLAYER_INFO((uint)uid, string.Empty, 1, 0, 1, "1", string.Empty, new Proto_MSG_SNS_PLAYER_INFO_skins[0]);
                // Runs after pInfo is assigned, because calSelfData reads dan and skins from it.
                info.calSelfData();
                addSnsInfo(info);
                return info;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Appends and indexes the entry, then evicts from the front while the count is over 1000. With
    /// 1001 entries, the least recently used uid is dropped from both collections.
    /// </summary>
    void addSnsInfo(PlayerSNSInfo sInfo)
    {
        this._snsInfoList.Add(sInfo);
        this._snsInfoDic[sInfo.uid] = sInfo;
        while (this._snsInfoList.Count > 1000)
        {
            this._snsInfoDic.Remove(this._snsInfoList[0].uid);
            this._snsInfoList.RemoveAt(0);
        }
    }
}

/// <summary>
/// Cached profile of another player; calSelfData derives the rank and tank skin fields from pInfo.
/// </summary>
public class PlayerSNSInfo
{
    public int uid;
    public Proto_MSG_SNS_PLAYER_INFO pInfo;
    /// <summary>
    /// Set to -1 on the placeholders created by getSnsInfo.
    /// </summary>
    public float updateTime;
    public float lastReqTime;
    public TechnicalRankConfig technicalRankConfig;
    public SkinConfig curTankSin;
    public int curTankSkinModle;

    public PlayerSNSInfo()
    {
    }

    /// <summary>
    /// Looks up the rank config from pInfo.dan, then scans all skins and keeps the last one whose
    /// config type is 3. curTankSkinModle takes that skin's tankId, or 6 when none matches, as with
    /// the placeholder's empty skins array.
    /// </summary>
    public void calSelfData()
    {
        this.technicalRankConfig = GameData.itn.cfg.getTechnicalRankConfigByStar((int)this.pInfo.dan);
        this.curTankSin = null;
        for (int i = 0; i < this.pInfo.skins.Length; i++)
        {
            SkinConfig sconfig = GameData.itn.cfg.getSkinConfigByid(this.pInfo.skins[i].skin_id);
            if (sconfig.type == 3)
            {
                this.curTankSin = sconfig;
            }
        }
        this.curTankSkinModle = (this.curTankSin != null ? this.curTankSin.tankId : 6);
    }
}
