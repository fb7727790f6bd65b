/*
 * Holds one player's data as shown in the friend, fan, blacklist, application and search lists.
 * Three constructors fill different subsets of fields and leave the rest at their defaults, so
 * which properties are meaningful depends on the constructor used. Clone and UpdateData both work
 * with the subset filled by the ten-argument constructor. Most fields are exposed through plain
 * properties, and isInCD compares the cooldown time with the local clock.
 */
using System;
public class PlayerFriend
{
    /// <summary>
    /// Values come from the server's integer state, parsed in the first constructor.
    /// </summary>
    public enum FriendCurState
    {   /**
         * 离线
         */
        EOffLine = 0,
        /**
         * 在线
         */
        EOnline = 1,
        /**
         * 游戏中
         */
        EOnGame = 2,

        /**
        * 访问
        */
        EVisit = 3,
        Matching = 4,
    }
    /// <summary>
    /// ENone, ECare and EFans take the values 0, 1 and 2. PlayerFriendMan.requestData sends
    /// different numbers for ECare and EFans.
    /// </summary>
    public enum FriendType
    {
        ENone,
        ECare,
        EFans,
        EBlacklist = 4,
        UnWarTeam = 7,
    }

    private int _id;
    /// <summary>
    /// Only the first constructor assigns this.
    /// </summary>
    public Richer _roleData;
    private FriendCurState _curState;
    private string _name;
    private int _technicalRankID;
    private int _pictureID;
    public int _sex;
    private int _rankID;
    private string _otherName;
    private int _score;
    private FriendType _friendType;
    private DateTime _lastChatWithMe;
    private string _face;
    private bool _careTogether;
    private bool _isLine;
    private int _lv;
    private int _power;
    private int _chatRecord;
    private DateTime _lastLogin;
    private uint _lastLoginInt;
    private DateTime _lastSendHeartToMe;
    private DateTime _lastReceiveFromMe;
    private bool _hasReceive;
    private DateTime _lastApply;
    private DateTime _cdTime;
    private int _vipLv;
    private int _teamID;
    private string _unionName;

    /// <summary>
    /// Both state and type go through Enum.Parse on the integer's text. A numeric string parses
    /// even when no member has that value, so an unknown server number becomes an unnamed enum
    /// value instead of failing. lv is stored as both rank and level.
    /// </summary>
    public PlayerFriend(int pID, int sex, string pName, int pState, int lv, string pOtherName, int pScore, int pType, int lastChatTime, string face, Richer data, bool careTogether)
    {
        this._id = pID;
        this._sex = sex;
        this._name = pName;
        this._curState = (FriendCurState)Enum.Parse(typeof(FriendCurState), pState.ToString());
        this._rankID = lv;
        this._lv = lv;
        this._otherName = pOtherName;
        this._score = pScore;
        this._friendType = (FriendType)Enum.Parse(typeof(FriendType), pType.ToString());
        this._lastChatWithMe = DateUtil.ConvertIntDateTime(lastChatTime);
        this._roleData = data;
        this._face = face;
        this._careTogether = careTogether;
    }

    /// <summary>
    /// Sets the friend type directly and keeps the last login both as the raw uint and as a
    /// DateTime. Face, sex and team fields stay at their defaults.
    /// </summary>
    public PlayerFriend(int pID, string pName, bool pIsLine, int pFightPower, int pLv, int pvipLv, FriendType pType, uint pLastLogin)
    {
        this._id = pID;
        this._name = pName;
        this._isLine = pIsLine;
        this._power = pFightPower;
        this._lv = pLv;
        this._friendType = pType;
        this._lastLoginInt = pLastLogin;
        this._lastLogin = DateUtil.ConvertIntDateTime(pLastLogin);
        this._vipLv = pvipLv;
    }

    /// <summary>
    /// friendType is not set here, so it stays ENone. This is the constructor used by Clone,
    /// PlayerFriendMan.addApply and addFindFriendData.
    /// </summary>
    public PlayerFriend(int pID, string pName, string face, bool pIsLine, int pFightPower, int pLv, int pvipLv, uint pLastLogin, int teamID, string unionName)
    {
        this._id = pID;
        this._name = pName;
        this._face = face;
        this._power = pFightPower;
        this._isLine = pIsLine;
        this._lv = pLv;
        this._lastLoginInt = pLastLogin;
        this._lastLogin = DateUtil.ConvertIntDateTime(pLastLogin);
        this._vipLv = pvipLv;
        this._teamID = teamID;
        this._unionName = unionName;
    }


    public int id
    {
        get { return this._id; }
    }

    public FriendCurState curState
    {
        get { return this._curState; }
    }

    public string name
    {
        get { return this._name; }
        set { this._name = value; }
    }

    public int technicalRankID
    {
        get { return this._technicalRankID; }
        set { this._technicalRankID = value; }
    }

    public int pictureID
    {
        get { return this._pictureID; }
        set { this._pictureID = value; }
    }

    public int sex
    {
        get { return this._sex; }
        set { this._sex = value; }
    }

    public int rankID
    {
        get { return this._rankID; }
    }

    public string otherName
    {
        get { return this._otherName; }
        set { this._otherName = value; }
    }

    public int score
    {
        get { return this._score; }
    }

    public FriendType friendType
    {
        get { return this._friendType; }
    }

    public DateTime lastChatWithMe
    {
        get { return this._lastChatWithMe; }
        set { this._lastChatWithMe = value; }
    }

    public string face
    {
        get { return this._face; }
        set { this._face = value; }
    }

    public bool careTogether
    {
        get { return _careTogether; }
    }

    public bool isLine
    {
        get { return this._isLine; }
        set { this._isLine = value; }
    }

    public int lv
    {
        get
        {
            return _lv;
        }
        set
        {
            this._lv = value;
        }
    }

    public int power
    {
        get
        {
            return _power;
        }
        set
        {
            this._power = value;
        }
    }

    public int chatRecord
    {
        get
        {
            return _chatRecord;
        }
        set
        {
            this._chatRecord = value;
        }
    }

    public DateTime lastLogin
    {
        get
        {
            return _lastLogin;
        }
    }

    public uint lastLoginInt
    {
        get
        {
            return _lastLoginInt;
        }
    }

    public DateTime lastSendHeartToMe
    {
        get
        {
            return _lastSendHeartToMe;
        }
        set
        {
            _lastSendHeartToMe = value;
        }
    }

    public DateTime lastReceiveFromMe
    {
        get
        {
            return _lastReceiveFromMe;
        }
        set
        {
            _lastReceiveFromMe = value;
        }
    }

    public bool hasReceive
    {
        get
        {
            return _hasReceive;
        }
        set
        {
            _hasReceive = value;
        }
    }

    public DateTime lastApplyTime
    {
        get
        {
            return _lastApply;
        }
        set
        {
            _lastApply = value;
        }
    }

    public DateTime cdTime
    {
        get { return _cdTime; }
        set { _cdTime = value; }
    }

    public int vipLv
    {
        get { return _vipLv; }
        set { _vipLv = value; }
    }

    public int teamID
    {
        get { return _teamID; }
        set { _teamID = value; }
    }

    public string unionName
    {
        get { return _unionName; }
        set { _unionName = value; }
    }

    /// <summary>
    /// Compares against DateTime.Now in local time. An unset cdTime is DateTime.MinValue, so a
    /// friend is never in cooldown until cdTime is assigned.
    /// </summary>
    public bool isInCD()
    {
        return _cdTime > DateTime.Now;
    }

    /// <summary>
    /// Copies only the ten fields the matching constructor takes. friendType, state, sex, the chat
    /// and heart times and cdTime are left at their defaults in the copy.
    /// </summary>
    public PlayerFriend Clone()
    {
        return new PlayerFriend(_id, _name, _face, _isLine, _power, _lv, _vipLv, _lastLoginInt, _teamID, _unionName);
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="data"></param>
    public void UpdateData(PlayerFriend data)
    {
        // Copies the same fields Clone carries, in place, including id, so every reference to this
        // object sees the new values. friendType, state and time fields other than last login are
        // kept.
        this._id = data.id;
        this._name = data.name;
        this._face = data.face;
        this._power = data.power;
        this._isLine = data.isLine;
        this._lv = data.lv;
        this._lastLoginInt = data.lastLoginInt;
        this._lastLogin = data.lastLogin;
        this._vipLv = data.vipLv;
        this._teamID = data.teamID;
        this._unionName = data.unionName;
    }
}
