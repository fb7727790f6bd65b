/*
 * Keeps the player's tank unlock data, rebuilt from the unlock configs whenever message 916
 * arrives, and tracks which unlocked tanks the player has already seen. The constructor registers
 * that network callback and a ui_close listener, so every new instance adds its own registrations.
 * updateDatas fills an array in config order and a dictionary keyed by tankTreeId with the same
 * PlayerTankData objects, marks unlocked entries from the message, and then refreshes the tank
 * UIs. getNewTanks and setAllTankReaded compare unlocked tree ids against a list saved per role id
 * in LocalDataMan.
 */
using System.Collections.Generic;
using AutoProtoClass;

public class PlayerTankDataMan
{
    private PlayerTankData[] _tankDataArr;
    private Dictionary<int, PlayerTankData> _tankDataDic = new Dictionary<int, PlayerTankData>();
    public TankConfig curFreeBattleTank;
    public TankConfig cur5v5BattleTank;

    public int curUnlockId;

    public PlayerTankDataMan()
    {
        NetManager.instance.registProtoCallback(916, updateDatas);
        MvcEventDispatcher.instance.addEventListener("ui_close", TankUnlockUI.checkOpen2);
    }

    private void updateDatas(ProtoDataClass msg)
    {
        TankUnlockConfig[] configs = GameData.itn.cfg.getAllTankUnlockConfigs();
        // The array is sized only once, from the first config list. Later passes index it by the
        // same positions, so the config count must not grow between messages.
        if (_tankDataArr == null)
        {
            _tankDataArr = new PlayerTankData[configs.Length];
        }
        for (int i = 0; i < configs.Length; i++)
        {
            // A tree id that is already known is updated in place, so callers holding that
            // PlayerTankData keep a live object.
            if (!_tankDataDic.ContainsKey(configs[i].tankTreeId))
            {
                PlayerTankData tJ = new PlayerTankData(configs[i]);
                _tankDataDic.Add(configs[i].tankTreeId, tJ);
                _tankDataArr[i] = tJ;
            }
            else
            {
                _tankDataDic[configs[i].tankTreeId].update(configs[i]);
                _tankDataArr[i].update(configs[i]);
            }
        }

        // The message lists only unlocked tanks. Each tank_id must be a tankTreeId from the
        // configs, or the dictionary indexer throws. Flags are only ever set to true here, so
        // tanks missing from the message keep their previous state.
        Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count[] counts = ((Proto_MSG_EQUIP_TANK_UNLOCK_LIST)msg).count;
        for (int i = 0; i < counts.Length; i++)
        {
            _tankDataDic[counts[i].tank_id].isUnlocked = true;
        }

        // The factory UI is refreshed only while an instance of it exists.
        if (TankFactoryUI.instance != null)
        {
            TankFactoryUI.instance.update();
        }

        TankUnlockUI.checkOpen();
    }

    public PlayerTankData getTankDataById(int id)
    {
        PlayerTankData tK;

        // Returns null for an unknown id.
        _tankDataDic.TryGetValue(id, out tK);

        return tK;
    }

    public PlayerTankData[] getAllData()
    {
        // Returns null until the first 916 message arrives; otherwise callers get the internal
        // array itself.
        return _tankDataArr;
    }

    public TankUnlockConfig[] getNewTanks()
    {
        // Reads the player's data through GameData.itn.mp rather than through this instance.
        int roleid = GameData.itn.mp.id;
        LocalDataMan.DataType dataType = LocalDataMan.DataType.TankNewLst;
        int[] readTanks = LocalDataMan.Instance.getPlayerData<int[]>(roleid, dataType);
        PlayerTankData[] playerTanks = GameData.itn.mp.tankData.getAllData();
        List<TankUnlockConfig> newTanks = new List<TankUnlockConfig>();
        for (int i = 0; i < playerTanks.Length; i++)
        {
            PlayerTankData playerTank = playerTanks[i];
            bool isUnlock = playerTank.isUnlocked;
            bool isTeam1 = playerTank.config.tankTreeId == 1;
            // Any unlocked tank except tree 1 counts as a candidate.
            if (isUnlock && !isTeam1)
            {
                newTanks.Add(playerTank.config);
            }
        }
        //所有坦克都还没读取过
        if (readTanks == null)return newTanks.ToArray();

        //遍历已经，删掉已读的坦克
        for (int i = 0; i < readTanks.Length; i++)
        {
            // Each saved id removes at most its first match. For example, unlocked trees 1, 2, 3,
            // 4 with saved list [2] give [3, 4].
            for (int j = 0; j < newTanks.Count; j++)
            {
                if (readTanks[i] == newTanks[j].tankTreeId)
                {
                    newTanks.Remove(newTanks[j]);
                    break;
                }
            }
        }

        return newTanks.ToArray();
    }

    public void setAllTankReaded()
    {
        List<int> datas = new List<int>();
        // Saves every unlocked tree id as read, tree 1 included, so getNewTanks returns nothing
        // until another tank unlocks. It walks _tankDataArr, so it needs a prior 916 message.
        for (int i = 0; i < _tankDataArr.Length; i++)
        {
            if(_tankDataArr[i].isUnlocked)datas.Add(_tankDataArr[i].config.tankTreeId);
        }

        int roleid = GameData.itn.mp.id;

        LocalDataMan.DataType dataType = LocalDataMan.DataType.TankNewLst;

        int[] vals = datas.ToArray();

        LocalDataMan.Instance.setPlayerData(roleid, dataType, vals);
    }
}
