/*
 * Keeps the player's equipment keyed by id, updated by server messages whose callbacks the
 * constructor registers, and stores a per-item new flag locally so it outlives the session.
 * updateEquipList merges a full list, and updateSingleEquipInfo compares one item with a deep copy
 * of its previous state to raise get, upgrade, put-on and take-off events. saveNewFlagData writes
 * _flagDic and broadcasts whether any flag is set. puton, putoff and upgrade only send requests;
 * their results come back through the callbacks.
 */
using System.Collections.Generic;
using AutoProtoClass;

public class TankEquipMan
{
    public Dictionary<int, TankEquipData> _equips = new Dictionary<int, TankEquipData>();

    /// <summary>
    /// Id to new flag; loaded lazily from local storage, or created empty when nothing is stored.
    /// </summary>
    Dictionary<int, bool> _flagDic;

    public TankEquipMan()
    {
        NetManager.instance.registProtoCallback(902, updateEquipList);
        NetManager.instance.registProtoCallback(906, updateSingleEquipInfo);
        NetManager.instance.registProtoCallback(912, logErrorPosId);
        NetManager.instance.registProtoCallback(913, logErrorEquipId);
    }

    public Dictionary<int, TankEquipData> Equips { get { return _equips; } }

    private void updateEquipList(ProtoDataClass msg)
    {
        // With nothing stored locally this counts as a first load, so listed items are recorded as
        // not new instead of flagging everything.
        if (_flagDic == null) _flagDic = getNewFlagDatas();
        bool isInit = false;
        if (_flagDic == null)
        {
            isInit = true;
            _flagDic = new Dictionary<int, bool>();
        }
        var p = msg as Proto_MSG_EQUIP_LIST;

        foreach (var equipData in p.count)
        {
            int equipId = equipData.equip_id;
            // Items already held skip flag handling and are only refreshed.
            if (!_equips.ContainsKey(equipData.equip_id))
            {
                _equips.Add(equipId, new TankEquipData(equipData));
                if (_flagDic.ContainsKey(equipId))
                {
                    _equips[equipId].isNew = _flagDic[equipId];
                }
                else
                {
                    _flagDic.Add(equipId, !isInit);
                    _equips[equipId].isNew = !isInit;
                }
            }

            // For a freshly added item this repeats the constructor's update.
            _equips[equipId].update(equipData);
        }

        saveNewFlagData();
        MvcEventDispatcher.instance.dispatch(new EventBase("tank_equip_all_tank_update_ok"));
    }

    private void updateSingleEquipInfo(ProtoDataClass msg)
    {
        var p = msg as Proto_MSG_EQUIP_EQUIP_INFO;
        // Copied before the update so old and new state can be compared; null when the id was not
        // held.
        var oldData = DataUtil.deepCopy(getEquipById(p.equip_id)) as TankEquipData;

        if (!_equips.ContainsKey(p.equip_id)) _equips.Add(p.equip_id, new TankEquipData());

        _equips[p.equip_id].update(p);
        var curData = _equips[p.equip_id];
        if (!_equips.ContainsKey(curData.id)) _equips.Add(curData.id, curData);

        var _tmp = new TankEquipData[] { oldData, curData };
        // isNew is true only for an id not held before, and the change flags are then all false.
        bool isNew = oldData == null;
        bool hasGet = !isNew && oldData.exp != curData.exp; //获得经验
        bool hasUpgrade = !isNew && oldData.level != curData.level; // 升级
        bool hasChanged = !isNew && oldData.pos != curData.pos; // 换装

        // An item stays flagged new until setEquipReaded clears it.
        curData.isNew = isNew || oldData.isNew;
        if (isNew || (curData.isNew != oldData.isNew))
        {
            if (_flagDic == null) _flagDic = getNewFlagDatas();
            if (_flagDic == null) _flagDic = new Dictionary<int, bool>();
            _flagDic[curData.id] = curData.isNew;
            saveNewFlagData();
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_has_new_equip", true));
        }

        if (hasGet && oldData != null)
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_get_ok", _tmp));

        if (hasUpgrade)
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_upgrade_ok", _tmp));

        // Put-on fires when position goes from 0 to nonzero and take-off when it goes to 0; a move
        // between two nonzero positions fires neither.
        if (hasChanged && oldData.pos == 0)
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_puton_ok", _tmp));

        if (hasChanged && curData.pos == 0)
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_putoff_ok", _tmp));
    }

    private void logErrorPosId(ProtoDataClass msg)
    {

        MyLog.LogError("发送了错误的位置ID");
    }

    private void logErrorEquipId(ProtoDataClass msg)
    {
        MyLog.LogError("发送了错误的装备ID");
    }

    public void puton(TankEquipData data)
    {
        // Put-on sends the slot with the item id; putoff sends the same slot with id 0.
        NetManager.instance.sendProto(905u, new Proto_MSG_EQUIP_DO_EQUIP(data.slotPos, (uint)data.id), true);
    }

    public void putoff(TankEquipData data)
    {
        NetManager.instance.sendProto(905u, new Proto_MSG_EQUIP_DO_EQUIP(data.slotPos, 0), true);
    }

    public void upgrade(TankEquipData data)
    {
        NetManager.instance.sendProto(903u, new Proto_MSG_EQUIP_UPGRADE((uint)data.id), true);
    }

    public TankEquipData getEquipById(int id)
    {
        if (_equips.ContainsKey(id))
            return _equips[id];

        return null;
    }

    /// <summary>
    /// 获取某一面板某一等级的件节装备。面板0表示失装备
    /// </summary>
    public List<TankEquipData> getPanelData(int panel, int level, int part = -1)
    {
        // Panel 0 selects unequipped items; a negative part matches every part.
        var result = new List<TankEquipData>();
        foreach (var equip in _equips)
        {
            if (equip.Value.panel == panel && equip.Value.config.level == level)
            {
                if (part < 0 || equip.Value.config.part == part)
                {
                    result.Add(equip.Value);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 获取某一面板的某一件部装备
    /// </summary>
    /// <param name="slot">物件类型 0:main 1:l1 2:l2 3:l3 4:r1 5:r2 6:r3</param>
    public TankEquipData getEquipBySlot(int panel, int slot)
    {
        // 0 为回收面板 不用特殊显示
        if (panel == 0)
            return null;

        // Returns the first match in dictionary order.
        foreach (var data in _equips)
        {
            if (data.Value.panel == panel && data.Value.config.part == slot)
                return data.Value;
        }

        return null;
    }

    /// <summary>
    /// 获取装备
    /// </summary>
    /// <param name="suitId">套装类型</param>
    /// <param name="part">装备部位</param>
    public TankEquipData getEquipBySuitPart(int suitId, int part)
    {
        foreach (var data in _equips)
        {
            if (data.Value.config.suitPt == suitId && data.Value.config.part == part)
                return data.Value;
        }

        return null;
    }

    /// <summary>
    /// Array element form of one flag, used for local storage.
    /// </summary>
    private struct NewEquipFlag
    {
        public int id;
        public bool isNew;

        public NewEquipFlag(int id, bool isNew)
        {
            this.id = id;
            this.isNew = isNew;
        }
    }

    private Dictionary<int, bool> getNewFlagDatas()
    {
        var result = LocalDataMan.Instance.getPlayerData<NewEquipFlag[]>(GameData.itn.mp.id, LocalDataMan.DataType.EquipNewLst);
        if (result == null) return null;
        var resultDic = new Dictionary<int, bool>(result.Length);
        for (int i = 0; i < result.Length; i++)
        {
            resultDic.Add(result[i].id, result[i].isNew);
        }

        return resultDic;
    }

    private void saveNewFlagData()
    {
        // Flattens the dictionary into an array; requires _flagDic to be loaded.
        var result = new NewEquipFlag[_flagDic.Count];
        var res = 0;
        var isAny = false;
        var dicEn = _flagDic.GetEnumerator();
        while (dicEn.MoveNext())
        {
            var p = dicEn.Current;
            result[res++] = new NewEquipFlag(p.Key, p.Value);
            if (p.Value == true && isAny == false) isAny = true;
        }

        LocalDataMan.Instance.setPlayerData(GameData.itn.mp.id, LocalDataMan.DataType.EquipNewLst, result);
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tanke_equip_has_new_equip", isAny));
    }

    internal void setEquipReaded(TankEquipData data)
    {
        data.isNew = false;
        // Writes to storage only when the flag was true; expects _flagDic to be loaded already.
        if (_flagDic.ContainsKey(data.id) && _flagDic[data.id] == true)
        {
            _flagDic[data.id] = false;
            saveNewFlagData();
        }
    }
}
