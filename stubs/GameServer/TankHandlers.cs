// Stand-in for the game server (stubs/GameServer): not the game's server. Tank factory handlers: the tank
// trees unlocked (by the conditions of the game's own TankUnlockConfig table, or bought with diamonds),
// putting equipment on and off and upgrading it (costs from the game's TankEquipConfig and
// TankEquipConstConfig tables, read as the client reads them).
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// Codes of MANUAL_UNLOCK_TANK_RET: TankFactoryUI.unlockOk shows 1 and 2 and ignores the rest.
    /// </summary>
    const int unlockOk = 1;
    const int unlockNoDiamond = 2;
    const int unlockRefused = 3;

    /// <summary>
    /// Equipment slots of one tier: the position of a piece is (level - 1) * 6 + part, 0 when off.
    /// </summary>
    const int partsPerLevel = 6;

    static TankUnlockConfig[] tankUnlockConfigs()
    {
        return table<TankUnlockConfig>("TankUnlockConfig_bin");
    }

    static TankEquipConfig tankEquipConfig(int id)
    {
        return Array.Find(table<TankEquipConfig>("TankEquipConfig_bin"), c => c.id == id);
    }

    /// <summary>
    /// The military rank id of a score, as ConfigData.getMilitaryRankConfigByScore finds it.
    /// </summary>
    static int militaryLevel(PlayerFile p)
    {
        MilitaryRankConfig[] ranks = table<MilitaryRankConfig>("rank_config_bin");
        MilitaryRankConfig rank = Array.Find(ranks, r => r.maxPoints >= p.score);
        return rank != null ? rank.id : ranks[ranks.Length - 1].id;
    }

    /// <summary>
    /// The technical rank id of the stars (dan), as ConfigData.getTechnicalRankConfigByStar finds it.
    /// </summary>
    static int technicalRank(PlayerFile p)
    {
        TechnicalRankConfig[] ranks = table<TechnicalRankConfig>("TechnicalRankConfig_bin");
        int i = Array.FindIndex(ranks, r => r.star > p.dan);
        if (i < 0)
        {
            return ranks[ranks.Length - 1].id;
        }
        return ranks[Math.Max(i - 1, 0)].id;
    }

    /// <summary>
    /// Whether the level and rank conditions of a tree hold; its diamond cost, if any, is told apart.
    /// </summary>
    static bool unlockConditionsHold(PlayerFile p, TankUnlockConfig config, out int diamondCost)
    {
        diamondCost = 0;
        bool hold = true;
        foreach (int[] condition in config.unlockCondition)
        {
            switch (condition[0])
            {
                case (int)UnlockConditionType.PLAYER_LEVEL:
                    hold = hold && militaryLevel(p) >= condition[1];
                    break;
                case (int)UnlockConditionType.TANK_RANK:
                    hold = hold && technicalRank(p) >= condition[1];
                    break;
                case (int)UnlockConditionType.DIAMOND_COST:
                    diamondCost = condition[1];
                    break;
            }
        }
        return hold;
    }

    /// <summary>
    /// The trees unlocked: those bought, and those without a diamond cost whose conditions hold.
    /// </summary>
    static List<int> unlockedTanks(PlayerFile p)
    {
        List<int> tanks = new List<int>(p.tankUnlocks);
        foreach (TankUnlockConfig config in tankUnlockConfigs())
        {
            int diamondCost;
            if (!tanks.Contains(config.tankTreeId) && unlockConditionsHold(p, config, out diamondCost) && diamondCost == 0)
            {
                tanks.Add(config.tankTreeId);
            }
        }
        return tanks;
    }

    /// <summary>
    /// 914: a tree with a diamond cost, when its other conditions hold and the diamonds are there.
    /// The new unlock list goes before the answer: TankFactoryUI.unlockOk redraws the tree item from it.
    /// </summary>
    static void manualUnlockTank(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK req = msg as Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK;
        PlayerFile p = link.player;
        TankUnlockConfig config = Array.Find(tankUnlockConfigs(), c => c.tankTreeId == req.tank_id);
        int diamondCost;
        if (config == null || unlockedTanks(p).Contains(req.tank_id) || !unlockConditionsHold(p, config, out diamondCost) || diamondCost == 0)
        {
            link.send(new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(unlockRefused));
            return;
        }
        if (!pay(p, kindDiamond, diamondCost))
        {
            link.send(new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(unlockNoDiamond));
            return;
        }
        p.tankUnlocks.Add(req.tank_id);
        sendMoney(link, kindDiamond);
        getTankUnlockList(link, null);
        link.send(new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(unlockOk));
    }

    static int slotPos(TankEquipConfig config)
    {
        return (config.level - 1) * partsPerLevel + config.part;
    }

    static void sendEquip(ClientLink link, PlayerFile.Equip e)
    {
        link.send(new Proto_MSG_EQUIP_EQUIP_INFO(e.equipId, e.pos, e.lv, e.exp));
    }

    /// <summary>
    /// 905: equip id 0 empties the slot at pos; otherwise the piece goes to its own slot, taking off
    /// the piece there. A piece not owned: ERROR_EQUIP_ID; a slot not its own: ERROR_POS_ID.
    /// </summary>
    static void doEquip(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_EQUIP_DO_EQUIP req = msg as Proto_MSG_EQUIP_DO_EQUIP;
        PlayerFile p = link.player;
        PlayerFile.Equip worn = p.equips.Find(e => e.pos == req.pos);
        if (req.equip_id == 0)
        {
            if (worn != null)
            {
                worn.pos = 0;
                sendEquip(link, worn);
            }
            return;
        }
        PlayerFile.Equip equip = p.equips.Find(e => e.equipId == req.equip_id);
        TankEquipConfig config = equip == null ? null : tankEquipConfig(equip.equipId);
        if (config == null)
        {
            link.send(new Proto_MSG_EQUIP_ERROR_EQUIP_ID());
            return;
        }
        if (slotPos(config) != req.pos)
        {
            link.send(new Proto_MSG_EQUIP_ERROR_POS_ID());
            return;
        }
        if (worn != null && worn != equip)
        {
            worn.pos = 0;
            sendEquip(link, worn);
        }
        equip.pos = req.pos;
        sendEquip(link, equip);
    }

    /// <summary>
    /// 903: the cost row of a piece is its level and quality written one after the other (ConfigData's
    /// getTankEquipUpgradeCoin); no row, or the top level of its quality, is the highest level. An
    /// upgrade takes the coins and the row's exp and adds a level. Refused (not enough coins or exp,
    /// highest level): the piece as it is.
    /// </summary>
    static void equipUpgrade(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_EQUIP_UPGRADE req = msg as Proto_MSG_EQUIP_UPGRADE;
        PlayerFile p = link.player;
        PlayerFile.Equip equip = p.equips.Find(e => e.equipId == req.equip_id);
        TankEquipConfig config = equip == null ? null : tankEquipConfig(equip.equipId);
        if (config == null)
        {
            link.send(new Proto_MSG_EQUIP_ERROR_EQUIP_ID());
            return;
        }
        int[] topLevels = { 13, 11, 8, 5 };
        int costId = int.Parse(equip.lv.ToString() + config.quality);
        TankEquipConstConfig cost = Array.Find(table<TankEquipConstConfig>("TankEquipConstConfig_bin"), c => c.id == costId);
        bool top = config.quality < topLevels.Length && equip.lv == topLevels[config.quality];
        if (cost == null || top || equip.exp < cost.exp || !pay(p, kindCoin, cost.coin))
        {
            sendEquip(link, equip);
            return;
        }
        equip.exp -= cost.exp;
        equip.lv++;
        sendMoney(link, kindCoin);
        sendEquip(link, equip);
    }
}
