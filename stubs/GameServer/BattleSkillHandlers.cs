// Stand-in for the game server (stubs/GameServer): not the game's server. What a battle grows from the
// game's own tables: the battle's length (the scene's game_time), the in-battle level and exp
// (war_lvup_config), the energy of hits, the skills (data_skill, their buffs from buff) and the drops
// a dead tank leaves (drop_config).
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// Energy of a full bar (the client's tank bar: 0.0005 a point).
    /// </summary>
    const int fullEnergy = 2000;

    public partial class BattlePlayer
    {
        /// <summary>
        /// In-battle exp within the level (lv is the in-battle level), energy, and the battle time
        /// from which each skill (by id) casts again.
        /// </summary>
        public int exp;
        public int energy;
        public Dictionary<int, double> skillReadyTime = new Dictionary<int, double>();
        /// <summary>
        /// Heading (degrees, 0 along server +y, 90 along +x) of the tank's shots.
        /// </summary>
        public int shootDir;
    }

    public partial class Battle
    {
        /// <summary>
        /// battle_type; the battle time the clock starts at, and the one it ends at.
        /// </summary>
        public int type;
        public double startTime;
        public double endTime;
        public List<Drop> drops = new List<Drop>();
        public int dropCount;
    }

    public class Drop
    {
        public int id;
        public DropConfig config;
        public int x;
        public int y;
    }

    /// <summary>
    /// The battle's clock and levels at the enter. The client counts down its scene's game_time from
    /// the enter's run time, so the battle ends at game_time, and a file's battleTime shorter than
    /// that starts the battle as far into it. Every player starts at the first level row with no exp.
    /// </summary>
    static void startBattle(ClientLink link, Battle battle)
    {
        SceneConfig scene = Array.Find(table<SceneConfig>("scene_config_bin"), s => s.id == battle.type);
        battle.endTime = scene.game_time;
        battle.startTime = Math.Max(0, scene.game_time - link.player.battleTime);
        battle.tickTime = battle.startTime;
        int firstLv = table<WarfareLvUpConfig>("war_lvup_config_bin")[0].id;
        foreach (BattlePlayer b in battle.players)
        {
            b.lv = firstLv;
            b.exp = 0;
            b.nextStepTime = battle.startTime;
        }
    }

    static WarfareLvUpConfig lvUpConfig(int lv)
    {
        return Array.Find(table<WarfareLvUpConfig>("war_lvup_config_bin"), c => c.id == lv);
    }

    /// <summary>
    /// A kill: the killer gains the dead tank's level's deadExp; each lvupExp of its level it has
    /// takes it a level up, up to the last row.
    /// </summary>
    static void killExp(ClientLink link, BattlePlayer from, BattlePlayer target)
    {
        from.exp += lvUpConfig(target.lv).deadExp;
        WarfareLvUpConfig cfg = lvUpConfig(from.lv);
        while (lvUpConfig(from.lv + 1) != null && from.exp >= cfg.lvupExp)
        {
            from.exp -= cfg.lvupExp;
            from.lv++;
            cfg = lvUpConfig(from.lv);
            link.send(new Proto_MSG_BATTLE_UPDATE_LV(from.oid, from.lv));
        }
        link.send(new Proto_MSG_BATTLE_UPDATE_EXP(from.oid, from.exp));
    }

    /// <summary>
    /// A hit fills the shooter's energy by the damage it does, up to a full bar.
    /// </summary>
    static void hitEnergy(ClientLink link, BattlePlayer from, uint dmg)
    {
        int energy = Math.Min(fullEnergy, from.energy + (int)dmg);
        if (energy != from.energy)
        {
            from.energy = energy;
            link.send(new Proto_MSG_BATTLE_UPDATE_ENERGY(from.oid, energy));
        }
    }

    /// <summary>
    /// A skill of the player's tank (its tankSkill or tankSkill2) casts when its cooldown (skillCD,
    /// ms) is over: the cast goes to the client as the player's skill, with the skill's buff for the
    /// buff's time. A skill the tank hasn't, a dead tank's or one cooling down does nothing.
    /// </summary>
    static void castSkill(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_BATTLE_SKILL req = msg as Proto_MSG_BATTLE_SKILL;
        Battle battle = battleOf(link);
        if (battle == null || !battle.entered)
        {
            return;
        }
        runBattle(link, battle);
        BattlePlayer me = battle.me;
        TankConfig tank = Array.Find(table<TankConfig>("tank_config_bin"), c => c.id == me.tankId);
        SkillConfig skill = Array.Find(table<SkillConfig>("data_skill_bin"), c => c.id == req.skill_id);
        double readyTime;
        me.skillReadyTime.TryGetValue(req.skill_id, out readyTime);
        double now = battle.runTime;
        if (skill == null || tank == null || (tank.tankSkill != skill.id && tank.tankSkill2 != skill.id) || !me.alive || now < readyTime)
        {
            return;
        }
        me.skillReadyTime[skill.id] = now + skill.skillCD / 1000.0;
        link.send(new Proto_MSG_BATTLE_PLAYER_SKILL(me.oid, skill.id, req.dir, req.px, req.py));
        BuffConfig buff = Array.Find(table<BuffConfig>("buff_bin"), c => c.id == skill.buffID);
        if (buff != null)
        {
            link.send(new Proto_MSG_BATTLE_UPDATE_BUFF(me.oid, buff.id, buff.time));
        }
    }

    /// <summary>
    /// A dead tank leaves a drop of the table's first row where it died.
    /// </summary>
    static void dropBag(ClientLink link, Battle battle, BattlePlayer dead)
    {
        Drop drop = new Drop();
        drop.id = ++battle.dropCount;
        drop.config = table<DropConfig>("drop_config_bin")[0];
        drop.x = dead.x;
        drop.y = dead.y;
        battle.drops.Add(drop);
        link.send(new Proto_MSG_BATTLE_DROP(drop.id, drop.config.id, drop.x, drop.y));
    }

    /// <summary>
    /// A living tank within a drop's range takes it: its hpRecover, up to the full hp.
    /// </summary>
    static void takeDrops(ClientLink link, Battle battle)
    {
        foreach (Drop drop in battle.drops.ToArray())
        {
            BattlePlayer b = battle.players.Find(p => p.alive
                && Math.Sqrt((double)(drop.x - p.x) * (drop.x - p.x) + (double)(drop.y - p.y) * (drop.y - p.y)) <= drop.config.range);
            if (b != null)
            {
                battle.drops.Remove(drop);
                b.hp = Math.Min(link.player.battleHp, b.hp + (uint)drop.config.hpRecover);
                link.send(new Proto_MSG_BATTLE_PLAYER_GET_DROP(b.oid, drop.id));
                link.send(new Proto_MSG_BATTLE_PLAYER_HP(b.oid, b.hp));
            }
        }
    }
}
