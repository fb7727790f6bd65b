/*
 * Keeps the client's separate friend collections: the main friend list, the paged friend package
 * list, followed players, fans, the blacklist, pending applications and search results. Callers
 * fill and empty most collections through add and clear methods, and lookups are linear scans
 * matching by id or name. Membership checks on the follow, fan and blacklist lists use reference
 * equality, because PlayerFriend does not override Equals. requestData sends the request for one
 * page of a list type, and the paging fields record what the caller is showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
/// <summary>
/// 好友管理组件
/// </summary>
public class PlayerFriendMan
{

    public static int Max_Heart_Rvc = 100;
    /// <summary>
    /// Holds -1 until a friend is chosen through CurSelectFightFriend.
    /// </summary>
    private int curSelectFightFriend = -1;
    //好友列表
    private List<PlayerFriend> _friends;
    //請求列表
    private List<PlayerFriend> _applys;
    //查找列表
    private List<PlayerFriend> _findFriends;
    //关注列表
    private List<PlayerFriend> _carefFriends;
    //粉丝列表
    private List<PlayerFriend> _fansFriends;
    //黑名单
    private List<PlayerFriend> _blacklistFriends;
    //当前在使用的列表
    private List<PlayerFriend> _curFriendsList;
    private int _likeCount;
    private int _likeMessageCount;


    //friend package
    private List<PlayerFriend> _friendList;
    private int _curPage;
    private int _curPageCount;
    private PlayerFriend.FriendType _curType;
    private int _careCount;
    private int _fansCount;
    private int _blackListCount;
    /// <summary>
    /// Replaced as a whole through the blackID setter; nothing in this class adds to it.
    /// </summary>
    private List<int> _blackID;
 
    //friend package end

    public PlayerFriendMan()
    {
        _friends = new List<PlayerFriend>();
        _applys = new List<PlayerFriend>();
        _findFriends = new List<PlayerFriend>();
        _carefFriends = new List<PlayerFriend>();
        _fansFriends = new List<PlayerFriend>();
        _blacklistFriends = new List<PlayerFriend>();
        _curFriendsList = new List<PlayerFriend>();
        _blackID = new List<int>();
        _friendList = new List<PlayerFriend>();
    }

    public List<PlayerFriend> carefFriends
    {
        get { return _carefFriends; }
        set { _carefFriends = value; }
    }

    public List<PlayerFriend> fansFriends
    {
        get { return _fansFriends; }
        set { _fansFriends = value; }
    }

    public List<PlayerFriend> blacklistFriends
    {
        get { return _blacklistFriends; }
    }

    public List<PlayerFriend> curUsedFriendList
    {
        get { return _curFriendsList; }
        set { _curFriendsList = value; }
    }

    public int likeCount
    {
        get { return _likeCount; }
        set { _likeCount = value; }
    }

    public int likeMessageCount
    {
        get { return _likeMessageCount; }
        set { _likeMessageCount = value; }
    }


    /// <summary>
    /// The cap rises with player level: below 10 gives 15, 10 to 29 gives 20, 30 to 49 gives 25,
    /// and 50 or more gives 30. For example, level 35 yields 25.
    /// </summary>
    public int maxFriendNum
    {
        get
        {
            int playerLevel = GameData.itn.mp.playerLevel;
            if (playerLevel >= 50) return 30;
            if (playerLevel >= 30) return 25;
            if (playerLevel >= 10) return 20;
            return 15;
        }
    }

    public List<PlayerFriend> friendList
    {
        get { return _friendList; }
        set { _friendList = value; }
    }

    public int curPage
    {
        get { return _curPage; }
        set { _curPage = value; }
    }


    public int curPageCount
    {
        get
        {
            return _curPageCount;
        }
        set
        {
            _curPageCount = value;
        }
    }

    public PlayerFriend.FriendType curType
    {
        get { return _curType; }
        set { _curType = value; }
    }

    public int careCount
    {
        get { return _careCount; }
        set { _careCount = value; }
    }

    public int fansCount
    {
        get { return _fansCount; }
        set { _fansCount = value; }
    }

    public int blackListCount
    {
        get { return _blackListCount; }
        set { _blackListCount = value; }
    }

    public List<int> blackID
    {
        get { return _blackID; }
        set { _blackID = value; }
    }

    /// <summary>
    /// 找到参与组队的粉丝 
    /// </summary>
    /// <param name="friends"></param>
    /// <returns></returns>
    public List<PlayerFriend> findTogetherFans(List<PlayerFriend> friends)
    {
        // Builds a new list of the _friendList entries with careTogether set. When none match, the
        // result is an empty list, not null.
        List<PlayerFriend> pFriends = new List<PlayerFriend>();
        for (int i = 0; i < _friendList.Count; i++)
        {
            if (_friendList[i].careTogether)
            {
                pFriends.Add(_friendList[i]);
            }
        }
        return pFriends;
    }

    /// <summary>
    /// 找到是否是参与组队的关注的好友
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool isTogeterFans(int id)
    {
        // True only when an entry with this id also has careTogether set; an id present without
        // that flag gives false.
        for (int i = 0; i < _friendList.Count; i++)
        {
            if (_friendList[i].id == id && _friendList[i].careTogether)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 搜索当前表内的关注的玩家
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public List<PlayerFriend> selectCareFriend(string name)
    {
        // Case-sensitive substring match on name. It returns null instead of an empty list when
        // nothing matches, and an empty name matches every entry.
        List<PlayerFriend> findFriends = new List<PlayerFriend>();
        for (int i = 0; i < _carefFriends.Count; i++)
        {
            if (_carefFriends[i].name.Contains(name))
            {
                findFriends.Add(_carefFriends[i]);
            }
        }
        return (findFriends.Count == 0 ? null : findFriends);
    }

    /// <summary>
    /// Searches the whole of _carefFriends. The id is compared as uint
    /// against an int.
    /// </summary>
    public bool isCare(uint uid)
    {
        for (int i = 0; i < _carefFriends.Count; i++)
        {
            if (_carefFriends[i].id == uid)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// 搜索当前表内的粉丝好友
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public List<PlayerFriend> selectFansFriend(string name)
    {
        // Uses the same matching as selectCareFriend, over fans; no match gives null.
        List<PlayerFriend> findFriends = new List<PlayerFriend>();
        for (int i = 0; i < _fansFriends.Count; i++)
        {
            if (_fansFriends[i].name.Contains(name))
            {
                findFriends.Add(_fansFriends[i]);
            }
        }
        return findFriends.Count == 0 ? null : findFriends;
    }

    //friend begin
    public void addFriend(PlayerFriend friend)
    {
        // No duplicate check, so the same object or id can be added twice.
        _friendList.Add(friend);
    }

    public void clearFriend()
    {
        _friendList.Clear();
    }


    private void addCareFriend(PlayerFriend friend)
    {
        // Contains compares references, so a different object with the same id is still added.
        if (_carefFriends.Contains(friend))
            return;
        _carefFriends.Add(friend);
    }

    /// <summary>
    /// A player moved to the blacklist is first taken out of the follow list; both checks compare
    /// references.
    /// </summary>
    private void addBlackList(PlayerFriend friend)
    {
        if (_carefFriends.Contains(friend))
        {
            _carefFriends.Remove(friend);
        }
        if (_blacklistFriends.Contains(friend))
            return;
        _blacklistFriends.Add(friend);
    }

    private void addFansFriend(PlayerFriend friend)
    {
        if (_fansFriends.Contains(friend))
            return;
        _fansFriends.Add(friend);
    }

    public void removeCareFriend(PlayerFriend careFriend)
    {
        if (_carefFriends.Contains(careFriend))
        {
            _carefFriends.Remove(careFriend);
        }
    }

    /// <summary>
    /// Removes only the first entry with the id; any later duplicates stay.
    /// </summary>
    public void removeCareFrendByID(int uid)
    {
        for (int i = 0; i < _carefFriends.Count; i++)
        {
            if (_carefFriends[i].id == uid)
            {
                _carefFriends.RemoveAt(i);
                break;
            }
        }
    }

    public void removeBlackList(PlayerFriend careFriend)
    {
        if (_blacklistFriends.Contains(careFriend))
        {
            _blacklistFriends.Remove(careFriend);
        }
    }

    /// <summary>
    /// Exact name match, checked in order: follow list, fans, then blacklist. The first hit wins,
    /// so a name in two lists returns the follow entry. CompareTo uses culture-sensitive
    /// comparison.
    /// </summary>
    public PlayerFriend reserchFriend(string name)
    {
        for (int i = 0; i < _carefFriends.Count; i++)
        {
            if (_carefFriends[i].name.CompareTo(name) == 0)
            {
                return _carefFriends[i];
            }
        }

        for (int j = 0; j < _fansFriends.Count; j++)
        {
            if (_fansFriends[j].name.CompareTo(name) == 0)
            {
                return _fansFriends[j];
            }
        }

        for (int j = 0; j < _blacklistFriends.Count; j++)
        {
            if (_blacklistFriends[j].name.CompareTo(name) == 0)
            {
                return _blacklistFriends[j];
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a new entry with the given friend type and appends it to _friends without checking
    /// for an existing id.
    /// </summary>
    public void addFriendData(int pID, string pName, bool pIsLine, int pFightPower, int pLv, int pVip, PlayerFriend.FriendType pType, uint pLastLogin)
    {
        PlayerFriend friend = new PlayerFriend(pID, pName, pIsLine, pFightPower, pLv, pVip, pType, pLastLogin);
        _friends.Add(friend);
    }

    public void addFriendData(int pID, string pName, string face, bool pIsLine, int pFightPower, int pLv, int pVip, uint pLastLogin, int teamID, string unionName)
    {
        PlayerFriend friend = new PlayerFriend(pID, pName, face, pIsLine, pFightPower, pLv, pVip, pLastLogin, teamID, unionName);
        _friends.Add(friend);
    }

    /// <summary>
    /// Stores a copy, so later changes to pf do not reach the list. The copy carries only the
    /// fields Clone keeps, so friendType is dropped.
    /// </summary>
    public void addFriendData(PlayerFriend pf)
    {
        _friends.Add(pf.Clone());
    }

    public bool checkFriendIsExits(int uid)
    {
        for (int i = 0; i < _friends.Count; i++)
        {
            if (_friends[i].id == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the first entry with the id is removed.
    /// </summary>
    public void removeFriend(int id)
    {
        for (int i = 0; i < _friends.Count; i++)
        {
            if (_friends[i].id == id)
            {
                _friends.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// 通过数据更新已有的好友数据
    /// </summary>
    /// <param name="data"></param>
    public void updateFriendByData(PlayerFriend data)
    {
        // Does nothing when no friend has the id. Otherwise the stored object is updated in place,
        // so every list holding it sees the change.
        PlayerFriend temp = getFriendByID(data.id);
        if (temp != null)
        {
            temp.UpdateData(data);
        }
    }

    /// <summary>
    /// 通过ID获取好友
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public PlayerFriend getFriendByID(int id)
    {
        // Returns the first match in _friends, or null when the id is absent.
        foreach (PlayerFriend data in _friends)
        {
            if (data.id == id)
            {
                return data;
            }
        }
        return null;
    }

    public List<PlayerFriend> getfriendsClone()
    {
        // Returns the list built by CollectionUtil.cloneList, unlike getfriends, which hands out
        // the live list this manager keeps editing.
        return CollectionUtil.cloneList(_friends);
    }
    public List<PlayerFriend> getfriends()
    {
        return _friends;
    }

    public int getFriendCount()
    {
        return _friends.Count;
    }

    public void clearFirends()
    {
        _friends.Clear();
    }

    /// <summary>
    /// 邀请列表是否已经存储该玩家
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool checkApplyIsExits(int uid)
    {
        // Callers can test this before addApply, which does not reject duplicates itself.
        for (int i = 0; i < _applys.Count; i++)
        {
            if (_applys[i].id == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the stored instance, so the caller's edits change the entry kept in _applys.
    /// </summary>
    public PlayerFriend addApply(int pID, string pName, string face, bool pIsLine, int pFightPower, int pLv, int pVip, uint pLastLogin, int teamid, string guild_name)
    {
        PlayerFriend newApply = new PlayerFriend(pID, pName, face, pIsLine, pFightPower, pLv, pVip, pLastLogin, teamid, guild_name);
        _applys.Add(newApply);
        return newApply;
    }

    public void removeApply(int id)
    {
        for (int i = 0; i < _applys.Count; i++)
        {
            if (_applys[i].id == id)
            {
                _applys.RemoveAt(i);
                break;
            }
        }
    }

    public void clearApply()
    {
        _applys.Clear();
    }
    public List<PlayerFriend> getApplys()
    {
        // Like getFinds, returns the list built by CollectionUtil.cloneList rather than _applys
        // itself.
        return CollectionUtil.cloneList(_applys);
    }

    public int getApplysCount()
    {
        return _applys.Count;
    }

    public int CurSelectFightFriend
    {
        get { return curSelectFightFriend; }
        set { this.curSelectFightFriend = value; }
    }

    public void addFindFriendData(int pID, string pName, string face, bool pIsLine, int pFightPower, int pLv, int pVip, uint pLastLogin, int teamid, string unionName)
    {
        PlayerFriend friend = new PlayerFriend(pID, pName, face, pIsLine, pFightPower, pLv, pVip, pLastLogin, teamid, unionName);
        _findFriends.Add(friend);
    }

    public List<PlayerFriend> getFinds()
    {
        return CollectionUtil.cloneList(_findFriends);
    }

    public void clearFind()
    {
        _findFriends.Clear();
    }

    /// <summary>
    /// Searches only the follow list, so an id found only in another list still gives an empty
    /// string.
    /// </summary>
    public string getFriendNameById(int id)
    {
        for (int i = 0; i < _carefFriends.Count; i++)
        {
            if (_carefFriends[i].id == id)
            {
                return _carefFriends[i].name;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Translates the enum to the number the request carries: ECare sends 2, EFans sends 1,
    /// EBlacklist sends 4, and any other type, including ENone, sends 0. The page is passed through
    /// unchanged in request 681.
    /// </summary>
    public static void requestData(PlayerFriend.FriendType type, int page)
    {
        int friendType = 0;
        if (type == PlayerFriend.FriendType.ECare)
        {
            friendType = 2;
        }
        else if (type == PlayerFriend.FriendType.EFans)
        {
            friendType = 1;
        }
        else if (type == PlayerFriend.FriendType.EBlacklist)
        {
            friendType = 4;
        }
        NetManager.instance.sendProto(681, new Proto_MSG_FRIEND_GET_LIST(friendType, page), true);
    }
}
