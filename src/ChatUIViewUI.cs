/*
 * Builds and lays out the message list of one chat tab inside an NGUI scroll view. updateItems
 * gathers the tab's messages from the player's chat manager, marks every pooled item hidden, then
 * reuses or creates one item per message from three prefabs (system, own, others) and shows only
 * those in use. A one-shot timer then runs ChatItemSort, which orders items by client id and
 * stacks them upward from itemCreadPos by measured height. After a refresh, and when a voice clip
 * ends, PlayAutoRecord starts the first unplayed voice message if that chat type's auto-play
 * switch is on. initComponent must run first, since it resolves the transforms the other methods
 * use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ChatUIViewUI : MonoBehaviour
{
    public UIScrollView _middleView;
    public Transform _middleViewTable;
    public GameObject _othersMessagePre;
    public GameObject _myMessagePre;
    public GameObject _systemItemPre;
    private Transform _itemCreadPos;
    private Transform _transform;
    public SimpleDelegate.VoidDelegate playSpAnimation;
    public SimpleDelegate.VoidDelegate unplaySpAnimation;
    /// <summary>
    /// _curChatType stays -1 until the first updateItems call; _lastChatType keeps the previous
    /// value so a tab switch can be detected.
    /// </summary>
    private int _curChatType = -1;
    private int _lastChatType = -1;
    /// <summary>
    /// Pool of every item created so far; items are hidden and reused, and nothing in this class
    /// removes them.
    /// </summary>
    private List<ChatUIMainItem> _items = new List<ChatUIMainItem>();
    /// <summary>
    /// Maps a tab index to a chat type, e.g. index 1 gives type 4 and index 3 gives type 1;
    /// typeToIdx does the reverse lookup.
    /// </summary>
    static int[] _idxTypeArr = new[] { 0, 4, 3, 1, 2 };
    /// <summary>
    /// createChatItem reads index 0 for own messages, 1 for others and 2 for system items, so this
    /// needs at least three entries before any item is created.
    /// </summary>
    public int[] itemTypeArr = new int[] { };
    public bool canAutoRecord = true;
    /// <summary>
    /// When positive, only the last maxChatitem messages are shown; -1 or 0 shows all of them.
    /// </summary>
    public int maxChatitem = -1;

    public void initComponent()
    {
        _transform = transform;
        _middleView = _transform.Find("middleView").GetComponent<UIScrollView>();
        _middleViewTable = _transform.Find("middleView/middleViewTable");
        _othersMessagePre = _transform.Find("middleView/middleViewTable/othersMessagePre").gameObject;
        _myMessagePre = _transform.Find("middleView/middleViewTable/myMessagePre").gameObject;
        _systemItemPre = _transform.Find("middleView/middleViewTable/systemItemPre").gameObject;
        _itemCreadPos = _transform.Find("itemCreadPos").transform;
        _othersMessagePre.SetActive(false);
        _myMessagePre.SetActive(false);
        _systemItemPre.SetActive(false);
        // Paired with the removal in OnDestroy; the handler refreshes visible items whose sender
        // matches the uid carried by the event.
        MvcEventDispatcher.instance.addEventListener("player_base_sns_info", snsInfo);
    }

    void OnDestroy()
    {
        MvcEventDispatcher.instance.removeEventListener("player_base_sns_info", snsInfo);
    }

    /// <summary>
    /// Negating CompareTo gives descending name order.
    /// </summary>
    private int tableSort(Transform t1, Transform t2)
    {
        return -t1.name.CompareTo(t2.name);
    }
    /// <summary>
    /// 播放自动语音
    /// </summary>
    public void PlayAutoRecord()
    {
        if (!canAutoRecord) return;
        if (!gameObject.activeInHierarchy) return;
        // Auto-play is chosen per chat type: 0 uses worldAuto, 1 secretAuto and 3 teamAuto; any
        // other type never plays automatically.
        if (
            (GameData.itn.mp.playChatMan.worldAuto && _curChatType == 0)
            ||
            (GameData.itn.mp.playChatMan.secretAuto && _curChatType == 1)
            ||
            (GameData.itn.mp.playChatMan.teamAuto && _curChatType == 3)
            )
        {
            // Plays only the first visible item in pool order that has a voice record id and has
            // not been played, then stops the search.
            for(int i = 0; i < _items.Count; i++)
            {
                if (_items[i].chatData != null && _items[i].chatData.recordSvrID != 0 && !_items[i].chatData.isPlayed && !_items[i].hide)
                {
                    _items[i].RecordClick();
                    return;
                }
            }
        }

    }

    private void snsInfo(EventBase eb)
    {
        // objParams must hold a boxed int uid; any other payload throws on the cast.
        int uid = (int)(eb as EventSimpleParam).objParams;
        for(int i = 0; i < _items.Count; i++)
        {
            // Only visible items are refreshed; hidden pooled items keep their old data until
            // reused.
            if(!_items[i].hide && _items[i].chatData != null && _items[i].chatData.Uid == uid)
            {
                _items[i].updateByData(_items[i].chatData);
            }
        }
    }
    /// <summary>
    /// 接收聊天消息
    /// </summary>
    /// <param name="e"></param>
    private void chatChangeHandler(EventBase e)
    {
        // Batches arriving while the panel is inactive are ignored; the next updateItems call
        // reads the chat manager again.
        if (!gameObject.activeInHierarchy) return;

        EventSimpleParam se = e as EventSimpleParam;
        List<PlayerChatData> datas = se.objParams as List<PlayerChatData>;

        if(datas.Count > 0)
        {
            // The batch type is read from its first message only, and a refresh happens only when
            // it matches the shown tab.
            int type = datas[0].type;
            if (type == _curChatType)
            {
                updateItems(_curChatType);
            }
        }
    }
    /// <summary>
    /// 刷新聊天
    /// </summary>
    /// <param name="cttype"></param>
    public void updateItems(int cttype)
    {
        try
        {
            // Saved before the overwrite so the end of this method can tell a tab switch from a
            // refresh of the same tab.
            _lastChatType = _curChatType;
            _curChatType = cttype;
            int curTabType = cttype;
            List<PlayerChatData> datas = new List<PlayerChatData>();
            PlayerChatMan cdata = GameData.itn.mp.playChatMan;

            // Type 1 shows the conversation with the current private-chat target; with no target
            // (uid 0 or less) the list stays empty.
            if (curTabType == 1)
            {
                int targetId = cdata.curSecretUid;
                if (targetId > 0)
                {
                    datas.AddRange(cdata.getPlayerChatDataByUserID(targetId, true));
                }
            }
            else if (curTabType == 4)
            {
                // 条件：在副本中并且是战斗类型 

                if (DungeonSceneMan.instance.isBattleFreeType)
                {
                    datas.AddRange(cdata.getPlayerChatDataByUserID(4, false));

                    GetMyTeamChat(datas, TeamDungeonController.instance.isWatchMode);
                    datas.AddRange(cdata.getPlayerChatDataByUserID(5, false));
                    PlayerDataTimeSort(datas);
                }
                else
                {
                    // Type 4 messages are narrowed to the player's own dungeon team by
                    // GetMyTeamChat, which returns a new list; type 5 messages are then added
                    // unfiltered and all are ordered by clientCreateTime.
                    datas.AddRange(cdata.getPlayerChatDataByUserID(4, false));
                    datas = GetMyTeamChat(datas, TeamDungeonController.instance.isWatchMode);
                    datas.AddRange(cdata.getPlayerChatDataByUserID(5, false));
                    PlayerDataTimeSort(datas);
                }
            }
            else if (curTabType == 6)
            {
                datas.AddRange(cdata.getNewChatData(7)); //公会

                for (int i = 0; i < datas.Count; i++)
                {
                    PlayerChatData dt = datas[i];

                }
            }
            else
            {
                // Any other tab passes its type straight to getPlayerChatDataByUserID.
                datas.AddRange(cdata.getPlayerChatDataByUserID(curTabType, false));
            }
            // Every pooled item is hidden first; createChatItem's callers unhide the ones matched
            // or reused for the new list, and the rest are deactivated below.
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].hide = true;
            }

            if(maxChatitem > 0)
            {
                // Example: 30 messages with maxChatitem 20 keep messages 10 to 29.
                datas = GetDatasPart(datas);
            }
            for (int i = 0; i < datas.Count; i++)
            {
                PlayerChatData d = datas[i];
                // A failure on one message is logged and skipped so the remaining messages still
                // display.
                try
                {
                    ChatUIMainItem item = createChatItem(d, datas);
                    item.hide = false;
                    d.isNew = false;
                    // The client id is padded to eight digits, e.g. id 42 gives chat_00000042, so
                    // name order follows id order for non-negative ids up to eight digits.
                    item.mtransform.name = $"chat_{d.chatClientID:d8}";
                    item.updateByData(d);
                }
                catch (Exception ex)
                {
                    MyLog.LogExption(ex);
                }
            }
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].mtransform.gameObject.SetActive(!_items[i].hide);
                if (_items[i].mtransform.gameObject.activeSelf)
                {
                    // Only x is taken from the prefab; y is set later by ChatItemSort.
                    Vector3 pos = _items[i].mtransform.localPosition;
                    pos.x = _items[i].itempre.transform.localPosition.x;
                  _items[i].mtransform.localPosition = pos;
                }
            }

            // On a tab switch any playing clip is stopped, auto-play starts for the new tab and
            // the scroll panel is reset after 0.05 s; on the same tab auto-play starts only if
            // nothing is playing.
            if (_lastChatType != _curChatType)
            {
                if(ChatUIMainItem.curPlayingItem != null)
                {
                    ChatUIMainItem.curPlayingItem.StopRecord();
                }
                PlayAutoRecord();
                UIUtil.resetPositionPanleDelay(_middleView.gameObject, 0.05f);
            }
            else if(ChatUIMainItem.curPlayingItem == null)
            {
                PlayAutoRecord();
            }

            // Schedules ChatItemSort 0.1 s later; it unregisters itself on its first run.
            TimerUtil.instance.registRepeatFunc(ChatItemSort, 0.1f, 1);

        }
        catch (Exception e)
        {
            MyLog.LogExption(e);
        }

    }

    private void ChatItemSort()
    {
        TimerUtil.instance.unregistRepeatFunc(ChatItemSort);
        // Sorts ascending by chatClientID; hidden items are included, so every pooled item must
        // hold chatData.
        _items.Sort(chatItemSortByID);

        Vector3 pos = _itemCreadPos.position;

        // Walks from the newest item down, adding each visible item's measured height to y before
        // placing it. Example: heights 40 then 60 put the newest at base+40 and the next older at
        // base+100.
        for (int i = _items.Count - 1; i >= 0; i--)
        {
            if (_items[i].hide)
            {
                continue;
            }
            Bounds bds = NGUIMath.CalculateAbsoluteWidgetBounds(_items[i].mtransform);
            pos.y += bds.size.y;
            _items[i].mtransform.position = pos;
            
        }
    }
    private int chatItemSortByID(ChatUIMainItem a,ChatUIMainItem b)
    {
        return a.chatData.chatClientID - b.chatData.chatClientID;
    }
    /// <summary>
    /// 获取指定数量的聊天
    /// </summary>
    /// <param name="datas"></param>
    /// <returns></returns>
    public List<PlayerChatData> GetDatasPart(List<PlayerChatData> datas)
    {
        List<PlayerChatData> list = new List<PlayerChatData>();

        // Starts at Count - maxChatitem, clamped to 0, so a list shorter than the limit is copied
        // whole.
        for(int i = (datas.Count - maxChatitem >= 0 ? datas.Count - maxChatitem : 0); i < datas.Count; i++)
        {
            list.Add(datas[i]);
        }
        return list;
    }
    /// <summary>
    /// 时间排序
    /// </summary>
    /// <param name="datas"></param>
    public void PlayerDataTimeSort(List<PlayerChatData> datas)
    {
        datas.Sort(comparisonFun);
    }

    public int comparisonFun(PlayerChatData a, PlayerChatData b)
    {
        // Equal times return 0; the sort is not stable, so messages with the same time may appear in either order.
        return a.clientCreateTime > b.clientCreateTime ? 1 : (a.clientCreateTime < b.clientCreateTime ? -1 : 0);
    }
    /// <summary>
    /// 排出一下队友的聊天数据
    /// </summary>
    /// <returns></returns>
    public List<PlayerChatData> GetMyTeamChat(List<PlayerChatData> datas, bool isWatch)
    {
        // Returns a new list; messages with no dungeon player info for their uid, or from another
        // team, are dropped, and kept messages are flagged isMyTeam on the shared data objects.
        List<PlayerChatData> list = new List<PlayerChatData>();
        int myteamId = TeamDungeonController.instance.curMeTeamID;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i] == null)
                continue;
            TeamDungeonPlayerInfo info = TeamDungeonController.instance.getPlayerInfoByUid(datas[i].Uid);
            if (info == null) continue;
            if (info.teamid == myteamId)
            {
                datas[i].isMyTeam = true;
                list.Add(datas[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// 创建聊天消息条目
    /// </summary>
    /// <param name="cdata"></param>
    /// <returns></returns>
    private ChatUIMainItem createChatItem(PlayerChatData cdata,List<PlayerChatData> allList)
    {
        GameObject pre = getPreByChatData(cdata);
        ChatUIMainItem item = null;
        // Since updateItems hides every item first, this finds the item that showed this message
        // last time and returns it whatever its prefab.
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i].chatData.chatClientID == cdata.chatClientID)
            {
                return _items[i];
            }
        }
        // Otherwise a hidden item of the same prefab is reused only if its old message is absent
        // from the new list, so an item still owed to another message in this batch is not taken.
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i].hide && _items[i].itempre == pre)
            {
                bool isFind = false;
                for (int j = 0; j < allList.Count; j++)
                {
                    if (_items[i].chatData.chatClientID == allList[j].chatClientID)
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    return _items[i];
                }
            }
        }
        // No reusable item: instantiate the prefab under the table and wire voice callbacks;
        // OverRecord chains auto-play to the next unplayed clip.
        GameObject newMessage = NGUITools.AddChild(_middleViewTable.gameObject, pre);
        item = newMessage.AddComponent<ChatUIMainItem>();
        item.initComponent();
        item.itempre = pre;
        item.OverRecord = PlayAutoRecord;
        if (playSpAnimation != null)
            item.playStartHandler = playSpAnimation;
        if (unplaySpAnimation != null)
            item.playEndHandler = unplaySpAnimation;

        if (item.itempre == _systemItemPre)
        {
            item.itemPreType = itemTypeArr[2];
        }
        else if (item.itempre == _myMessagePre)
        {
            item.itemPreType = itemTypeArr[0];
        }
        else if (item.itempre == _othersMessagePre)
        {
            item.itemPreType = itemTypeArr[1];
        }
        _items.Add(item);
        
        return item;
    }
    /// <summary>
    /// 获取聊天消息物体
    /// </summary>
    /// <param name="cdata"></param>
    /// <returns></returns>
    private GameObject getPreByChatData(PlayerChatData cdata)
    {
        // Type 2 always uses the system prefab; otherwise the sender's uid decides own versus
        // others.
        if (cdata.type == 2)
        {
            return _systemItemPre;
        }
        if (cdata.Uid == GameData.itn.mp.id)
        {
            return _myMessagePre;
        }
        return _othersMessagePre;
    }
    /// <summary>
    /// 下标转聊天类型
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    static private int idxToChatType(int idx)
    {
        // No bounds check; idx must be 0 to 4.
        return _idxTypeArr[idx];
    }

    static private int typeToIdx(int type)
    {
        for (int i = 0; i < _idxTypeArr.Length; i++)
        {
            if (_idxTypeArr[i] == type)
            {
                return i;
            }
        }
        // Unknown types fall back to index 0.
        return 0;
    }
}
