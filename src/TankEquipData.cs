/*
 * Holds one tank equipment item's server state (id, level, exp, slot position, new flag) and
 * resolves its config, per-attribute configs and suit data through initConfig. Both server-message
 * constructors and the update overloads copy their fields first and then call initConfig. Derived
 * properties compute slot, panel, upgrade cost and readiness from these fields and the config
 * tables, and the description methods format attribute values scaled by level.
 */
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// 装备定义
/// </summary>
public class TankEquipData
{
    public int id;
    public int level;
    public int exp;
    public int pos;
    public bool isNew;

    public TankEquipConfig config;
    public TankEquipAttributeConfig[] pt;
    public TankEquipSuitData suitData;

    public TankEquipData() { }

    public TankEquipData(Proto_MSG_EQUIP_LIST_count info)
    {
        update(info);
    }

    public TankEquipData(Proto_MSG_EQUIP_EQUIP_INFO data)
    {
        id = data.equip_id;
        pos = data.pos;
        exp = data.exp;
        level = data.lv;
        initConfig();
    }

    /// <summary>
    /// Ready when exp reaches the required amount, coins cover the cost and the cost is not
    /// negative.
    /// </summary>
    public bool canUpgrade { get { return exp >= upgradeExp && GameData.itn.mp.role.coin >= upgradeCoin && upgradeCoin >=0; } }
    public bool isMaxLevel
    {
        get
        {
            // Each quality 0–3 has its own level cap; any other quality never reports max level.
            switch (config.quality)
            {
                case 0:
                    return level == 13;
                case 1:
                    return level == 11;
                case 2:
                    return level == 8;
                case 3:
                    return level == 5;
                default: return false;
            }
        }
    }

    public int slotPos
    {
        get
        {
            // Slot = (config level - 1) * 6 + part; e.g. level 2, part 3 gives 9. It is -1 without
            // config.
            return config == null ? -1 : (config.level - 1) * 6 + config.part;
        }
    }

    public int upgradeCoin
    { get { return GameData.itn.cfg.getTankEquipUpgradeCoin(this); } }
    public int upgradeExp
    { get { return GameData.itn.cfg.getTankEquipUpgradeExp(this, 0); } }

    /// <summary>
    /// 属性表具体数值描述
    /// </summary>
    public string getPtDesc(int idx)
    {
        if (pt == null || config == null)
            return null;

        // Value = scale * attrs[idx][1] * 1.1^(level-1); e.g. scale 1, base 100, level 3 gives
        // 121, formatted into des2 with the attribute name.
        if (idx < pt.Length && pt[idx] != null)
            return string.Format(pt[idx].des2, pt[idx].name, pt[idx].scale * config.attrs[idx][1] * Mathf.Pow(1.1f, level - 1));
        else
            return null;
    }

    public string getSptDesc(int count)
    {
        // Only counts 2, 4 and 6 return suit text; every other count returns null.
        if (count == 1 || count == 3 || count == 5) return null;
        if (suitData == null || suitData.sConfig == null) return null;
        if (count == 2) return suitData.sConfig.des2;
        if (count == 4) return suitData.sConfig.des4;
        if (count == 6) return suitData.sConfig.des6;

        return null;
    }

    public string getptGrowDesc(int idx)
    {
        if (pt == null || config == null)
            return null;

        // The growth value is a tenth of the current value, e.g. 12.1 for 121.
        if (idx < pt.Length && pt[idx] != null)
            return string.Format(pt[idx].upDes, pt[idx].scale * config.attrs[idx][1] * Mathf.Pow(1.1f, level - 1) * 0.1f);
        else
            return null;
    }

    /// <summary>
    /// 是否已经装备
    /// </summary>
    public bool isEquiped { get { return pos > 0; } }
    /// <summary>
    /// 哪个面板
    /// </summary>
    public int panel { get { return isEquiped ? ((pos - 1) / 6 + 1) : 0; } }

    /// <summary>
    /// Needs a config for id; pt gets one entry per attrs row, looked up by attrs[i][0], and
    /// suitData is null when no suit config exists.
    /// </summary>
    public void initConfig()
    {
        config = GameData.itn.cfg.getTankEquipConfigByidDic(id);
        pt = new TankEquipAttributeConfig[config.attrs.Length];
        for (int i = 0; i < config.attrs.Length; i++)
        {
            pt[i] = GameData.itn.cfg.getTankEquipAttributeConfigByidDic(config.attrs[i][0]);
        }

        var suitConfig = GameData.itn.cfg.getTankEquipSuitConfigByid(config.suitPt);
        suitData = suitConfig == null ? null : new TankEquipSuitData(suitConfig);
    }

    internal void update(Proto_MSG_EQUIP_LIST_count info)
    {
        id = info.equip_id;
        pos = info.pos;
        level = info.lv;
        exp = info.exp;
        initConfig();
    }

    internal void update(Proto_MSG_EQUIP_EQUIP_INFO info)
    {
        id = info.equip_id;
        pos = info.pos;
        level = info.lv;
        exp = info.exp;
        initConfig();
    }
}
