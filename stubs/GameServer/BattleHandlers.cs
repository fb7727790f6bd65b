// Stand-in for the game server (stubs/GameServer): not the game's server. Battle handlers: the tank
// select before a battle, then the battle itself with the player's party and the player file's bots
// (or a watched player's battle). The battle clock runs
// from the enter request; every battle request of the client (moves, shoot state, skills, relive,
// the battle heartbeat) and the server's own tick brings the battle up to now: the run time, the
// player's shots along its heading, the bots' moves and shots, deaths, relives, scores, and at
// the end the statistics and the result.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// battle_type of a team battle (the client's DungeonType.TEAM_5V5).
    /// </summary>
    const int battle5v5 = 2;
    const int selTankOk = 0;
    const int selTankNone = 1;
    const int tankStateReady = 1;
    const int tankStateNotReady = 2;
    const int dmgByBullet = 2;
    const int maxKillShow = 3;
    /// <summary>
    /// The tank model of a player who wears no main skin, as the client takes it.
    /// </summary>
    const int plainSkin = 6;

    public partial class BattlePlayer
    {
        public int oid;
        public uint uid;
        public string name;
        public int teamId;
        public int tankId;
        public int tankSkin = plainSkin;
        /// <summary>
        /// A player starts the tank select not ready; the server's own players are ready at once.
        /// </summary>
        public int tankState = tankStateNotReady;
        public int lv;
        public int sex;
        public bool isAi;
        public uint hp;
        public int x;
        public int y;
        public bool alive = true;
        public double reliveTime;
        /// <summary>
        /// Battle times of the next shot, and of a bot's next step.
        /// </summary>
        public double nextShotTime;
        public double nextStepTime;
        public uint score;
        public int kill;
        /// <summary>
        /// Kills since the player's last death: the kill show of a kill (1 a kill, 2 a double, 3 a
        /// triple and more).
        /// </summary>
        public int killRow;
        public int multiKill;
        public int die;
        public uint dmg;
        /// <summary>
        /// Damage taken; the statistics carry it as inherit.
        /// </summary>
        public uint dmgTaken;
    }

    public partial class Battle
    {
        public DateTime beginTime;
        public bool entered;
        public List<BattlePlayer> players = new List<BattlePlayer>();
        public int shootState;
        /// <summary>
        /// Battle time the server's tick last brought the battle up to.
        /// </summary>
        public double tickTime;

        public BattlePlayer me
        {
            get { return players[0]; }
        }

        public double runTime
        {
            get { return entered ? startTime + (DateTime.UtcNow - beginTime).TotalSeconds : 0; }
        }
    }

    static Dictionary<ClientLink, Battle> _battles = new Dictionary<ClientLink, Battle>();

    /// <summary>
    /// A match is made: the player and the file's bots go to a battle of this type on this map.
    /// </summary>
    public static void goToBattle(ClientLink link, int mapId, int type)
    {
        PlayerFile p = link.player;
        BattlePlayer me = new BattlePlayer();
        me.uid = p.uid;
        me.name = p.name;
        me.tankId = p.battleTankId;
        me.tankSkin = wornSkin(p);
        me.sex = p.sex;
        newBattle(link, me, type == battle5v5 ? p.match.team : null, mapId, type);
        link.send(new Proto_MSG_BATTLE_GO_TO_BATTLE(mapId, type));
        link.flush();
    }

    /// <summary>
    /// The tank model of the player's worn main skin (SkinConfig.type 3), plainSkin without one.
    /// </summary>
    static int wornSkin(PlayerFile p)
    {
        int skin = plainSkin;
        foreach (PlayerFile.Skin s in p.skins)
        {
            SkinConfig config = skinConfig(s.id);
            if (s.use != 0 && config != null && config.type == (int)TankSkinType.main)
            {
                skin = config.tankId;
            }
        }
        return skin;
    }

    /// <summary>
    /// The battle of first (the player, or the player a watcher watches) with the members of its
    /// party (null: none) on its side and the file's bots, in a team battle as many as fill the
    /// two sides of teamMaxNum.
    /// </summary>
    static Battle newBattle(ClientLink link, BattlePlayer first, PlayerFile.Team party, int mapId, int type)
    {
        PlayerFile p = link.player;
        Battle battle = new Battle();
        battle.players.Add(first);
        if (party != null)
        {
            battle.players.AddRange(p.players.FindAll(o => party.members.Contains(o.uid)).ConvertAll(otherInBattle));
        }
        int bots = type == battle5v5 ? Math.Min(p.bots.Count, 2 * teamMaxNum - battle.players.Count) : p.bots.Count;
        foreach (PlayerFile.Bot bot in p.bots.GetRange(0, bots))
        {
            BattlePlayer b = readyInBattle(bot.uid, bot.name, bot.tankId, bot.sex);
            b.isAi = true;
            battle.players.Add(b);
        }
        for (int i = 0; i < battle.players.Count; i++)
        {
            BattlePlayer b = battle.players[i];
            b.oid = i + 1;
            // Free for all: a team each. Team battle: the first player's party is its team, and
            // each bot joins the team of fewer players, the first player's at a tie.
            b.teamId = type != battle5v5 ? i + 1 : !b.isAi || teamSize(battle, 1) <= teamSize(battle, 2) ? 1 : 2;
            b.hp = p.battleHp;
            bornPos(link, b, i, battle.players.Count);
        }
        startCapture(link, battle, mapId, type);
        battle.type = type;
        _battles[link] = battle;
        return battle;
    }

    /// <summary>
    /// Another player of the file in a battle the server runs for it.
    /// </summary>
    static BattlePlayer otherInBattle(PlayerFile.OtherPlayer o)
    {
        return readyInBattle(o.uid, o.name, o.tankId, o.sex);
    }

    /// <summary>
    /// A player the server runs in a battle, a bot or another player of the file: ready at once
    /// with its tank.
    /// </summary>
    static BattlePlayer readyInBattle(uint uid, string name, int tankId, int sex)
    {
        BattlePlayer b = new BattlePlayer();
        b.uid = uid;
        b.name = name;
        b.tankId = tankId;
        b.tankState = tankStateReady;
        b.sex = sex;
        return b;
    }

    static int teamSize(Battle battle, int teamId)
    {
        return battle.players.FindAll(b => b.teamId == teamId).Count;
    }

    /// <summary>
    /// The players stand on a circle round the middle of the map, the player first.
    /// </summary>
    static void bornPos(ClientLink link, BattlePlayer b, int i, int count)
    {
        int size = link.player.mapSize;
        double angle = 2 * Math.PI * i / count;
        b.x = size / 2 + (int)(size / 4 * Math.Sin(angle));
        b.y = size / 2 + (int)(size / 4 * Math.Cos(angle));
    }

    static Battle battleOf(ClientLink link)
    {
        Battle battle;
        _battles.TryGetValue(link, out battle);
        return battle;
    }

    static Proto_MSG_PVP_SEL_TANK_BRD selTankBrd(Battle battle)
    {
        List<Proto_MSG_PVP_SEL_TANK_BRD_count> count = new List<Proto_MSG_PVP_SEL_TANK_BRD_count>();
        foreach (BattlePlayer b in battle.players)
        {
            count.Add(new Proto_MSG_PVP_SEL_TANK_BRD_count(b.uid, b.tankId, b.tankState));
        }
        return new Proto_MSG_PVP_SEL_TANK_BRD(count.ToArray());
    }

    static void selTank(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PVP_NOR_SEL_TANK req = msg as Proto_MSG_PVP_NOR_SEL_TANK;
        Battle battle = battleOf(link);
        if (battle == null || req.tank_id <= 0)
        {
            link.send(new Proto_MSG_PVP_SEL_TANK_RET(selTankNone));
            return;
        }
        battle.me.tankId = req.tank_id;
        link.player.battleTankId = req.tank_id;
        link.send(new Proto_MSG_PVP_SEL_TANK_RET(selTankOk));
        link.send(selTankBrd(battle));
    }

    static void setTankState(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PVP_SET_TANK_STATE req = msg as Proto_MSG_PVP_SET_TANK_STATE;
        Battle battle = battleOf(link);
        if (battle == null)
        {
            return;
        }
        battle.me.tankState = req.state;
        link.send(selTankBrd(battle));
    }

    /// <summary>
    /// The side of each player: its team.
    /// </summary>
    static void getBattleSizeInfo(ClientLink link, ProtoDataClass msg)
    {
        Battle battle = battleOf(link);
        if (battle == null)
        {
            return;
        }
        List<Proto_MSG_PVP_BATTLE_SIZE_INFO_count> count = new List<Proto_MSG_PVP_BATTLE_SIZE_INFO_count>();
        foreach (BattlePlayer b in battle.players)
        {
            count.Add(new Proto_MSG_PVP_BATTLE_SIZE_INFO_count(b.uid, b.teamId));
        }
        link.send(new Proto_MSG_PVP_BATTLE_SIZE_INFO(count.ToArray()));
    }

    /// <summary>
    /// The battle's clock starts: the enter, then every player with its tank, place and score.
    /// </summary>
    static void requestEnter(ClientLink link, ProtoDataClass msg)
    {
        Battle battle = battleOf(link);
        if (battle == null)
        {
            GameServer.log("enter without a battle");
            return;
        }
        startBattle(link, battle);
        battle.entered = true;
        battle.beginTime = DateTime.UtcNow;
        link.send(new Proto_MSG_BATTLE_ENTER((uint)(battle.startTime * 1000)));
        foreach (BattlePlayer b in battle.players)
        {
            link.send(new Proto_MSG_BATTLE_PLAYER_BASE_INFO(b.oid, b.uid, b.name, b.teamId, b.tankId, b.tankSkin, b.hp,
                link.player.battleHp, b.lv, b.sex, b.isAi ? 1 : 0));
            link.send(new Proto_MSG_BATTLE_PLAYER_POS(b.oid, 0, b.x, b.y));
            link.send(new Proto_MSG_BATTLE_PLAYER_INFO(b.oid, 0));
            link.send(new Proto_MSG_BATTLE_SCORE(b.oid, b.score));
        }
        sendCaptureAreas(link, battle);
    }

    /// <summary>
    /// The player's tank goes where the last move point says, at its time.
    /// </summary>
    static void playerMove(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_BATTLE_PLAYER_MOVE req = msg as Proto_MSG_BATTLE_PLAYER_MOVE;
        Battle battle = battleOf(link);
        if (battle == null || !battle.entered)
        {
            return;
        }
        BattlePlayer me = battle.me;
        if (me.alive && req.move_data.Length > 0)
        {
            Proto_MSG_BATTLE_PLAYER_MOVE_move_data data = req.move_data[req.move_data.Length - 1];
            me.x = Math.Clamp(data.x, 0, link.player.mapSize);
            me.y = Math.Clamp(data.y, 0, link.player.mapSize);
            link.send(new Proto_MSG_BATTLE_PLAYER_POS(me.oid, data.runtime, me.x, me.y));
        }
        runBattle(link, battle);
    }

    static void shootState(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_BATTLE_SHOOT_STATE req = msg as Proto_MSG_BATTLE_SHOOT_STATE;
        Battle battle = battleOf(link);
        if (battle == null || !battle.entered)
        {
            return;
        }
        runBattle(link, battle);
        if (req.state == 1 && battle.shootState != 1)
        {
            battle.me.nextShotTime = battle.runTime;
        }
        battle.shootState = req.state;
        battle.me.shootDir = req.dir;
        runBattle(link, battle);
    }

    /// <summary>
    /// The heartbeat and a relive request: each brings an entered battle up to now.
    /// </summary>
    static void battleHeart(ClientLink link, ProtoDataClass msg)
    {
        Battle battle = battleOf(link);
        if (battle != null && battle.entered)
        {
            runBattle(link, battle);
        }
    }

    /// <summary>
    /// The player leaves the battle's scene (MSG_LEAVE_DUNGEON, no message class): an entered
    /// battle not over yet goes on without the player and ends for it here. A battle still at
    /// the tank select was not entered, so a leave of the battle before does not end it.
    /// </summary>
    static void leaveDungeon(ClientLink link, ProtoDataClass msg)
    {
        Battle battle = battleOf(link);
        if (battle != null && battle.entered)
        {
            _battles.Remove(link);
        }
    }

    /// <summary>
    /// The server's clock (Handlers.tick): every botStepSeconds an entered battle is brought up to
    /// now and what it sends goes out, so the bots move and shoot while the client sends nothing.
    /// </summary>
    static void battleTick(ClientLink link)
    {
        Battle battle = battleOf(link);
        if (battle != null && battle.entered && battle.runTime >= battle.tickTime + link.player.botStepSeconds)
        {
            battle.tickTime = battle.runTime;
            runBattle(link, battle);
            link.flush();
        }
    }

    /// <summary>
    /// Brings the battle up to now: the run time, the player's shots since the last request,
    /// the relives due, the drops taken, the bots' steps, and the end when the battle's time is up.
    /// </summary>
    static void runBattle(ClientLink link, Battle battle)
    {
        PlayerFile p = link.player;
        double now = Math.Min(battle.runTime, battle.endTime);
        link.send(new Proto_MSG_BATTLE_RUN_TIME((uint)(now * 1000)));
        BattlePlayer me = battle.me;
        while (battle.shootState == 1 && me.alive && me.nextShotTime <= now)
        {
            shoot(link, battle, me, p.shotDamage, me.nextShotTime);
            me.nextShotTime += 1 / p.shotsPerSecond;
        }
        foreach (BattlePlayer b in battle.players)
        {
            if (!b.alive && b.reliveTime <= now)
            {
                b.alive = true;
                b.hp = p.battleHp;
                b.nextShotTime = now;
                b.nextStepTime = now;
                link.send(new Proto_MSG_BATTLE_RELIVE(b.oid));
                link.send(new Proto_MSG_BATTLE_PLAYER_HP(b.oid, b.hp));
                link.send(new Proto_MSG_BATTLE_PLAYER_POS(b.oid, (uint)(now * 1000), b.x, b.y));
            }
        }
        takeDrops(link, battle);
        foreach (BattlePlayer b in battle.players)
        {
            while (b.uid != p.uid && b.alive && b.nextStepTime <= now)
            {
                botStep(link, battle, b, b.nextStepTime);
                b.nextStepTime += p.botStepSeconds;
            }
        }
        if (runCapture(link, battle, now) || battle.runTime >= battle.endTime)
        {
            endBattle(link, battle);
        }
    }

    static double distance(BattlePlayer a, BattlePlayer b)
    {
        return Math.Sqrt((double)(b.x - a.x) * (b.x - a.x) + (double)(b.y - a.y) * (b.y - a.y));
    }

    /// <summary>
    /// The living enemy nearest to from, within reach; null when there is none.
    /// </summary>
    static BattlePlayer nearestEnemy(Battle battle, BattlePlayer from, double reach)
    {
        BattlePlayer target = null;
        foreach (BattlePlayer b in battle.players)
        {
            double dis = distance(from, b);
            if (b.alive && b.teamId != from.teamId && dis <= reach)
            {
                reach = dis;
                target = b;
            }
        }
        return target;
    }

    /// <summary>
    /// The living enemy first along from's shot heading within reach: ahead of from and no more
    /// than hitRadius off the line; null when there is none.
    /// </summary>
    static BattlePlayer enemyOnRay(ClientLink link, Battle battle, BattlePlayer from, double reach)
    {
        double dx = Math.Sin(from.shootDir * Math.PI / 180);
        double dy = Math.Cos(from.shootDir * Math.PI / 180);
        BattlePlayer target = null;
        foreach (BattlePlayer b in battle.players)
        {
            double along = (b.x - from.x) * dx + (b.y - from.y) * dy;
            double off = Math.Abs((b.x - from.x) * dy - (b.y - from.y) * dx);
            if (b.alive && b.teamId != from.teamId && along >= 0 && along <= reach && off <= link.player.hitRadius)
            {
                reach = along;
                target = b;
            }
        }
        return target;
    }

    /// <summary>
    /// A step of a bot: it drives towards the nearest living enemy until it is botRange away, and
    /// when its shot is due it shoots at it.
    /// </summary>
    static void botStep(ClientLink link, Battle battle, BattlePlayer bot, double time)
    {
        PlayerFile p = link.player;
        BattlePlayer target = nearestEnemy(battle, bot, double.MaxValue);
        double dis = target == null ? 0 : distance(bot, target);
        if (dis > p.botRange)
        {
            double step = Math.Min(dis - p.botRange, p.botSpeed * p.botStepSeconds);
            bot.x += (int)((target.x - bot.x) * step / dis);
            bot.y += (int)((target.y - bot.y) * step / dis);
            link.send(new Proto_MSG_BATTLE_PLAYER_POS(bot.oid, (uint)(time * 1000), bot.x, bot.y));
        }
        if (bot.nextShotTime <= time && target != null)
        {
            bot.shootDir = (int)(Math.Atan2(target.x - bot.x, target.y - bot.y) * 180 / Math.PI);
            shoot(link, battle, bot, p.botShotDamage, time);
            bot.nextShotTime = time + 1 / p.botShotsPerSecond;
        }
    }

    /// <summary>
    /// A shot along the shooter's heading hits the first living enemy on it in reach, if any.
    /// </summary>
    static void shoot(ClientLink link, Battle battle, BattlePlayer from, uint damage, double time)
    {
        PlayerFile p = link.player;
        link.send(new Proto_MSG_BATTLE_SHOOT(from.oid, from.shootDir));
        BattlePlayer target = enemyOnRay(link, battle, from, p.shotRange);
        if (target == null)
        {
            return;
        }
        uint dmg = Math.Min(target.hp, damage);
        target.hp -= dmg;
        from.dmg += dmg;
        target.dmgTaken += dmg;
        link.send(new Proto_MSG_BATTLE_DMG(target.oid, from.oid, dmgByBullet));
        link.send(new Proto_MSG_BATTLE_PLAYER_HP(target.oid, target.hp));
        hitEnergy(link, from, dmg);
        if (target.hp > 0)
        {
            return;
        }
        target.alive = false;
        target.die++;
        target.killRow = 0;
        target.reliveTime = time + p.reliveSeconds;
        from.kill++;
        from.killRow++;
        from.multiKill = Math.Max(from.multiKill, from.killRow);
        from.score += p.killScore;
        link.send(new Proto_MSG_BATTLE_DIE(target.oid, from.oid, Math.Min(from.killRow, maxKillShow)));
        link.send(new Proto_MSG_BATTLE_PLAYER_INFO(target.oid, (uint)(target.reliveTime * 1000)));
        link.send(new Proto_MSG_BATTLE_SCORE(from.oid, from.score));
        killExp(link, from, target);
        dropBag(link, battle, target);
    }

    /// <summary>
    /// The statistics of every player, then the result: the team of the most score (its players'
    /// scores together) wins, and the best player is the MVP. The player's own battle changes the
    /// player (battleChanges); a watched one changes nothing.
    /// </summary>
    static void endBattle(ClientLink link, Battle battle)
    {
        List<Proto_MSG_BATTLE_STATIC_count> count = new List<Proto_MSG_BATTLE_STATIC_count>();
        Dictionary<int, double> teamScore = new Dictionary<int, double>();
        BattlePlayer best = battle.me;
        foreach (BattlePlayer b in battle.players)
        {
            count.Add(new Proto_MSG_BATTLE_STATIC_count(b.uid, b.teamId, b.tankId, b.score, b.kill, b.multiKill, b.die, 0, 0, 0, b.dmg, b.dmgTaken));
            teamScore[b.teamId] = teamScore.GetValueOrDefault(b.teamId) + b.score;
            if (b.score > best.score)
            {
                best = b;
            }
        }
        int winner = captureWinner(link, mostOf(teamScore));
        link.send(new Proto_MSG_BATTLE_STATIC(count.ToArray()));
        link.send(new Proto_MSG_BATTLE_RESULT(winner, best.uid));
        if (battle.me.uid == link.player.uid)
        {
            battleChanges(link, battle, winner, best == battle.me);
        }
        _battles.Remove(link);
    }

    /// <summary>
    /// What the player's battle changes: the score grows by what the player scored; a win is a
    /// star (dan) more, a loss a star less, none below 0; the record; the achievements of a win
    /// and of the kills. The new stars and score are told.
    /// </summary>
    static void battleChanges(ClientLink link, Battle battle, int winner, bool mvp)
    {
        PlayerFile p = link.player;
        BattlePlayer me = battle.me;
        p.score += me.score;
        uint dan = winner == 0 ? p.dan : winner == me.teamId ? p.dan + 1 : Math.Max(p.dan, 1) - 1;
        if (dan != p.dan)
        {
            p.dan = dan;
            link.send(new Proto_MSG_PLAYER_UPDATE_DAN(p.dan));
        }
        link.send(new Proto_MSG_PLAYER_UPDATE_SCORE(p.score));
        addRecord(p, battle, mvp);
        if (winner == me.teamId)
        {
            achieveProgress(link, achieveActionWin, 1);
        }
        if (me.kill > 0)
        {
            achieveProgress(link, achieveActionKill, me.kill);
        }
    }

    /// <summary>
    /// The battle goes into the player's battle record: the totals, the bests of one battle and
    /// the recent battles, this one first with the player's place by score.
    /// </summary>
    static void addRecord(PlayerFile p, Battle battle, bool mvp)
    {
        BattlePlayer me = battle.me;
        PlayerFile.Record record = p.record;
        record.averageScore = (record.averageScore * record.allBattle + me.score) / (record.allBattle + 1);
        record.allBattle++;
        record.allKill += (uint)me.kill;
        record.onceKill = Math.Max(record.onceKill, (uint)me.kill);
        record.onceMultiKill = Math.Max(record.onceMultiKill, (uint)me.multiKill);
        record.onceScore = Math.Max(record.onceScore, me.score);
        if (mvp)
        {
            record.allMvp++;
        }
        PlayerFile.RecentBattle recent = new PlayerFile.RecentBattle();
        recent.name = p.name;
        recent.face = p.faceUrl;
        recent.rank = (uint)(1 + battle.players.FindAll(b => b.score > me.score).Count);
        recent.num = (uint)battle.players.Count;
        recent.kill = (uint)me.kill;
        recent.multiKill = (uint)me.multiKill;
        recent.die = (uint)me.die;
        recent.score = me.score;
        record.recent.Insert(0, recent);
    }
}
