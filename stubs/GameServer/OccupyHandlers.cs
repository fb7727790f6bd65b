// Stand-in for the game server (stubs/GameServer): not the game's server. Capture-point battles: a team
// battle on a map of the player file's captureMaps. The players start in their team's spawn area; once
// the spawn areas open, a team alone (with a living player) in the capture area fills its capture bar
// and at full bar holds the area; the team holding it gains capture, and full capture wins. When the
// time ends first, the team of the most capture wins, and equal capture is a draw.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    const int fullCapture = 100;

    public class Capture
    {
        public PlayerFile.CaptureMap map;
        /// <summary>
        /// Battle time the capture was brought up to.
        /// </summary>
        public double time;
        /// <summary>
        /// The team holding the area (0: none), the team of the capture bar and its fill (0 to 100).
        /// </summary>
        public int holder;
        public int barTeam;
        public double bar;
        public Dictionary<int, double> teamCapture = new Dictionary<int, double>();
    }

    static Dictionary<ClientLink, Capture> _captures = new Dictionary<ClientLink, Capture>();

    /// <summary>
    /// A team battle on a capture map is a capture-point battle: each player goes to the middle of
    /// its team's spawn area.
    /// </summary>
    static void startCapture(ClientLink link, Battle battle, int mapId, int type)
    {
        PlayerFile.CaptureMap map = link.player.captureMaps.Find(m => m.mapId == mapId);
        _captures.Remove(link);
        if (type != battle5v5 || map == null)
        {
            return;
        }
        Capture c = new Capture();
        c.map = map;
        _captures[link] = c;
        foreach (BattlePlayer b in battle.players)
        {
            PlayerFile.Area born = map.bornAreas.Find(a => a.teamId == b.teamId);
            if (born != null)
            {
                b.x = born.x + born.w / 2;
                b.y = born.y + born.h / 2;
            }
        }
    }

    /// <summary>
    /// The areas, the spawn areas opening openSeconds after the battle's start time.
    /// </summary>
    static void sendCaptureAreas(ClientLink link, Battle battle)
    {
        Capture c;
        if (!_captures.TryGetValue(link, out c))
        {
            return;
        }
        uint openTime = (uint)((battle.startTime + link.player.openSeconds) * 1000);
        int id = 0;
        foreach (PlayerFile.Area a in c.map.bornAreas)
        {
            link.send(new Proto_MSG_BATTLE_BORN_AREA(++id, a.teamId, a.x, a.y, a.w, a.h, openTime));
        }
        PlayerFile.Area area = c.map.area;
        link.send(new Proto_MSG_BATTLE_CAPTURE_AREA(++id, area.x, area.y, area.w, area.h));
    }

    static bool inArea(PlayerFile.Area a, BattlePlayer b)
    {
        return b.x >= a.x && b.x <= a.x + a.w && b.y >= a.y && b.y <= a.y + a.h;
    }

    /// <summary>
    /// Brings the capture up to now (battle time): first the capture the holder gained since the last
    /// time, then the capture bar of a team alone in the area. True when a team has full capture.
    /// </summary>
    static bool runCapture(ClientLink link, Battle battle, double now)
    {
        Capture c;
        if (!_captures.TryGetValue(link, out c))
        {
            return false;
        }
        PlayerFile p = link.player;
        double dt = now - Math.Max(c.time, battle.startTime + p.openSeconds);
        c.time = now;
        if (dt <= 0)
        {
            return false;
        }
        if (c.holder != 0)
        {
            double before;
            c.teamCapture.TryGetValue(c.holder, out before);
            double after = Math.Min(fullCapture, before + dt * fullCapture / p.holdSeconds);
            c.teamCapture[c.holder] = after;
            if ((int)after != (int)before)
            {
                link.send(new Proto_MSG_BATTLE_TEAM_CAP_PROCESS(c.holder, (int)after));
            }
        }
        List<int> teams = new List<int>();
        foreach (BattlePlayer b in battle.players)
        {
            if (b.alive && inArea(c.map.area, b) && !teams.Contains(b.teamId))
            {
                teams.Add(b.teamId);
            }
        }
        if (teams.Count == 1 && teams[0] != c.holder)
        {
            if (teams[0] != c.barTeam)
            {
                c.barTeam = teams[0];
                c.bar = 0;
            }
            c.bar = Math.Min(fullCapture, c.bar + dt * fullCapture / p.captureSeconds);
            if (c.bar >= fullCapture)
            {
                c.holder = c.barTeam;
            }
            link.send(new Proto_MSG_BATTLE_CAPTURE_PROCESS(c.holder, c.barTeam, (int)c.bar));
        }
        return c.holder != 0 && c.teamCapture.ContainsKey(c.holder) && c.teamCapture[c.holder] >= fullCapture;
    }

    /// <summary>
    /// The winning team of a capture-point battle: the one of the most capture, 0 (a draw) when two
    /// teams have the most; of any other battle, winner.
    /// </summary>
    static int captureWinner(ClientLink link, int winner)
    {
        Capture c;
        if (!_captures.TryGetValue(link, out c))
        {
            return winner;
        }
        _captures.Remove(link);
        return mostOf(c.teamCapture);
    }

    /// <summary>
    /// The team of the most (capture, score), 0 (a draw) when two teams have the most or none has any.
    /// </summary>
    static int mostOf(Dictionary<int, double> byTeam)
    {
        int winner = 0;
        double most = 0;
        foreach (KeyValuePair<int, double> t in byTeam)
        {
            if (t.Value > most)
            {
                winner = t.Key;
                most = t.Value;
            }
            else if (t.Value == most)
            {
                winner = 0;
            }
        }
        return winner;
    }
}
