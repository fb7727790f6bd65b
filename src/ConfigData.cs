/*
 * Loads the game's configuration tables from binary text assets, one table per call, and keeps
 * each as an array, often with a dictionary beside it, for lookups by id or by other fields.
 * loadAndInitGameConfig builds an ordered list that pairs each resource name with its parser and
 * returns the list's length. initNextJson then runs one parser per call, advances _tIdx, and
 * returns true once the list is used up. Most parsers wrap the asset bytes in a MemoryStream, have
 * DataUtil.readObjFromType read a typed array, and store the result in fields that the getters
 * read afterwards. Getters expect their table to have been parsed already; a lookup that misses
 * returns null, sometimes after logging a warning or error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ConfigData
{
    /// <summary>
    /// Pairs a resource name, which is passed to ResManager, with the method that parses that
    /// resource's contents.
    /// </summary>
    private class InitInfo
    {
        public string resName;
        public ConfigData.initDelegate func;
        public InitInfo(string resName, ConfigData.initDelegate func)
        {
            this.resName = resName;
            this.func = func;
        }
    }
    /// <summary>
    /// Parser signature: the first argument is the asset's text and the second its raw bytes; every
    /// parser in this class reads only the bytes.
    /// </summary>
    private delegate void initDelegate(string json, byte[] data);
    /// <summary>
    /// Index of the next _initInfos entry that initNextJson will parse; it starts at 0 and only
    /// moves forward.
    /// </summary>
    private int _tIdx;
    /// <summary>
    /// Ordered list of tables still to load; it is set by loadAndInitGameConfig and set to null
    /// once every entry has been parsed.
    /// </summary>
    private ConfigData.InitInfo[] _initInfos;
    
    /// <summary>
    /// Holds the bytes of the asset being parsed only while its parser runs, and is null at all
    /// other times.
    /// </summary>
    private byte[] _curByte;
    public ConfigData()
    {
    }
    /// <summary>
    /// Builds the load order and returns how many tables will be parsed, so a caller can size a
    /// progress count. It parses nothing itself; parsing happens through repeated initNextJson
    /// calls.
    /// </summary>
    public int loadAndInitGameConfig(int vsersion)
    {
        // Entries run top to bottom, so order matters: the TankEquipAttributeConfig parser builds
        // a level index from TankEquipConfig rows, so the TankEquipConfig entry must stay above
        // it. The 39 entries mix literal resource names with ResName constants.
        ConfigData.InitInfo[] initInfos = new ConfigData.InitInfo[]
		{
            new ConfigData.InitInfo("protostruct",this.initProtoStruct),
            new ConfigData.InitInfo("common_cconfig_bin", new ConfigData.initDelegate(this.initCommonConfig)),
			new ConfigData.InitInfo("ai_config_bin", new ConfigData.initDelegate(this.initAiConfig)),
			new ConfigData.InitInfo("tank_config_bin", new ConfigData.initDelegate(this.initTankConfig)),
			new ConfigData.InitInfo("constant_config_bin", new ConfigData.initDelegate(this.initConstantConfig)),
			new ConfigData.InitInfo("guid_bin", new ConfigData.initDelegate(this.initGuiConfig)),
			new ConfigData.InitInfo("guid_step_bin", new ConfigData.initDelegate(this.initGuidStep)),
			new ConfigData.InitInfo("role_config_bin", new ConfigData.initDelegate(this.initRole)),
			new ConfigData.InitInfo("system_speak_bin", new ConfigData.initDelegate(this.initSysSpeakConfig)),
			new ConfigData.InitInfo("tips_desc_config_bin", new ConfigData.initDelegate(this.initLanguageTipConfig)),
            new ConfigData.InitInfo("cube_config_bin",new ConfigData.initDelegate(this.initWarfareDropConfig)),
			new ConfigData.InitInfo("death_effect_config_bin", new ConfigData.initDelegate(this.initDeathEffectConfig)),
			new ConfigData.InitInfo("property_grow_bin", new ConfigData.initDelegate(this.initPropertyGrowConfig)),
			new ConfigData.InitInfo("property_grow_select_config_bin", new ConfigData.initDelegate(this.initPropertyGrowSelectConfig)),
			new ConfigData.InitInfo("rank_config_bin", new ConfigData.initDelegate(this.initMilitaryRankConfig)),
			new ConfigData.InitInfo("war_lvup_config_bin", new ConfigData.initDelegate(this.initWarfareLvUpConfig)),
			new ConfigData.InitInfo("buff_bin", new ConfigData.initDelegate(this.initBuffConfig)),
			new ConfigData.InitInfo("cannon_config_bin", new ConfigData.initDelegate(this.InitCannonConfig)),
			new ConfigData.InitInfo("scene_config_bin", new ConfigData.initDelegate(this.initSceneConfig)),
			new ConfigData.InitInfo("StoreConfig_bin", new ConfigData.initDelegate(this.initStoreConfig)),
			new ConfigData.InitInfo("drop_config_bin", new ConfigData.initDelegate(this.initDropConfig)),
			new ConfigData.InitInfo("achievement_config_bin", new ConfigData.initDelegate(this.initAchievementConfig)),
            new ConfigData.InitInfo("AccumulateSignInAward_bin", new ConfigData.initDelegate(this.initAccumulateSignInAwardConfig)),
			new ConfigData.InitInfo("data_map_bin", new ConfigData.initDelegate(this.initMapEditorMap)),
			new ConfigData.InitInfo("tank_pao_pos_config_bin", new ConfigData.initDelegate(this.initTankPaoPosConfig)),
			new ConfigData.InitInfo("data_skill_bin", new ConfigData.initDelegate(this.initSkillConfig)),
			new ConfigData.InitInfo("DailySignInAward_bin", new ConfigData.initDelegate(this.initDailySignInAwardConfig)),
			new ConfigData.InitInfo("gm_config_bin", new ConfigData.initDelegate(this.initgmConfig)),
			new ConfigData.InitInfo("SkinConfig_bin", new ConfigData.initDelegate(this.initSkinConfig)),
            new ConfigData.InitInfo("AwardConfig_bin", new ConfigData.initDelegate(this.initAwardConfig)),
            new ConfigData.InitInfo("TechnicalRankConfig_bin", new ConfigData.initDelegate(this.initTechnicalRankConfig)),
            new ConfigData.InitInfo("BoxConfig_bin", new ConfigData.initDelegate(this.initBoxConfig)),
            new ConfigData.InitInfo("auru_config_bin", new ConfigData.initDelegate(this.initAuruConfig)),
            new ConfigData.InitInfo("ItemElementConfig_bin", new ConfigData.initDelegate(this.initItemElementConfig)),
            new ConfigData.InitInfo(ResName.KillShowConfig,initKillShowKonfig),
            new ConfigData.InitInfo(ResName.TankEquipConfig,initTankEquipConfig),
            new ConfigData.InitInfo(ResName.TankEquipAttributeConfig,initTankEquipAttributeConfig),
            new ConfigData.InitInfo(ResName.TankEquipConstConfig,initTankEquipConstConfig),
            new ConfigData.InitInfo(ResName.tankUnlockConfig,initTankUnlockConfig)
            };
        this._initInfos = initInfos;
        return this._initInfos.Length;
    }
    /// <summary>
    /// Parses one table per call: it fetches the asset by name, runs that asset's parser, logs the
    /// parse if it was slow, and advances. It returns false while work remains and true when the
    /// list is exhausted. With the 39 entries here, calls 1 through 39 return false and the 40th
    /// returns true.
    /// </summary>
    public bool initNextJson()
    {
        // When every entry has run, the list is released and completion is reported; _tIdx stays
        // at the end.
        if (this._tIdx >= this._initInfos.Length)
        {
            this._initInfos = null;
            return true;
        }
        // ResManager must already hold this resource, and it must be a TextAsset; both its text
        // and its bytes are taken.
        TextAsset ta = ResManager.instance.getRes(this._initInfos[this._tIdx].resName) as TextAsset;
        string text = ta.text;
        byte[] data = ta.bytes;
        
        // Exposes the current bytes to class members for the length of the parser call only.
        this._curByte = data;
        // Unity's realtimeSinceStartup ignores timeScale, so the difference below measures the
        // parser's wall-clock time.
        float realtimeSinceStartup = Time.realtimeSinceStartup;
        this._initInfos[this._tIdx].func(text, data);
        this._curByte = null;
        // Any parser that takes one second or more is logged with its resource name and duration;
        // for example, 1.3 seconds logs "parse json :<name>, time:1.3".
        if (Time.realtimeSinceStartup - realtimeSinceStartup >= 1f)
        {
            MyLog.LogWarning("parse json :" + this._initInfos[this._tIdx].resName + ", time:" + (Time.realtimeSinceStartup - realtimeSinceStartup));
        }
        // The index advances only after the parser returns; if a parser throws, the exception
        // reaches the caller and the same entry is still next.
        this._tIdx++;
        return false;
    }

    /// <summary>
    /// Hands the raw bytes to ProtoStructArr.initProtoArrFromData. An exception from that call is
    /// logged rather than rethrown, so loading moves on to the next entry.
    /// </summary>
    private void initProtoStruct(string json, byte[] data) {
        Dictionary<uint, ProtoStructArr.PPA[]> protoArr = null;
        try
        {
            ProtoStructArr.initProtoArrFromData(data);
        }
        catch (System.Exception ex)
        {
            MyLog.LogExption(ex);
        }

        if (protoArr != null)
        {
            ProtoStructArr._protoArr = protoArr;
        }
    }

    /// <summary>
    /// Reads the AI table into both an array and an id dictionary. On a repeated id an error is
    /// logged and the first row keeps the key; the array still holds every row.
    /// </summary>
    public void initAiConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(AiConfig[]), new BinaryReader(stream));
        AiConfig[] ary = obj as AiConfig[];
        stream.Close();
        _AiConfig_Arrs = ary;
        _AiConfig_Dics = new Dictionary<int, AiConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_AiConfig_Dics.ContainsKey(ary[i].id))
            {
                MyLog.LogError("AiConfig config same id:" + ary[i].id);
            }
            else
            {
                _AiConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    /// <summary>
    /// Returns null when the id is absent, because TryGetValue leaves the out value at its default.
    /// </summary>
    public AiConfig getAiConfigByidDic(int id)
    {
        AiConfig retObj;
        _AiConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }
    private AiConfig[] _AiConfig_Arrs;
    private Dictionary<int, AiConfig> _AiConfig_Dics;
    /// <summary>
    /// CommonConfig rows are kept only as an array; getCommonConfig treats each row's position as
    /// its id.
    /// </summary>
    public void initCommonConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(CommonConfig[]), new BinaryReader(stream));
        CommonConfig[] ary = obj as CommonConfig[];
        stream.Close();
        _commonConfig = ary;
    }
    
    private CommonConfig[] _commonConfig;
    /// <summary>
    /// Ids are 1-based positions: id 3 returns _commonConfig[2]. An id of 0, a negative id, or an
    /// id above Length logs a warning and returns null. Before the table is loaded it returns null
    /// without logging.
    /// </summary>
    public CommonConfig getCommonConfig(int id)
    {
        if (_commonConfig == null) return null;

        if (id < 1 || id > _commonConfig.Length)
        {
            MyLog.LogWarning("can not find common id:" + id);
            return null;
        }

        return _commonConfig[id - 1];
    }
    /// <summary>
    /// Returns the whole array; when it has not been loaded, an error is logged first and null is
    /// returned.
    /// </summary>
    public CommonConfig[] getAllCommonConfig()
    {
        if (_commonConfig == null)
        {
            Debug.LogError("�Ҳ���commonConfig!");
        }
        return _commonConfig;
    }
    private CannonConfig[] _cannonConfig;
    /// <summary>
    /// Stores the cannon rows as an array only, so lookups scan it.
    /// </summary>
    public void InitCannonConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(CannonConfig[]), new BinaryReader(stream));
        CannonConfig[] ary = obj as CannonConfig[];
        stream.Close();
        _cannonConfig = ary;
    }
    /// <summary>
    /// Linear scan that returns the first row with the given id; a miss logs a warning and returns
    /// null.
    /// </summary>
    public CannonConfig getCannonConfig(int id)
    {
        for(int i=0; i < _cannonConfig.Length; i++)
        {
            if(_cannonConfig[i].id == id)
            {
                return _cannonConfig[i];
            }
        }

        MyLog.LogWarning("can not find cannonconfig id:"+id);
        return null;
    }
    /// <summary>
    /// Returns the live array; if it is unloaded, an error is logged and null is returned.
    /// </summary>
    public CannonConfig[] getAllCannonConfig()
    {
        if (_cannonConfig == null)
        {
            Debug.LogError("�Ҳ���cannonConfig!");
        }
        return _cannonConfig;
    }

    private Dictionary<int, SceneConfig> _sceneConfigDict;
    /// <summary>
    /// The dictionary indexer assigns rather than adds, so a later row with an already-seen id
    /// silently replaces the earlier one.
    /// </summary>
    public void initSceneConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(SceneConfig[]), new BinaryReader(stream));
        SceneConfig[] ary = obj as SceneConfig[];
        stream.Close();

        _sceneConfigDict = new Dictionary<int, SceneConfig>();
        for (var i = 0; i < ary.Length; i++)
        {
            _sceneConfigDict[ary[i].id] = ary[i];
        }
    }

    /// <summary>
    /// Returns null on a miss without logging.
    /// </summary>
    public SceneConfig getSceneConfig(int id)
    {
        SceneConfig retObj;
        _sceneConfigDict.TryGetValue(id, out retObj);
        return retObj;
    }

    private TankConfig[] _tankConfigs;
    private Dictionary<int, TankConfig> _tankConfigDic;
    /// <summary>
    /// As with scenes, the last row wins for each id in the dictionary, while _tankConfigs keeps
    /// every row in file order.
    /// </summary>
    private void initTankConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankConfig[]), new BinaryReader(stream));
        _tankConfigs = obj as TankConfig[];
        _tankConfigDic = new Dictionary<int, TankConfig>();
        for (int i = 0; i < _tankConfigs.Length; i++)
        {
            _tankConfigDic[_tankConfigs[i].id] = _tankConfigs[i];
        }
        stream.Close();
    }
    public TankConfig[] getAllTankConfig()
    {
        return _tankConfigs;
    }

    /// <summary>
    /// Returns null on a miss, after logging a warning with the id.
    /// </summary>
    public TankConfig getTankConfigByID(int id)
    {
        TankConfig config;
        _tankConfigDic.TryGetValue(id, out config);
        if (config == null)
        {
            MyLog.LogWarning("can not find tank config id:"+id);
        }
        return config;
    }
    private TankUnlockConfig[] _TankUnlockConfig_Arrs;
    private Dictionary<int, TankUnlockConfig> _TankUnlockConfig_Dics;
    /// <summary>
    /// Keyed by tankTreeId rather than id. A repeated tankTreeId is skipped without any log, so the
    /// first row keeps the key.
    /// </summary>
    public void initTankUnlockConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankUnlockConfig[]), new BinaryReader(stream));
        TankUnlockConfig[] ary = obj as TankUnlockConfig[];
        stream.Close();
        _TankUnlockConfig_Arrs = ary;
        _TankUnlockConfig_Dics = new Dictionary<int, TankUnlockConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_TankUnlockConfig_Dics.ContainsKey(ary[i].tankTreeId))
            {
                continue;
            }
            else
            {
                _TankUnlockConfig_Dics.Add(ary[i].tankTreeId, ary[i]);
            }
        }
    }
    /// <summary>
    /// Returns null when no row has that tankTreeId.
    /// </summary>
    public TankUnlockConfig getTankUnlockConfigBytankTreeId(int tankTreeId)
    {
        if (_TankUnlockConfig_Dics.ContainsKey(tankTreeId))
        {
            return _TankUnlockConfig_Dics[tankTreeId];
        }
        return null;
    }
    public TankUnlockConfig[] getAllTankUnlockConfigs()
    {
        return _TankUnlockConfig_Arrs;
    }
    /// <summary>
    /// Builds a new list from the array rather than from the dictionary, so a repeated tankTreeId
    /// appears once per row, in file order.
    /// </summary>
    public List<int> getAllTankUnlockIds()
    {
        List<int> unlockIds = new List<int>();
        for (int i = 0; i < _TankUnlockConfig_Arrs.Length; i++)
        {
            unlockIds.Add(_TankUnlockConfig_Arrs[i].tankTreeId);
        }
        return unlockIds;
    }
    private ConstantConfig _constant;
    /// <summary>
    /// Only the first row of the table is kept and any further rows are ignored; an empty table
    /// throws when index 0 is read.
    /// </summary>
    private void initConstantConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(ConstantConfig[]), new BinaryReader(stream));

        ConstantConfig[] ary = obj as ConstantConfig[];
        stream.Close();

        _constant = ary[0];
    }
    public ConstantConfig getConstant()
    {
        return _constant;
    }

    /// <summary>
    /// Guide rows kept as a plain array; lookups scan it by id or by startDungeon.
    /// </summary>
    GuidConfig[] _guids;
    void initGuiConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(GuidConfig[]), new BinaryReader(stream));
        _guids = obj as GuidConfig[];
        stream.Close();
    }
    public GuidConfig[] getGuids()
    {
        return _guids;
    }
    /// <summary>
    /// Returns the first row whose id matches; a miss logs a warning and returns null.
    /// </summary>
    public GuidConfig getGuidConfig(int id)
    {
        for (int i = 0; i < _guids.Length; i++)
        {
            if (_guids[i].id == id) return _guids[i];
        }

        MyLog.LogWarning("can not find guid config id:" + id);
        return null;
    }
    /// <summary>
    /// An id of 0 returns null immediately, with no search and no warning. Otherwise it returns the
    /// first row whose startDungeon equals id, and a miss logs a warning.
    /// </summary>
    public GuidConfig getGuidConfigByDungeonId(int id)
    {
        if (id == 0) return null;

        for (int i = 0; i < _guids.Length; i++)
        {
            if (_guids[i].startDungeon == id) return _guids[i];
        }
        MyLog.LogWarning("can not find guid config startDungeon:" + id);
        return null;
    }

    GuidStepConfig[] _guidStep;
    void initGuidStep(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(GuidStepConfig[]), new BinaryReader(stream));
        _guidStep = obj as GuidStepConfig[];
        stream.Close();
    }
    /// <summary>
    /// A step is identified by the pair gid and idx. The first row matching both is returned; a
    /// miss returns null without logging.
    /// </summary>
    public GuidStepConfig getGuidStep(int gid, int idx)
    {
        for (int i = 0; i < _guidStep.Length; i++)
        {
            if (_guidStep[i].gid == gid && _guidStep[i].idx == idx)
            {
                return _guidStep[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Collects every step with this gid in table order; when none match, it returns an empty array
    /// rather than null.
    /// </summary>
    public GuidStepConfig[] getGuidStepById(int gid)
    {
        List<GuidStepConfig> stepLst = new List<GuidStepConfig>();
        for (int i = 0; i < _guidStep.Length; i++)
        {
            if (_guidStep[i].gid == gid)
            {
                stepLst.Add(_guidStep[i]);
            }
        }
        return stepLst.ToArray();
    }

    /// <summary>
    /// Builds the string only, without consulting any table: roleId "12" gives "FACE12".
    /// </summary>
    public string getSkinName(string roleId)
    {
        string skinName = "FACE" + roleId;
        return skinName;
    }

    /// <summary>
    /// Consults no table: every call logs a warning naming the type and returns string.Empty.
    /// </summary>
    public string getDescTemplateByType(int type)
    {
        MyLog.LogWarning("Can't find DescTemplate!!!Type == " + type);
        return string.Empty;
    }

    TipsDescConfig[] _languageTips;
    /// <summary>
    /// Tip rows are stored in id order, since getLanguageTip reads a tip by position.
    /// </summary>
    void initLanguageTipConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TipsDescConfig[]), new BinaryReader(stream));
        _languageTips = obj as TipsDescConfig[];
        stream.Close();
    }
    /**
     * @brief languageType，0：cn 1：en
     */
    public string getLanguageTip(int idx, int languageType = 0)
    {
        // idx 1 reads _languageTips[0]; 0, negatives and values above Length leave desc null. EN
        // selects descEn, while CN and any other value fall through to descCn. A missing row or a
        // null or empty text gives string.Empty, so callers never receive null.
        string str = null;
        TipsDescConfig desc = null;
        if (_languageTips.Length > 0 && idx > 0 && idx <= _languageTips.Length)
        {
            desc = _languageTips[idx - 1];  //id从1开始
        }
        if (desc != null)
        {
            switch (languageType)
            {
                case (int)GameDefines.Language.EN:
                    str = desc.descEn;
                    break;
                case (int)GameDefines.Language.CN:
                default:
                    str = desc.descCn;
                    break;
            }
        }
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }
        return str;
    }
    /// <summary>
    /// Runs the same lookup in the language currently held by MainUI.LanguageType.
    /// </summary>
    public string getLanguageTipSim(int idx)
    {
        return getLanguageTip(idx, MainUI.LanguageType);
    }

    /// <summary>
    /// Position of the next message that getSpeakConfigByRandom will hand out from
    /// _showSpeakConfig.
    /// </summary>
    private int _sysIdx;
    private SpeakConfig[] _speakConfig;
    private List<SpeakConfig> _showSpeakConfig;
    /// <summary>
    /// Keeps the full table and also a filtered list of the rows whose channel is 0; only the
    /// filtered list is served.
    /// </summary>
    void initSysSpeakConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(SpeakConfig[]), new BinaryReader(stream));
        _speakConfig = obj as SpeakConfig[];
        stream.Close();
        _showSpeakConfig = new List<SpeakConfig>();
        for (int i = 0; i < _speakConfig.Length; i++)
        {
            if (_speakConfig[i].channel == 0)
                _showSpeakConfig.Add(_speakConfig[i]);
        }
    }
    /// <summary>
    /// Hands out the channel 0 messages in table order and wraps around. With three entries,
    /// successive calls return positions 0, 1, 2, 0. The index is reset before use once it reaches
    /// Count, and an empty list returns null.
    /// </summary>
    public SpeakConfig getSpeakConfigByRandom()
    {
        if (_sysIdx >= _showSpeakConfig.Count) _sysIdx = 0;

        if (_showSpeakConfig.Count > 0)
            return _showSpeakConfig[_sysIdx++];

        return null;
    }

    //---------------------------------------------------------
    //玩家角色
    private RoleConfig[] _role;
    /// <summary>
    /// Role rows kept as an array; getRole scans it by id.
    /// </summary>
    void initRole(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(RoleConfig[]), new BinaryReader(stream));
        _role = obj as RoleConfig[];
        stream.Close();
    }
    /// <summary>
    /// Returns the first role with a matching id, or null without logging.
    /// </summary>
    public RoleConfig getRole(int id)
    {
        for (int i = 0; i < _role.Length; i++)
        {
            RoleConfig roleCfg = _role[i];
            if (roleCfg.id == id) return roleCfg;
        }
        return null;
    }
    /// <summary>
    /// Returns a fresh array, so callers can reorder or replace entries without touching _role; the
    /// RoleConfig objects themselves are shared.
    /// </summary>
    public RoleConfig[] getAllRoleConfig() {
        List<RoleConfig> roleLst = new List<RoleConfig>();
        for (int i = 0; i < _role.Length; i++)
        {
            roleLst.Add(_role[i]);
        }
        return roleLst.ToArray();
    }

    //---------------------------------------------------------
    CubeConfig[] _warfareDropConfigs;
    /// <summary>
    /// Parses the CubeConfig table and stores it under the warfare drop field.
    /// </summary>
    void initWarfareDropConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(CubeConfig[]), new BinaryReader(stream));
        _warfareDropConfigs = obj as CubeConfig[];
        stream.Close();
    }

    /// <summary>
    /// Returns the first CubeConfig row whose id matches; a miss logs a warning and returns null.
    /// </summary>
    public CubeConfig getWarfareDropConfig(int id)
    {
        for (int i = 0; i < _warfareDropConfigs.Length; i++)
        {
            if (_warfareDropConfigs[i].id == id)
            {
                return _warfareDropConfigs[i];
            }
        }
        MyLog.LogWarning("can not find warfareDropConfigs id: " + id);
        return null;
    }


    //----------------------------------------------------------------
    DeathEffectConfig[] _deathEffectConfigs;
    void initDeathEffectConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(DeathEffectConfig[]), new BinaryReader(stream));
        _deathEffectConfigs = obj as DeathEffectConfig[];
        stream.Close();
    }
    /// <summary>
    /// Linear search by id that returns null on a miss without logging.
    /// </summary>
    public DeathEffectConfig getDeathEffectConfig(int id)
    {
        for (int i = 0; i < _deathEffectConfigs.Length; i++)
        {
            if (_deathEffectConfigs[i].id == id)
            {
                return _deathEffectConfigs[i];
            }
        }
        return null;
    }

    private PropertyGrowConfig[] _propertyGrowArr;
    void initPropertyGrowConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(PropertyGrowConfig[]), new BinaryReader(stream));
        _propertyGrowArr = obj as PropertyGrowConfig[];
        stream.Close();
    }

    /// <summary>
    /// Returns the first row whose id matches, or null.
    /// </summary>
    public PropertyGrowConfig getPropertyGrowByID(int id)
    {
        for (int i = 0; i < _propertyGrowArr.Length; i++)
        {
            if (_propertyGrowArr[i].id == id)
            {
                return _propertyGrowArr[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Matches on type and lv together and returns the first hit; a miss logs both values, for
    /// example "type:2 lv:5".
    /// </summary>
    public PropertyGrowConfig getPropertyGrowByTypeAndLv(int type, int lv)
    {
        for (int i = 0; i < _propertyGrowArr.Length; i++)
        {
            if (_propertyGrowArr[i].type == type && _propertyGrowArr[i].lv == lv)
            {
                return _propertyGrowArr[i];
            }
        }
        MyLog.LogWarning("can not find property grow type:" + type + " lv:" + lv);
        return null;
    }

    private PropertyGrowSelectConfig[] _PropertyGrowSelectConfig_Arrs;
    private Dictionary<int, PropertyGrowSelectConfig> _PropertyGrowSelectConfig_Dics;
    /// <summary>
    /// Array plus id dictionary; a duplicate id logs an error and the first row keeps the key.
    /// </summary>
    private void initPropertyGrowSelectConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(PropertyGrowSelectConfig[]), new BinaryReader(stream));
        PropertyGrowSelectConfig[] ary = obj as PropertyGrowSelectConfig[];
        stream.Close();
        _PropertyGrowSelectConfig_Arrs = ary;
        _PropertyGrowSelectConfig_Dics = new Dictionary<int, PropertyGrowSelectConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_PropertyGrowSelectConfig_Dics.ContainsKey(ary[i].id))
            {
                Debug.LogError("PropertyGrowSelectConfig config same id:" + ary[i].id);

            }
            else
            {
                _PropertyGrowSelectConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    public PropertyGrowSelectConfig[] getAllPropertyGrowSelectConfig()
    {
        return _PropertyGrowSelectConfig_Arrs;
    }
    /// <summary>
    /// Returns null on a miss, through TryGetValue's default.
    /// </summary>
    public PropertyGrowSelectConfig getPropertyGrowSelectConfigByidDic(int id)
    {
        PropertyGrowSelectConfig retObj;
        _PropertyGrowSelectConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }

    /// <summary>
    /// Returns parm1 minus parm2, which is negative, zero or positive as parm1 is below, equal to
    /// or above parm2 — the form a Comparison&lt;int&gt; needs for ascending order.
    /// </summary>
    private int comparisonFun(int parm1,int parm2) {
        return parm1 - parm2;
    }

    //----------------------------------------------------------------
    MilitaryRankConfig[] _militaryRnakConfigs;
    /// <summary>
    /// Rank rows kept in table order, which getMilitaryRankConfigByScore relies on.
    /// </summary>
    void initMilitaryRankConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(MilitaryRankConfig[]), new BinaryReader(stream));
        _militaryRnakConfigs = obj as MilitaryRankConfig[];
        stream.Close();
    }

    public MilitaryRankConfig[] getAllMilitaryRankConfig()
    {
        return _militaryRnakConfigs;
    }

    /// <summary>
    /// Returns the first rank with a matching id, or null.
    /// </summary>
    public MilitaryRankConfig getMilitaryRankConfigById(int id)
    {
        for (int i = 0; i < _militaryRnakConfigs.Length ; i++)
        {
            if (_militaryRnakConfigs[i].id == id) return _militaryRnakConfigs[i];
        }
        return null;
    }

    /// <summary>
    /// Returns the first rank whose maxPoints is at least score, so rows must be in ascending
    /// maxPoints order. With maxPoints of 100 and 300, a score of 150 gives the second row, and any
    /// score above every maxPoints gives the last row. An empty table throws on the fallback.
    /// </summary>
    public MilitaryRankConfig getMilitaryRankConfigByScore(int score)
    {
        for (int i = 0; i < _militaryRnakConfigs.Length; i++)
        {
            if (_militaryRnakConfigs[i].maxPoints >= score)
            {
                return _militaryRnakConfigs[i];
            }
        }
        return _militaryRnakConfigs[_militaryRnakConfigs.Length - 1];
    }

    /// <summary>
    /// Returns the number of rank rows, or 0 before the table is loaded.
    /// </summary>
    public int getMilitaryRankConfig()
    {
        if (_militaryRnakConfigs == null)
        {
            return 0;
        }
        return _militaryRnakConfigs.Length;
    }

    //----------------------------------------------------------------
    WarfareLvUpConfig[] _warfareLvUpConfigs;
    /// <summary>
    /// Equals the row count, which is also the highest level getWarfareLvUp accepts.
    /// </summary>
    public int warfareLvUpMaxLv;
    void initWarfareLvUpConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(WarfareLvUpConfig[]), new BinaryReader(stream));
        _warfareLvUpConfigs = obj as WarfareLvUpConfig[];
        stream.Close();
        warfareLvUpMaxLv = _warfareLvUpConfigs.Length;
    }

    /// <summary>
    /// Levels are 1-based positions: lv 1 returns row 0 and lv equal to warfareLvUpMaxLv returns
    /// the last row. Any lv outside 1 to warfareLvUpMaxLv throws IndexOutOfRangeException.
    /// </summary>
    public WarfareLvUpConfig getWarfareLvUp(int lv)
    {
        return _warfareLvUpConfigs[lv - 1];
    }

    public WarfareLvUpConfig[] getAllWarfareLvUp()
    {
        return _warfareLvUpConfigs;
    }

    //----------------------------------------------------------------
    BuffConfig[] _buffConfigs;
    void initBuffConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(BuffConfig[]), new BinaryReader(stream));
        _buffConfigs = obj as BuffConfig[];
        stream.Close();
    }
    /// <summary>
    /// Linear search by id; returns null on a miss without logging.
    /// </summary>
    public BuffConfig getBuffConfig(int buffId)
    {
        for (int i = 0; i < _buffConfigs.Length; i++)
        {
            if (_buffConfigs[i].id == buffId)
            {
                return _buffConfigs[i];
            }
        }
        return null;
    }

    //----------------------------------------------------------------
    StoreConfig[] _storeConfigs;
    void initStoreConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(StoreConfig[]), new BinaryReader(stream));
        _storeConfigs = obj as StoreConfig[];
        stream.Close();
    }

    public StoreConfig[] getAllStoreConfigs()
    {
        return _storeConfigs;
    }

    /// <summary>
    /// Returns the first store row with a matching id, or null.
    /// </summary>
    public StoreConfig getStoreConfigById(int id)
    {
        for (int i = 0; i < _storeConfigs.Length; i++)
        {
            if (_storeConfigs[i].id == id)
            {
                return _storeConfigs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Looks only at the first reward entry of each row: its first element must equal 2 and its
    /// second must equal id. The first matching row is returned, otherwise null.
    /// </summary>
    public StoreConfig getStoreConfigByTailId(int id)
    {
        for (int i = 0; i < _storeConfigs.Length; i ++ )
        {
            if (_storeConfigs[i].reward[0][0] == 2 && _storeConfigs[i].reward[0][1] == id)
                return _storeConfigs[i];
        }
        return null;
    }

    private DropConfig[] _DropConfig_Arrs;
    private Dictionary<int, DropConfig> _DropConfig_Dics;
    /// <summary>
    /// Array plus id dictionary; a duplicate id logs an error and is left out of the dictionary, so
    /// the first row keeps the key.
    /// </summary>
    public void initDropConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(DropConfig[]), new BinaryReader(stream));
        DropConfig[] ary = obj as DropConfig[];
        stream.Close();
        _DropConfig_Arrs = ary;
        _DropConfig_Dics = new Dictionary<int, DropConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_DropConfig_Dics.ContainsKey(ary[i].id))
            {
                Debug.LogError("DropConfig config same id:" + ary[i].id);

            }
            else
            {
                _DropConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }

    /// <summary>
    /// Unlike most dictionary lookups in this class, a miss here logs a warning before returning
    /// null.
    /// </summary>
    public DropConfig getDropConfigByidDic(int id)
    {
        DropConfig retObj;
        if (_DropConfig_Dics.TryGetValue(id, out retObj)) return retObj;
        MyLog.LogWarning("con not find drop config id:" + id);
        return null;
    }

    //----------------------------------------------------------------
    private AchievementConfig[] _AchievementConfig_Arrs;
    /// <summary>
    /// Achievement rows kept as an array; both lookups scan it.
    /// </summary>
    public void initAchievementConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(AchievementConfig[]), new BinaryReader(stream));
        AchievementConfig[] ary = obj as AchievementConfig[];
        stream.Close();
        _AchievementConfig_Arrs = ary;
    }
    public AchievementConfig getAchievementConfigByid(int id)
    {
        for (int i = 0; i < _AchievementConfig_Arrs.Length; i++)
        {
            if (_AchievementConfig_Arrs[i].id == id)
            {
                return _AchievementConfig_Arrs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns each distinct unlockAmount once, in order of first appearance: amounts 5, 10, 5, 20
    /// give [5, 10, 20]. Because List.Contains scans the list, the work grows with the square of
    /// the row count.
    /// </summary>
    public List<int> getAchievementConfigUnLockAmount()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < _AchievementConfig_Arrs.Length; i++)
        {
            if (!list.Contains(_AchievementConfig_Arrs[i].unlockAmount))
            {
                list.Add(_AchievementConfig_Arrs[i].unlockAmount);
            }
        }
        return list;
    }

    private AccumulateSignInAwardConfig[] _AccumulateSignInAwardConfig_Arrs;
    /// <summary>
    /// 累计签到
    /// </summary>
    public void initAccumulateSignInAwardConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(AccumulateSignInAwardConfig[]), new BinaryReader(stream));
        AccumulateSignInAwardConfig[] ary = obj as AccumulateSignInAwardConfig[];
        stream.Close();
        _AccumulateSignInAwardConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first row with a matching id, or null.
    /// </summary>
    public AccumulateSignInAwardConfig getAccumulateSignInAwardConfigByid(int id)
    {
        for (int i = 0; i < _AccumulateSignInAwardConfig_Arrs.Length; i++)
        {
            if (_AccumulateSignInAwardConfig_Arrs[i].id == id)
            {
                return _AccumulateSignInAwardConfig_Arrs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the number of rows, or 0 before the table is loaded.
    /// </summary>
    public int getAccumulateSignInAwardConfigCount()
    {
        if (_AccumulateSignInAwardConfig_Arrs == null)
        {
            return 0;
        }
        return _AccumulateSignInAwardConfig_Arrs.Length;
    }

    private DailySignInAwardConfig[] _DailySignInAwardConfig_Arrs;
    /// <summary>
    /// 每日签到
    /// </summary>
    public void initDailySignInAwardConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(DailySignInAwardConfig[]), new BinaryReader(stream));
        DailySignInAwardConfig[] ary = obj as DailySignInAwardConfig[];
        stream.Close();
        _DailySignInAwardConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first daily row with a matching id, or null.
    /// </summary>
    public DailySignInAwardConfig getDailySignInAwardConfigByid(int id)
    {
        for (int i = 0; i < _DailySignInAwardConfig_Arrs.Length; i++)
        {
            if (_DailySignInAwardConfig_Arrs[i].id == id)
            {
                return _DailySignInAwardConfig_Arrs[i];
            }
        }
        return null;
    }

    private MapEditorMapConfig[] _mapeditorconfigs;
    /// <summary>
    /// Map rows kept as an array; the lookup below matches on mapID.
    /// </summary>
    void initMapEditorMap(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(MapEditorMapConfig[]), new BinaryReader(stream));
        MapEditorMapConfig[] ary = obj as MapEditorMapConfig[];
        stream.Close();
        _mapeditorconfigs = ary;
    }

    /// <summary>
    /// Compares the mapID field rather than an id; a miss logs a warning and returns null.
    /// </summary>
    public MapEditorMapConfig getMapEditorMapByID(int mid)
    {
        for (int i = 0; i < _mapeditorconfigs.Length; i++)
        {
            if (_mapeditorconfigs[i].mapID == mid) return _mapeditorconfigs[i];
        }
        MyLog.LogWarning("can not find MapEditorMapConfig " + mid);
        return null;
    }


    /////////////////////////////坦克炮台位置
    private TankskinPosConfig[] _tankPaoPosArr;
    /// <summary>
    /// Turret position rows keyed by a pair of fields, so they are kept as an array and scanned.
    /// </summary>
    void initTankPaoPosConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankskinPosConfig[]), new BinaryReader(stream));
        TankskinPosConfig[] ary = obj as TankskinPosConfig[];
        stream.Close();
        _tankPaoPosArr = ary;
    }
    /// <summary>
    /// Matches on bindid and skinid together and returns the first match, or null without logging.
    /// </summary>
    public TankskinPosConfig getTankPaoPos(int bind, int skin)
    {
        for (int i = 0; i < _tankPaoPosArr.Length; i++)
        {
            if (_tankPaoPosArr[i].bindid == bind && _tankPaoPosArr[i].skinid == skin)
                return _tankPaoPosArr[i];
        }
        return null;
    }

    private SkillConfig[] _SkillConfig_Arrs;
    private Dictionary<int, SkillConfig> _SkillConfig_Dics;
    /// <summary>
    /// Array plus id dictionary; a duplicate id logs an error and the first row keeps the key.
    /// </summary>
    public void initSkillConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(SkillConfig[]), new BinaryReader(stream));
        SkillConfig[] ary = obj as SkillConfig[];
        stream.Close();
        _SkillConfig_Arrs = ary;
        _SkillConfig_Dics = new Dictionary<int, SkillConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_SkillConfig_Dics.ContainsKey(ary[i].id))
            {
                Debug.LogError("SkillConfig config same id:" + ary[i].id);

            }
            else
            {
                _SkillConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    /// <summary>
    /// Returns null on a miss without logging.
    /// </summary>
    public SkillConfig getSkillConfigByidDic(int id)
    {
        SkillConfig retObj;
        _SkillConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }

    //------------------------------gm配置
    private gmConfig[] _gmConfig_Arrs;
    /// <summary>
    /// GM rows kept flat; getAllGmConfig groups them on demand.
    /// </summary>
    public void initgmConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(gmConfig[]), new BinaryReader(stream));
        gmConfig[] ary = obj as gmConfig[];
        stream.Close();
        _gmConfig_Arrs = ary;
    }
    /// <summary>
    /// Builds a new dictionary on every call, grouping rows by gmTYpe; each list keeps table order.
    /// For example, rows of type 1, 2, 1 give {1: [row0, row2], 2: [row1]}.
    /// </summary>
    public Dictionary<int, List<gmConfig>> getAllGmConfig()
    {
        Dictionary<int, List<gmConfig>> gmLis = new Dictionary<int, List<gmConfig>>();
        for (int i = 0; i < _gmConfig_Arrs.Length; i++)
        {
            if (!gmLis.ContainsKey(_gmConfig_Arrs[i].gmTYpe))
            {
                gmLis[_gmConfig_Arrs[i].gmTYpe] = new List<gmConfig>();
            }
            gmLis[_gmConfig_Arrs[i].gmTYpe].Add(_gmConfig_Arrs[i]);
        }
        return gmLis;
    }

    //皮肤配置
    private SkinConfig[] _SkinConfig_Arrs;
    /// <summary>
    /// Holds one dictionary per skin type, indexed by the type value, so types must lie between 0
    /// and 9. A slot stays null until a row of that type is read.
    /// </summary>
    private Dictionary<int, SkinConfig>[] _SkinConfigArr = new Dictionary<int, SkinConfig>[10];
    /// <summary>
    /// Builds the per-type dictionaries in one pass. Within a type, the first row for an id wins
    /// and later rows are skipped without a log; the same id may appear under different types. The
    /// flat array keeps every row.
    /// </summary>
    public void initSkinConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(SkinConfig[]), new BinaryReader(stream));
        SkinConfig[] ary = obj as SkinConfig[];
        for (int i = 0; i < ary.Length; i++)
        {
            int type = ary[i].type;
            int id = ary[i].id;

            if (_SkinConfigArr[type] == null)
            {
                _SkinConfigArr[type] = new Dictionary<int, SkinConfig>() { { id, ary[i] } };
            }
            else
            {
                if (!_SkinConfigArr[type].ContainsKey(id))
                {
                    _SkinConfigArr[type].Add(id, ary[i]);
                }
            }
        }

        stream.Close();
        _SkinConfig_Arrs = ary;
    }
    /// <summary>
    /// Scans the flat array, so an id shared by several types returns whichever comes first in the
    /// table, whatever its type.
    /// </summary>
    public SkinConfig getSkinConfigByid(int id)
    {
        for (int i = 0; i < _SkinConfig_Arrs.Length; i++)
        {
            if (_SkinConfig_Arrs[i].id == id)
            {
                return _SkinConfig_Arrs[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Matches the tankId field rather than id and returns that row's iconName; a miss logs an
    /// error and returns null.
    /// </summary>
    public string getSkinIconNameByTankSkinId(int tankSkinId)
    {
        for (int i = 0; i < _SkinConfig_Arrs.Length; i++)
        {
            if (_SkinConfig_Arrs[i].tankId == tankSkinId)
            {
                return _SkinConfig_Arrs[i].iconName;
            }
        }
        Debug.LogError("can not find skinconfig�� id:" + tankSkinId);
        return null;
    }
    /// <summary>
    /// Returns a new list of all rows of the given type in table order; the list is empty when none
    /// match.
    /// </summary>
    public List<SkinConfig> getSkinConfigSByType(int type)
    {
        List<SkinConfig> skinList = new List<SkinConfig>();

        for (int i = 0; i < _SkinConfig_Arrs.Length; i++)
        {
            if (_SkinConfig_Arrs[i].type == type)
            {
                skinList.Add(_SkinConfig_Arrs[i]);
            }
        }
        return skinList;
    }
    /// <summary>
    /// Looks only in the TankBody slot; returns null when that slot has no rows or the id is
    /// absent.
    /// </summary>
    public SkinConfig getCheshenSkinConfigById(int id)
    {
        Dictionary<int, SkinConfig> dicConfig = _SkinConfigArr[(int)SkinTypeConfig.TankBody];
        if (dicConfig != null)
        {
            SkinConfig skinConfig;
            dicConfig.TryGetValue(id, out skinConfig);
            return skinConfig;
        }
        return null;
    }
    /// <summary>
    /// Looks only in the Tail slot, with the same null results as the TankBody lookup.
    /// </summary>
    public SkinConfig getTailSkinConfigById(int id)
    {
        Dictionary<int, SkinConfig> dicConfig = _SkinConfigArr[(int)SkinTypeConfig.Tail];
        if (dicConfig != null)
        {
            SkinConfig skinConfig;
            dicConfig.TryGetValue(id, out skinConfig);
            return skinConfig;
        }
        return null;
    }
    //----------------------------------------------------------------
    private AwardConfig[] _AwardConfig_Arrs;
    /// <summary>
    /// Award rows kept as an array; the lookup scans it by id.
    /// </summary>
    public void initAwardConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(AwardConfig[]), new BinaryReader(stream));
        AwardConfig[] ary = obj as AwardConfig[];
        stream.Close();
        _AwardConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first award with a matching id, or null.
    /// </summary>
    public AwardConfig getAwardConfigByid(int id)
    {
        for (int i = 0; i < _AwardConfig_Arrs.Length; i++)
        {
            if (_AwardConfig_Arrs[i].id == id)
            {
                return _AwardConfig_Arrs[i];
            }
        }
        return null;
    }

    private TechnicalRankConfig[] _TechnicalRankConfig_Arrs;
    /// <summary>
    /// Technical rank rows kept in table order, which the star lookup relies on.
    /// </summary>
    public void initTechnicalRankConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TechnicalRankConfig[]), new BinaryReader(stream));
        TechnicalRankConfig[] ary = obj as TechnicalRankConfig[];
        stream.Close();
        _TechnicalRankConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first rank with a matching id, or null.
    /// </summary>
    public TechnicalRankConfig getTechnicalRankConfigByid(int id)
    {
        for (int i = 0; i < _TechnicalRankConfig_Arrs.Length; i++)
        {
            if (_TechnicalRankConfig_Arrs[i].id == id)
            {
                return _TechnicalRankConfig_Arrs[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the last row whose star does not exceed the given star, assuming rows are in
    /// ascending star order. With stars 0, 3, 6: star 4 stops at index 2 and returns index 1, star
    /// 10 finds no higher row and returns the last, and if the first row's star already exceeds the
    /// given star, row 0 is returned.
    /// </summary>
    public TechnicalRankConfig getTechnicalRankConfigByStar(int star)
    {
        for (int i = 0; i < _TechnicalRankConfig_Arrs.Length; i++)
        {
            if (_TechnicalRankConfig_Arrs[i].star > star)
            {
                if (i - 1 >= 0)
                    return _TechnicalRankConfig_Arrs[i - 1];
                else
                    return _TechnicalRankConfig_Arrs[0];
            }
                
        }
        return _TechnicalRankConfig_Arrs[_TechnicalRankConfig_Arrs.Length - 1];
    }
    ItemElementConfig[] _ItemElementConfig_Arrs;
    public void initItemElementConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(ItemElementConfig[]), new BinaryReader(stream));
        ItemElementConfig[] ary = obj as ItemElementConfig[];
        stream.Close();
        _ItemElementConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first item element with a matching id, or null.
    /// </summary>
    public ItemElementConfig getItemElementConfigByid(int id)
    {
        for (int i = 0; i < _ItemElementConfig_Arrs.Length; i++)
        {
            if (_ItemElementConfig_Arrs[i].id == id)
            {
                return _ItemElementConfig_Arrs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Exposes the stored array itself, not a copy.
    /// </summary>
    public ItemElementConfig[] ItemElementConfigs { get { return _ItemElementConfig_Arrs; } }
    //------------------------------------------------击杀提示语配置
    KillShowWordConfig[] _killShowConfig_Arrs;
    /// <summary>
    /// Kill-message rows kept as an array; the lookup scans it by id.
    /// </summary>
    public void initKillShowKonfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(KillShowWordConfig[]), new BinaryReader(stream));
        KillShowWordConfig[] ary = obj as KillShowWordConfig[];
        stream.Close();
        _killShowConfig_Arrs = ary;
    }
    /// <summary>
    /// A miss logs an error rather than a warning, then returns null.
    /// </summary>
    public KillShowWordConfig getKillShowConfigById(int id)
    {
        for (int i = 0; i < _killShowConfig_Arrs.Length; i++)
        {
            if (_killShowConfig_Arrs[i].id == id)
            {
                return _killShowConfig_Arrs[i];
            }
        }
        MyLog.LogError(string.Format("找不到该KillshowConfig(id = {0})", id));
        return null;
    }

    BoxConfig[] _BoxConfig_Arrs;
    /// <summary>
    /// Returns the stored box array itself.
    /// </summary>
    public BoxConfig[] getBoxs { get { return _BoxConfig_Arrs; } }
    public void initBoxConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(BoxConfig[]), new BinaryReader(stream));
        BoxConfig[] ary = obj as BoxConfig[];
        stream.Close();
        _BoxConfig_Arrs = ary;
    }
    /// <summary>
    /// Returns the first box with a matching id, or null.
    /// </summary>
    public BoxConfig getBoxConfigByid(int id)
    {
        for (int i = 0; i < _BoxConfig_Arrs.Length; i++)
        {
            if (_BoxConfig_Arrs[i].id == id)
            {
                return _BoxConfig_Arrs[i];
            }
        }
        return null;
    }

    private AuruConfig[] _AuruConfig_Arrs;
    private Dictionary<int, AuruConfig> _AuruConfig_Dics;
    /// <summary>
    /// Array plus id dictionary; a duplicate id logs an error and the first row keeps the key.
    /// </summary>
    public void initAuruConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(AuruConfig[]), new BinaryReader(stream));
        AuruConfig[] ary = obj as AuruConfig[];
        stream.Close();
        _AuruConfig_Arrs = ary;
        _AuruConfig_Dics = new Dictionary<int, AuruConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_AuruConfig_Dics.ContainsKey(ary[i].id))
            {
                Debug.LogError("AuruConfig config same id:" + ary[i].id);

            }
            else
            {
                _AuruConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    /// <summary>
    /// Checks ContainsKey before indexing, so a miss logs a warning and returns null instead of
    /// throwing.
    /// </summary>
    public AuruConfig getAuruConfigByidDic(int id)
    {
        if (_AuruConfig_Dics.ContainsKey(id))
        {
            return _AuruConfig_Dics[id];
        }
        MyLog.LogWarning("can not find auruconfig id:"+id);
        return null;
    }

    ///////////////////////////装备属性
    private TankEquipConfig[] _TankEquipConfig_Arrs;
    private Dictionary<int, TankEquipConfig> _TankEquipConfig_Dics;
    /// <summary>
    /// Indexed by id, with duplicates logged and left out. The array also feeds
    /// initTankEquipConfigLevelDic, which runs later from initTankEquipAttributeConfig.
    /// </summary>
    public void initTankEquipConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankEquipConfig[]), new BinaryReader(stream));
        TankEquipConfig[] ary = obj as TankEquipConfig[];
        stream.Close();
        _TankEquipConfig_Arrs = ary;
        _TankEquipConfig_Dics = new Dictionary<int, TankEquipConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_TankEquipConfig_Dics.ContainsKey(ary[i].id))
            {
                MyLog.LogError("TankEquipConfig config same id:" + ary[i].id);

            }
            else
            {
                _TankEquipConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    /// <summary>
    /// Returns the stored equipment array itself, in table order.
    /// </summary>
    public TankEquipConfig[] getAllTankEquipConfig()
    {
        return _TankEquipConfig_Arrs;
    }

    //////////////////////////////装备常量
    private TankEquipConstConfig[] _TankEquipConstConfig_Arrs;
    private Dictionary<int, TankEquipConstConfig> _TankEquipConstConfig_Dics;
    /// <summary>
    /// Keyed by a composite number that the upgrade cost methods build from level and quality.
    /// </summary>
    public void initTankEquipConstConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankEquipConstConfig[]), new BinaryReader(stream));
        TankEquipConstConfig[] ary = obj as TankEquipConstConfig[];
        stream.Close();
        _TankEquipConstConfig_Arrs = ary;
        _TankEquipConstConfig_Dics = new Dictionary<int, TankEquipConstConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_TankEquipConstConfig_Dics.ContainsKey(ary[i].id))
            {
                MyLog.LogError("TankEquipConstConfig config same id:" + ary[i].id);

            }
            else
            {
                _TankEquipConstConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }
    }
    /// <summary>
    /// Returns null when no cost row has that key.
    /// </summary>
    public TankEquipConstConfig getTankEquipConstConfigByid(int id)
    {
        TankEquipConstConfig retObj;
        _TankEquipConstConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }

    //装备套装
    private Dictionary<int, TankEquipSuitData> _tankEquipSuitDic = new Dictionary<int, TankEquipSuitData>();
    /// <summary>
    /// The suit tables start empty rather than null, so their lookups return null or an empty
    /// collection instead of throwing.
    /// </summary>
    private TankEquipSuitConfig[] _TankEquipSuitConfig_Arrs = new TankEquipSuitConfig[0];
    private Dictionary<int, TankEquipSuitConfig> _TankEquipSuitConfig_Dics = new Dictionary<int, TankEquipSuitConfig>();
    private Dictionary<int, List<TankEquipConfig>> _suitEquipLst = new Dictionary<int, List<TankEquipConfig>>();
    /// <summary>
    /// Returns null when the suit id has no list.
    /// </summary>
    public List<TankEquipConfig> getTankEquipSuitEquipsBySuitId(int suitId)
    {
        List<TankEquipConfig> equipLst;
        _suitEquipLst.TryGetValue(suitId, out equipLst);
        return equipLst;
    }
    public TankEquipSuitConfig getTankEquipSuitConfigByid(int id)
    {
        TankEquipSuitConfig retObj;
        _TankEquipSuitConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }

    /// <summary>
    /// Returns the live dictionary, so changes made by callers change this object's state.
    /// </summary>
    public Dictionary<int, TankEquipSuitData> getAllTankeEquipSuitData()
    {
        return _tankEquipSuitDic;
    }
    public TankEquipConfig getTankEquipConfigByidDic(int id)
    {
        TankEquipConfig retObj;
        _TankEquipConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }
    /// <summary>
    /// 根据装备获取改装需要的经验值
    /// </summary>
    public int getTankEquipUpgradeExp(TankEquipData data, int a = 0)
    {
        // Builds the cost key by appending the quality digits to the level digits: level 12 and
        // quality 3 give "123", parsed to 123 and looked up among the constant rows. Returns -1
        // when the data or its config is null, or when no row has that key.
        if (data == null || data.config == null) return -1;
        string id = data.level.ToString() + data.config.quality;
        int equipId = int.Parse(id);
        TankEquipConstConfig upCost = getTankEquipConstConfigByid(equipId);
        if (upCost == null) return -1;
        return upCost.exp;
    }

    /// <summary>
    /// 根据装备获取改装需要的金币
    /// </summary>
    public int getTankEquipUpgradeCoin(TankEquipData data)
    {
        // Uses the same key scheme as getTankEquipUpgradeExp but returns the coin field.
        if (data == null || data.config == null) return -1;
        // These quality and level pairs return -1 before any lookup: quality 0 at level 13, 1 at
        // 11, 2 at 8 and 3 at 5.
        if ((data.config.quality == 0 && data.level == 13) || (data.config.quality == 1 && data.level == 11) || (data.config.quality == 2 && data.level == 8) || (data.config.quality == 3 && data.level == 5)) return -1;
        string id = data.level.ToString() + data.config.quality;
        int equipId = int.Parse(id);
        TankEquipConstConfig upCost = getTankEquipConstConfigByid(equipId);
        if (upCost == null) return -1;
        return upCost.coin;
    }

    private TankEquipAttributeConfig[] _TankEquipAttributeConfig_Arrs;
    private Dictionary<int, TankEquipAttributeConfig> _TankEquipAttributeConfig_Dics;
    /// <summary>
    /// TankEquipConfig rows grouped by their level field; it is created here and filled by
    /// initTankEquipConfigLevelDic.
    /// </summary>
    private Dictionary<int, List<TankEquipConfig>> _TankEquipConfigLevel_Dics = new Dictionary<int, List<TankEquipConfig>>();

    /// <summary>
    /// Reads _TankEquipConfig_Arrs, so that table must be parsed first. It adds to whatever the
    /// dictionary already holds rather than rebuilding it, and each level's list keeps table order.
    /// </summary>
    private void initTankEquipConfigLevelDic()
    {
        List<TankEquipConfig> equipLst = null;
        for (int i = 0, max = _TankEquipConfig_Arrs.Length; i < max; i++)
        {
            TankEquipConfig config = _TankEquipConfig_Arrs[i];
            int level = config.level;
            if (_TankEquipConfigLevel_Dics.TryGetValue(level, out equipLst))
            {
                equipLst.Add(config);
            }
            else
            {
                _TankEquipConfigLevel_Dics.Add(level, new List<TankEquipConfig> { config });
            }
        }
    }
    /// <summary>
    /// 按等级获取装备配置信息
    /// </summary>
    public List<TankEquipConfig> getTankEquipConfigsByLevel(int level)
    {
        // Returns the stored list, or null when no equipment has that level.
        List<TankEquipConfig> equipLst;
        _TankEquipConfigLevel_Dics.TryGetValue(level, out equipLst);
        return equipLst;
    }

    /// <summary>
    /// After indexing attributes by id (duplicates are logged and the first row kept), it builds
    /// the level index of equipment configs; that step depends on TankEquipConfig, which comes
    /// earlier in the load order.
    /// </summary>
    public void initTankEquipAttributeConfig(string json, byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        object obj = DataUtil.readObjFromType(typeof(TankEquipAttributeConfig[]), new BinaryReader(stream));
        TankEquipAttributeConfig[] ary = obj as TankEquipAttributeConfig[];
        stream.Close();
        _TankEquipAttributeConfig_Arrs = ary;
        _TankEquipAttributeConfig_Dics = new Dictionary<int, TankEquipAttributeConfig>();
        for (int i = 0; i < ary.Length; i++)
        {
            if (_TankEquipAttributeConfig_Dics.ContainsKey(ary[i].id))
            {
                MyLog.LogError("TankEquipAttributeConfig config same id:" + ary[i].id);
            }
            else
            {
                _TankEquipAttributeConfig_Dics.Add(ary[i].id, ary[i]);
            }
        }

        initTankEquipConfigLevelDic();
    }
    /// <summary>
    /// Returns null on a miss, through TryGetValue's default.
    /// </summary>
    public TankEquipAttributeConfig  getTankEquipAttributeConfigByidDic(int id)
    {
        TankEquipAttributeConfig retObj;
        _TankEquipAttributeConfig_Dics.TryGetValue(id, out retObj);
        return retObj;
    }
}
