/*
 * Holds the local player's state: a Richer role, counters and currencies, and manager objects for
 * friends, mail, ranks, store, achievements, tanks, chat and teams, all created when the object is
 * built. Several properties write through to the role (name, id, face, level), so the role and
 * this object stay in step only through those setters. Two static keys, chosen once per run,
 * encode integers with a linear transform that Richer uses for its levels. A list capped at 1000
 * caches other players' Richer objects, and the player's own id resolves to the role itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Landebex
{
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so dataKey lies in 2..99 and
    /// dataKey2 in 2..999. Both are fixed for the life of the process, so encoded values only
    /// decode correctly within the same run.
    /// </summary>
    public static int dataKey = UnityEngine.Random.Range(2, 100);
    public static int dataKey2 = UnityEngine.Random.Range(2, 1000);

    /// <summary>
    /// Encodes a value as tVal * dataKey + dataKey2; with dataKey 5 and dataKey2 100, level 7
    /// becomes 135. Integer arithmetic is unchecked, so values near int.MaxValue / dataKey wrap
    /// around.
    /// </summary>
    public static int trueToSave(int tVal)
    {
        return tVal * dataKey + dataKey2;
    }

    /// <summary>
    /// Inverts trueToSave: (135 - 100) / 5 gives 7 back. Integer division truncates, so only values
    /// produced by trueToSave round-trip exactly.
    /// </summary>
    public static int saveToTrue(int sVal)
    {
        return (sVal - dataKey2) / dataKey;
    }

    /// <summary>
    /// A freshly built instance has no null strings, because every field starts as "0" or empty.
    /// </summary>
    public class SdkUserInfo
    {
        public string uid = "0";
        public string uName = string.Empty;
        public string ext = string.Empty;
        public string myChannel = "0";
        public string state = "0";
        public string deviceId = "0";
        public string deviceName = "0";
        public string deviceType = "0";
        public string fnChannel = "0";
        public string fnGid = "0";
        public string fnPid = "0";
        public string fnPTag = "0";
        public string networkName = string.Empty;
        public string rawFnPid = "0";
        public string rawFnTag = "0";
        public string syChannel = "0";
        public string oauthData = string.Empty;
    }

    public class ShareResultInfo
    {
        public string callbackInfo = string.Empty;
        public string url = string.Empty;
        public string fullurl = string.Empty;
        public string iconurl = string.Empty;
        public string title = string.Empty;
        public string desc = string.Empty;
        public string bwidth = string.Empty;
        public string bheight = string.Empty;
        public string qrdata = string.Empty;
        /// <summary>
        /// Created empty, so callers can add to it without a null check.
        /// </summary>
        public List<string> surportList = new List<string>();
    }

    public int shareDiamondDay;
    public int shareDiamondTotal;
    private Richer _role;
    private int _marines_id;
    private int _id;
    private int _face;
    public bool isFirstPay;
    private int _contribute;
    private int _worldLv;
    private int _worldLvExp;
    private float _worldLvExpPercent = 1;
    private int _oldPlayerLevel;
    private int _oldExp;
    private RankData _rankData;
    public List<int[]> loseGoodsData;
    private PlayerFriendMan _friendMan;
    private StoreManager _storeManager;
    private AchievementManager _achievementManager;
    private int _bagOpenCount;

    private int _diamond;
    private int _pinkDiamond;
    private int _honor;
    private int _sumHonor;
    private int _lilian;
    private int _shopRefreshTimes;

    public int wingStarLv = 1;
    private int _exp;
    private int _maxExp;

    //军旗
    private int _baseType;
    public string sdk_yuyintoken = string.Empty;
    public SdkUserInfo sdkUserInfo = new SdkUserInfo();
    public ShareResultInfo shareInfo = new ShareResultInfo();
    public string tWebConfigStr = string.Empty;

    public PlayerTankDataMan tankData = new PlayerTankDataMan();
    private TankEquipMan _tankEquipMan = new TankEquipMan();
    public PlayerFightData fightData = new PlayerFightData();

    /// <summary>
    /// Maps a finished id to the server time at which it was first recorded; see addFinishGuid.
    /// </summary>
    public Dictionary<int, DateTime> _finishGuids = new Dictionary<int, DateTime>();
    public int offlineMapId;
    public int offlineTotalTime;
    public PlayerChatMan playChatMan = new PlayerChatMan();
    private int _worldFreeCount = 10;
    private List<int> _currentContactIds;
    private TeamGameData _teamGameData;
    private PlayerTeamDataMan _teamMan;
    private int _pkPoint;
    private int _heroPoint;
    private int _onlineTime;

    private List<FundData> _fundData; //0周资金 1月资金
    private PlayerMail _mail;
    private int _mintageCount;
    private int _todayCheckFlag;
    private int _dailyCheckDay;
    private List<Richer> _otherRoleData;

    /// <summary>
    /// Builds the role and the managers that are not created by field initializers. The role exists
    /// before any property that writes through to it can run.
    /// </summary>
    public Landebex()
    {
        _role = new Richer();
        _fundData = new List<FundData>();
        loseGoodsData = new List<int[]>();
        _friendMan = new PlayerFriendMan();
        _mail = new PlayerMail();
        _rankData = new RankData();
        _otherRoleData = new List<Richer>();
        _teamGameData = new TeamGameData();
        _teamMan = new PlayerTeamDataMan();
        _storeManager = new StoreManager();
        _achievementManager = new AchievementManager();
    }

    public Richer role
    {
        get { return _role; }
    }

    /// <summary>
    /// Swaps in another Richer as the player's role. The new role's rid, face and levels are used
    /// as they are, because the id and face held here are not copied onto it. From then on name,
    /// playerLevel and getOtherRole for the own id all use the new object.
    /// </summary>
    public void replaceRoleData(Richer rd)
    {
        _role = rd;
    }

    public string name
    {
        // Stored on the role, not here, so the name follows replaceRoleData.
        get { return _role.userName; }
        set { _role.userName = value; }
    }

    public bool isInWarTeam
    {
        get { return _marines_id != 0; }
    }

    public int marines_id
    {
        get { return _marines_id; }
        set { _marines_id = value; }
    }

    public int id
    {
        get { return _id; }
        // Also sets the role's rid, keeping it equal to the player id.
        set { _id = value; _role.rid = value; }
    }

    public int face
    {
        get { return _face; }
        // Mirrors the value into role.face so both copies agree.
        set { _face = value; _role.face = _face; }
    }

    public string faceStr
    {
        get
        {
            // Looks up a skin name by the decimal text of the face value.
            return GameData.itn.cfg.getSkinName(_face.ToString());
        }
    }

    public int playerLevel
    {
        // Reads the decoded level from the role. The setter writes both lv and basePlayerLv, and
        // Richer encodes each with the per-run keys.
        get { return _role.lv; }
        set { _role.lv = value; _role.basePlayerLv = value; }
    }

    public int contribute
    {
        get { return _contribute; }
        set { _contribute = value; }
    }

    public int worldLv
    {
        get { return _worldLv; }
        set { _worldLv = value; }
    }

    public int worldLvExp
    {
        get { return _worldLvExp; }
        set { _worldLvExp = value; }
    }

    public float worldLvExpPercent
    {
        get { return _worldLvExpPercent; }
        set { _worldLvExpPercent = value; }
    }

    public int oldPlayerLevel
    {
        get { return _oldPlayerLevel; }
        set { _oldPlayerLevel = value; }
    }

    public int oldExp
    {
        get { return _oldExp; }
        set { _oldExp = value; }
    }

    public RankData rankData
    {
        get { return _rankData; }
    }

    public PlayerFriendMan friendMan
    {
        get { return _friendMan; }
    }

    public StoreManager storeManager
    {
        get
        {

            return _storeManager;
        }
    }

    public AchievementManager achievementManager
    {
        get { return _achievementManager; }
    }

    public void replaceAchievementManager(AchievementManager newManager)
    {
        _achievementManager = newManager;
    }

    public int bagOpenCount
    {
        get { return _bagOpenCount; }
        set { _bagOpenCount = value; }
    }

    public int diamond
    {
        // Read-only, and taken from the store manager's diamondCount rather than from a field of
        // this class.
        get { return storeManager.diamondCount; } 
    }

    public int pinkDiamond
    {
        get { return _pinkDiamond; }
        set { _pinkDiamond = value; }
    }

    public int honor
    {
        get { return _honor; }
        set { _honor = value; }
    }

    public int sumHonor
    {
        get { return _sumHonor; }
        set { _sumHonor = value; }
    }

    public int lilian
    {
        get { return _lilian; }
        set { _lilian = value; }
    }

    public int shopRefreshTimes
    {
        get { return _shopRefreshTimes; }
        set { _shopRefreshTimes = value; }
    }

    public int exp
    {
        get { return _exp; }
        set { _exp = value; }
    }

    public int maxExp
    {
        get { return _maxExp; }
        set { _maxExp = value; }
    }

    public TankEquipMan tankEquipMan
    {
        get
        {
            return _tankEquipMan;
        }
    }

    public int baseType
    {
        get { return _baseType; }
        set { _baseType = value; }
    }

    // 最近联系人
    public List<int> currentContactIds
    {
        get
        {
            // Created empty on first read, so assigning null makes the next read start a fresh
            // empty list.
            if (_currentContactIds == null)
            {
                _currentContactIds = new List<int>();
            }
            return _currentContactIds;
        }
        set { _currentContactIds = value; }
    }

    public TeamGameData teamGaemData
    {
        get { return _teamGameData; }
    }

    public void resetTeamData()
    {
        // Replaces both team objects with new ones. Code still holding the old instances keeps
        // seeing their old state.
        _teamGameData = new TeamGameData();
        _teamMan = new PlayerTeamDataMan();
    }

    public PlayerTeamDataMan teamMan
    {
        get { return _teamMan; }
    }

    public int pkPoint
    {
        get { return _pkPoint; }
        set { _pkPoint = value; }
    }

    public int heroPoint
    {
        get { return _heroPoint; }
        set { _heroPoint = value; }
    }

    public int onlineTime
    {
        get { return _onlineTime; }
        set { _onlineTime = value; }
    }

    public List<FundData> fundData
    {
        // Has no setter, so callers fill or clear the list in place.
        get { return _fundData; }
    }

    public PlayerMail mail
    {
        get { return _mail; }
    }

    public int mintageCount
    {
        get { return _mintageCount; }
        set { _mintageCount = value; }
    }

    public int worldFreeCount
    {
        get { return _worldFreeCount; }
        set { _worldFreeCount = value; }
    }

    public int todayCheckFlag
    {
        get { return _todayCheckFlag; }
        set { _todayCheckFlag = value; }
    }

    public int dailyCheckDay
    {
        get { return _dailyCheckDay; }
        set { _dailyCheckDay = value; }
    }

    //缓存其他人的数据
    public Richer getOtherRole(int id, bool createIfNone)
    {
        // The player's own id resolves to role, which is never stored in the cache list.
        if (id == _id)
        {
            return role;
        }

        // Linear scan by rid. A hit is returned where it sits without being moved to the end, so
        // lookups alone do not protect an entry from eviction.
        for (int i = 0; i < _otherRoleData.Count; i++)
        {
            if (_otherRoleData[i].rid == id)
            {
                return _otherRoleData[i];
            }
        }
        // On a miss with createIfNone, control falls through to createOtherData, which searches
        // once more and then appends a new Richer with only rid set.
        if (createIfNone)
        {
            Richer temp = createOtherData(id);

            return temp;
        }
        return null;
    }

    //增加一个人，并且管理好缓存，只保留1000人
    public Richer createOtherData(int id)
    {
        // Same own-id rule as getOtherRole, so the role never enters the cache list.
        if (id == _id)
        {
            return role;
        }
        // Yields either a new Richer with only rid set, or the existing entry. An existing entry
        // is removed here and re-added below, so the list runs from least to most recently created
        // or refreshed.
        Richer roleData = getOtherRole(id, false);
        if (roleData == null)
        {
            roleData = new Richer();
            roleData.rid = id;
        }
        else
        {
            //如果有就把原来的移到数据末尾
            _otherRoleData.Remove(roleData);
        }
        _otherRoleData.Add(roleData);
        // Caps the list at 1000 entries: adding the 1001st drops index 0, the entry this method
        // touched longest ago. Callers holding that Richer keep it, but later lookups for its id
        // build a new one.
        if (_otherRoleData.Count > 1000)
        {
            _otherRoleData.RemoveAt(0);
        }

        return roleData;
    }

    public void addExp(int expAdd)
    {
    }

    public void addFinishGuid(int id)
    {
        // Only the first add for an id records GameData.itn.serverTime; repeated adds keep the
        // original time.
        if (!_finishGuids.ContainsKey(id))
        {
            _finishGuids.Add(id, GameData.itn.serverTime);
        }
    }

    public void removeFinishGuid(int id)
    {
        // Removing an id that is absent does nothing.
        if (_finishGuids.ContainsKey(id))
        {
            _finishGuids.Remove(id);
        }
    }
}
