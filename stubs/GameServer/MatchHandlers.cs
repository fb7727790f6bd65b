// Stand-in for the game server (stubs/GameServer): not the game's server. Handlers of the match part:
// the free-for-all match (1801, 1804), the team (803 to 821) and the watching of live battles (1812 to
// 1820, 160). A match that is not cancelled sends the player into a battle (1601) after the player
// file's waitSeconds (goToBattle: the battle and its messages are the battle handlers').
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// Reasons of TEAM_JOIN_ERROR and TEAM_MATCH_ERROR, as the client shows them.
    /// </summary>
    const int joinErrorDissolved = 2;
    const int joinErrorInTeam = 4;
    const int matchErrorMatching = 1;
    const int matchErrorNotCaptain = 2;
    const int teamMaxNum = 5;
    const int watchPageSize = 6;
    const int stateOnline = 1;

    static Proto_MSG_TEAM_INFO teamInfo(PlayerFile.Team team)
    {
        if (team == null)
        {
            return new Proto_MSG_TEAM_INFO(0, 0, 0, new Proto_MSG_TEAM_INFO_count[0], 0);
        }
        Proto_MSG_TEAM_INFO_count[] members = new Proto_MSG_TEAM_INFO_count[team.members.Count];
        for (int i = 0; i < members.Length; i++)
        {
            members[i] = new Proto_MSG_TEAM_INFO_count();
        }
        return new Proto_MSG_TEAM_INFO(team.teamId, team.captain, team.state, members, 0);
    }

    /// <summary>
    /// The battle comes after waitSeconds, unless the match is cancelled before; a new match
    /// replaces the one before.
    /// </summary>
    static void startMatch(ClientLink link, int battleType)
    {
        PlayerFile.Match match = link.player.match;
        match.foundTime = DateTime.UtcNow.AddSeconds(match.waitSeconds);
        match.foundType = battleType;
    }

    static void stopMatch(ClientLink link)
    {
        PlayerFile.Match match = link.player.match;
        match.matching = false;
        if (match.team != null)
        {
            match.team.matching = false;
        }
        match.foundTime = DateTime.MaxValue;
    }

    /// <summary>
    /// Called by the server's loop on every pass: a match whose wait is over finds its battle, and a
    /// battle runs on (battleTick).
    /// </summary>
    public static void tick(ClientLink link)
    {
        PlayerFile.Match match = link.player.match;
        if (DateTime.UtcNow >= match.foundTime)
        {
            match.foundTime = DateTime.MaxValue;
            matchFound(link, match.foundType);
        }
        battleTick(link);
    }

    static void matchFound(ClientLink link, int battleType)
    {
        PlayerFile.Match match = link.player.match;
        bool teamMatching = match.team != null && match.team.matching;
        if (!match.matching && !teamMatching)
        {
            return;
        }
        stopMatch(link);
        goToBattle(link, match.mapId, battleType);
    }

    static void pvpJoin(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Match match = link.player.match;
        if (!match.matching)
        {
            match.matching = true;
            startMatch(link, (int)DungeonType.BATTLE_FREE);
        }
        link.send(new Proto_MSG_PVP_JOIN_OK());
    }

    static void pvpCancel(ClientLink link, ProtoDataClass msg)
    {
        stopMatch(link);
        link.send(new Proto_MSG_PVP_CANCEL_OK());
    }

    /// <summary>
    /// The list of open teams is empty; a player without a team is invited by the file's inviters,
    /// each once: the invite stays open until the player accepts it or refuses it (which the client
    /// keeps to itself).
    /// </summary>
    static void teamGetList(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Match match = link.player.match;
        link.send(new Proto_MSG_TEAM_LIST(new Proto_MSG_TEAM_LIST_count[0]));
        if (match.team != null)
        {
            return;
        }
        foreach (uint uid in match.inviters)
        {
            if (link.player.findPlayer(uid) != null && !match.invitesSent.Contains(uid))
            {
                match.invitesSent.Add(uid);
                link.send(new Proto_MSG_TEAM_INVITE_INFO(uid, uid));
            }
        }
    }

    static void teamCreate(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Match match = link.player.match;
        if (match.team == null)
        {
            match.team = new PlayerFile.Team();
            match.team.teamId = link.player.uid;
            match.team.captain = link.player.uid;
            match.team.members.Add(link.player.uid);
        }
        link.send(teamInfo(match.team));
    }

    static void teamGetInfo(ClientLink link, ProtoDataClass msg)
    {
        link.send(teamInfo(link.player.match.team));
    }

    /// <summary>
    /// Online players not in the player's team.
    /// </summary>
    static void teamGetCanInvite(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Team team = link.player.match.team;
        List<Proto_MSG_TEAM_CAN_INVITE_count> list = new List<Proto_MSG_TEAM_CAN_INVITE_count>();
        foreach (PlayerFile.OtherPlayer o in link.player.players)
        {
            if (o.state == stateOnline && (team == null || !team.members.Contains(o.uid)))
            {
                list.Add(new Proto_MSG_TEAM_CAN_INVITE_count(o.uid));
            }
        }
        link.send(new Proto_MSG_TEAM_CAN_INVITE(list.ToArray()));
    }

    /// <summary>
    /// An online player joins at once while the team has room; uid 0 invites every online player.
    /// </summary>
    static void teamInvite(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_TEAM_INVITE req = msg as Proto_MSG_TEAM_INVITE;
        PlayerFile.Team team = link.player.match.team;
        if (team == null)
        {
            return;
        }
        bool joined = false;
        foreach (PlayerFile.OtherPlayer o in link.player.players)
        {
            if ((req.uid == 0 || req.uid == o.uid) && o.state == stateOnline
                && !team.members.Contains(o.uid) && team.members.Count < teamMaxNum)
            {
                team.members.Add(o.uid);
                joined = true;
            }
        }
        if (joined)
        {
            link.send(teamInfo(team));
        }
    }

    /// <summary>
    /// Accepts the invitation of the team uid (the inviter's uid).
    /// </summary>
    static void teamJoin(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_TEAM_JOIN req = msg as Proto_MSG_TEAM_JOIN;
        PlayerFile.Match match = link.player.match;
        if (match.team != null)
        {
            link.send(new Proto_MSG_TEAM_JOIN_ERROR(joinErrorInTeam));
            return;
        }
        if (!match.inviters.Contains(req.uid) || link.player.findPlayer(req.uid) == null)
        {
            link.send(new Proto_MSG_TEAM_JOIN_ERROR(joinErrorDissolved));
            return;
        }
        match.inviters.Remove(req.uid);
        match.team = new PlayerFile.Team();
        match.team.teamId = req.uid;
        match.team.captain = req.uid;
        match.team.members.Add(req.uid);
        match.team.members.Add(link.player.uid);
        link.send(teamInfo(match.team));
    }

    static void teamExit(ClientLink link, ProtoDataClass msg)
    {
        stopMatch(link);
        link.player.match.team = null;
        link.send(new Proto_MSG_TEAM_EXIT_OK());
    }

    /// <summary>
    /// Only the captain matches the team; the team goes into a team battle.
    /// </summary>
    static void teamMatch(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Team team = link.player.match.team;
        if (team == null || team.captain != link.player.uid)
        {
            link.send(new Proto_MSG_TEAM_MATCH_ERROR(matchErrorNotCaptain));
            return;
        }
        if (team.matching)
        {
            link.send(new Proto_MSG_TEAM_MATCH_ERROR(matchErrorMatching));
            return;
        }
        team.matching = true;
        startMatch(link, (int)DungeonType.TEAM_5V5);
    }

    static void teamCancelMatch(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Team team = link.player.match.team;
        if (team == null || team.captain != link.player.uid)
        {
            link.send(new Proto_MSG_TEAM_MATCH_ERROR(matchErrorNotCaptain));
            return;
        }
        stopMatch(link);
        link.send(teamInfo(team));
    }

    /// <summary>
    /// Page index (from 1) of the battles of players still in a battle (state 2).
    /// </summary>
    static void watchInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PVP_WATCH_INFO req = msg as Proto_MSG_PVP_WATCH_INFO;
        List<PlayerFile.LiveBattle> battles = link.player.match.battles.FindAll(b => isLive(link, b.uid));
        int maxIndex = (battles.Count + watchPageSize - 1) / watchPageSize;
        int index = Math.Max(1, Math.Min(req.index, maxIndex));
        List<Proto_MSG_PVP_WATCH_INFO_RETURN_count> list = new List<Proto_MSG_PVP_WATCH_INFO_RETURN_count>();
        for (int i = (index - 1) * watchPageSize; i < battles.Count && i < index * watchPageSize; i++)
        {
            PlayerFile.LiveBattle b = battles[i];
            PlayerFile.OtherPlayer o = link.player.findPlayer(b.uid);
            list.Add(new Proto_MSG_PVP_WATCH_INFO_RETURN_count(o.uid, o.name, o.sex, o.face, o.pictureId, o.dan, b.battleType, b.watchers));
        }
        link.send(new Proto_MSG_PVP_WATCH_INFO_RETURN(index, maxIndex, list.ToArray()));
    }

    static bool isLive(ClientLink link, uint uid)
    {
        PlayerFile.OtherPlayer o = link.player.findPlayer(uid);
        return o != null && o.state == 2;
    }

    /// <summary>
    /// The watcher enters the watched player's battle, which the server runs with that player and
    /// the file's bots: the client enters it as its own (gameBeginFigtht). Uid 0 in the answer: that
    /// player is no longer in a battle.
    /// </summary>
    static void watchEnter(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PVP_WATCH_ENTER req = msg as Proto_MSG_PVP_WATCH_ENTER;
        PlayerFile.Match match = link.player.match;
        PlayerFile.LiveBattle b = match.battles.Find(x => x.uid == req.uid);
        if (b == null || !isLive(link, b.uid))
        {
            link.send(new Proto_MSG_PVP_WATCH_ENTER_OK(0, 0, 0, 0));
            return;
        }
        b.watchers++;
        match.watching = b.uid;
        newBattle(link, otherInBattle(link.player.findPlayer(b.uid)), null, b.mapId, b.battleType);
        link.send(new Proto_MSG_PVP_WATCH_ENTER_OK(b.uid, (uint)b.mapId, b.battleType, match.liked.Contains(b.uid) ? 1 : 0));
    }

    static void watchJoinBattle(ClientLink link, ProtoDataClass msg)
    {
        link.send(new Proto_MSG_PVP_WATCH_JOIN_BATTLE_OK());
    }

    static void watchExit(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Match match = link.player.match;
        PlayerFile.LiveBattle b = match.battles.Find(x => x.uid == match.watching);
        if (b != null && b.watchers > 0)
        {
            b.watchers--;
        }
        match.watching = 0;
        _battles.Remove(link);
        link.send(new Proto_MSG_PVP_WATCH_EXIT_OK());
    }

    /// <summary>
    /// A player is liked once.
    /// </summary>
    static void playerLike(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_LIKE req = msg as Proto_MSG_PLAYER_LIKE;
        PlayerFile.Match match = link.player.match;
        if (link.player.findPlayer(req.uid) == null || match.liked.Contains(req.uid))
        {
            return;
        }
        match.liked.Add(req.uid);
        link.send(new Proto_MSG_PLAYER_LIKE_RETURN(req.uid));
    }
}
