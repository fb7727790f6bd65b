// Stand-in for the game server (stubs/GameServer): not the game's server. The war team handlers:
// creating, finding and following teams, applying, invitations, the members and their posts, the
// events, leaving and dissolving, computed from and changing the player file's war teams.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// The creation cost in diamonds, the most members, the most assistants, the days a team has to
    /// form, the teams per page of the recommended list, and the hour before a team left can be
    /// joined again, as the client's rule texts give them.
    /// </summary>
    const int warTeamCost = 50;
    const int warTeamMaxMembers = 40;
    const int warTeamMaxAssistants = 2;
    const uint warTeamPrepareSeconds = 3 * 86400;
    const int warTeamPageSize = 4;
    const uint warTeamRejoinSeconds = 3600;

    /// <summary>
    /// The posts as the client reads them: the member's state, and the viewer's state in the info.
    /// </summary>
    const int warTeamLeader = 1;
    const int warTeamAssistant = 2;
    const int warTeamFormal = 3;
    const int warTeamAlternate = 4;
    const int viewerNone = 0;
    const int viewerMember = 1;
    const int viewerAssistant = 4;
    const int viewerLeader = 3;

    const int eventCreate = 1;
    const int eventInvite = 2;
    const int eventJoin = 3;
    const int eventKick = 4;

    static string playerName(PlayerFile p, uint uid)
    {
        if (uid == p.uid)
        {
            return p.name;
        }
        PlayerFile.OtherPlayer o = p.findPlayer(uid);
        return o == null ? string.Empty : o.name;
    }

    static void setMarinesId(PlayerFile p, uint uid, int id)
    {
        if (uid == p.uid)
        {
            p.marinesId = id;
        }
        else if (p.findPlayer(uid) != null)
        {
            p.findPlayer(uid).marinesId = id;
        }
    }

    static void addWarTeamEvent(PlayerFile p, PlayerFile.WarTeam team, int type, uint uid)
    {
        PlayerFile.WarTeamEvent e = new PlayerFile.WarTeamEvent();
        e.type = type;
        e.leaderName = playerName(p, team.leader);
        e.name = playerName(p, uid);
        e.time = now();
        team.events.Add(e);
    }

    /// <summary>
    /// Puts uid into the team as an alternate member and takes back its other applications.
    /// </summary>
    static void joinWarTeam(PlayerFile p, PlayerFile.WarTeam team, uint uid, int eventType)
    {
        PlayerFile.WarTeamMember m = new PlayerFile.WarTeamMember();
        m.uid = uid;
        m.state = warTeamAlternate;
        team.members.Add(m);
        setMarinesId(p, uid, team.id);
        foreach (PlayerFile.WarTeam t in p.warTeams)
        {
            t.applies.Remove(uid);
        }
        addWarTeamEvent(p, team, eventType, uid);
    }

    static PlayerFile.WarTeam myWarTeam(PlayerFile p)
    {
        return p.findWarTeam(p.marinesId);
    }

    static int myWarTeamState(PlayerFile p)
    {
        PlayerFile.WarTeam team = myWarTeam(p);
        PlayerFile.WarTeamMember me = team == null ? null : team.findMember(p.uid);
        return me == null ? 0 : me.state;
    }

    static uint warTeamFans(PlayerFile p, PlayerFile.WarTeam team)
    {
        return team.fans + (p.focusTeams.Contains(team.id) ? 1u : 0u);
    }

    /// <summary>
    /// After the login: the invitations of the file waiting for the player, and word of the
    /// applications waiting in the team he leads or assists.
    /// </summary>
    static void pushWarTeamNotices(ClientLink link)
    {
        PlayerFile p = link.player;
        foreach (PlayerFile.WarTeamInvite invite in p.warTeamInvites)
        {
            PlayerFile.WarTeam t = p.findWarTeam(invite.marinesId);
            if (t != null)
            {
                link.send(new Proto_MSG_MARINES_INVITE_INFO(t.id, t.name, playerName(p, invite.invitor), t.rank, t.score,
                    (uint)t.members.Count, warTeamFans(p, t), t.iconId));
            }
        }
        int state = myWarTeamState(p);
        if ((state == warTeamLeader || state == warTeamAssistant) && myWarTeam(p).applies.Count > 0)
        {
            link.send(new Proto_MSG_MARINES_APPLIES_NOTIFY());
        }
    }

    /// <summary>
    /// 402: the cost is taken and the team is formed at once with the player as its leader; the
    /// friends named are invited.
    /// </summary>
    static void warTeamCreate(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CREATE req = msg as Proto_MSG_MARINES_CREATE;
        PlayerFile p = link.player;
        int reason = -1;
        if (p.diamond < warTeamCost)
        {
            reason = 0;
        }
        else if (myWarTeam(p) != null)
        {
            reason = 2;
        }
        else if (string.IsNullOrEmpty(req.name) || p.warTeams.Exists(t => t.name == req.name))
        {
            reason = 3;
        }
        if (reason >= 0)
        {
            link.send(new Proto_MSG_MARINES_CREATE_ERROR(reason));
            return;
        }
        p.diamond -= warTeamCost;
        PlayerFile.WarTeam team = new PlayerFile.WarTeam();
        foreach (PlayerFile.WarTeam t in p.warTeams)
        {
            team.id = Math.Max(team.id, t.id);
        }
        team.id++;
        team.name = req.name;
        team.word = req.word;
        team.iconId = req.icon_id;
        team.createTime = now();
        PlayerFile.WarTeamMember leader = new PlayerFile.WarTeamMember();
        leader.uid = p.uid;
        leader.state = warTeamLeader;
        team.members.Add(leader);
        foreach (PlayerFile.WarTeam t in p.warTeams)
        {
            t.applies.Remove(p.uid);
        }
        p.warTeams.Add(team);
        p.marinesId = team.id;
        addWarTeamEvent(p, team, eventCreate, p.uid);
        foreach (Proto_MSG_MARINES_CREATE_count c in req.count)
        {
            if (p.findPlayer(c.uid) != null && !team.invited.Contains(c.uid))
            {
                team.invited.Add(c.uid);
            }
        }
        link.send(new Proto_MSG_PLAYER_DIAMOND(p.diamond));
        link.send(new Proto_MSG_MARINES_CREATE_MARINS_OK(team.id, 1));
    }

    /// <summary>
    /// 405: the application waits for the leader, or is taken at once where the team's leader takes
    /// every application (then APPLY_OK follows).
    /// </summary>
    static void warTeamJoin(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_JOIN req = msg as Proto_MSG_MARINES_JOIN;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = p.findWarTeam(req.marines_id);
        if (myWarTeam(p) != null)
        {
            link.send(new Proto_MSG_MARINES_JOIN_ERROR(0));
            return;
        }
        if (team == null || (p.leftTeamId == team.id && now() - p.leftTeamTime < warTeamRejoinSeconds))
        {
            link.send(new Proto_MSG_MARINES_JOIN_ERROR(1));
            return;
        }
        if (!team.applies.Contains(p.uid))
        {
            team.applies.Add(p.uid);
        }
        link.send(new Proto_MSG_MARINES_JOIN_OK(team.id));
        if (team.acceptApplies && team.members.Count < warTeamMaxMembers)
        {
            joinWarTeam(p, team, p.uid, eventJoin);
            link.send(new Proto_MSG_MARINES_APPLY_OK(team.id));
        }
    }

    /// <summary>
    /// 408: the teams still forming, a page at a time; a page past the end gives the last page.
    /// </summary>
    static void warTeamPrepareList(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_GET_PREPARE_LIST req = msg as Proto_MSG_MARINES_GET_PREPARE_LIST;
        PlayerFile p = link.player;
        List<PlayerFile.WarTeam> list = p.warTeams.FindAll(t => t.prepare);
        int maxPage = Math.Max(1, (list.Count + warTeamPageSize - 1) / warTeamPageSize);
        int page = Math.Min(Math.Max(req.page, 1), maxPage);
        List<Proto_MSG_MARINES_PREPARE_LIST_count> rows = new List<Proto_MSG_MARINES_PREPARE_LIST_count>();
        for (int i = (page - 1) * warTeamPageSize; i < list.Count && i < page * warTeamPageSize; i++)
        {
            PlayerFile.WarTeam t = list[i];
            uint end = t.createTime + warTeamPrepareSeconds;
            PlayerFile.OtherPlayer leader = p.findPlayer(t.leader);
            rows.Add(new Proto_MSG_MARINES_PREPARE_LIST_count(t.id, t.name, playerName(p, t.leader), leader == null ? p.score : leader.score,
                t.members.Count + t.applies.Count, end > now() ? end - now() : 0, t.iconId, t.applies.Contains(p.uid) ? 1 : 0));
        }
        link.send(new Proto_MSG_MARINES_PREPARE_LIST(page, maxPage, rows.ToArray()));
    }

    /// <summary>
    /// 410: by id when the text is a number, else every team whose name holds the text.
    /// </summary>
    static void warTeamFind(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_FIND req = msg as Proto_MSG_MARINES_FIND;
        PlayerFile p = link.player;
        string text = req.name.Trim();
        int id;
        bool byId = int.TryParse(text, out id);
        List<Proto_MSG_MARINES_FIND_RESULT_count> rows = new List<Proto_MSG_MARINES_FIND_RESULT_count>();
        foreach (PlayerFile.WarTeam t in p.warTeams)
        {
            if (byId ? t.id == id : (text.Length > 0 && t.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                rows.Add(new Proto_MSG_MARINES_FIND_RESULT_count(t.id, t.name, t.word, t.rank, t.score, (uint)t.members.Count, warTeamFans(p, t), t.iconId));
            }
        }
        link.send(new Proto_MSG_MARINES_FIND_RESULT(rows.ToArray()));
    }

    /// <summary>
    /// 412: the leader kicks anyone but himself, an assistant only the plain members.
    /// </summary>
    static void warTeamKick(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_KICK_PLAYER req = msg as Proto_MSG_MARINES_KICK_PLAYER;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        PlayerFile.WarTeamMember target = team == null ? null : team.findMember(req.uid);
        int state = myWarTeamState(p);
        if (target == null)
        {
            link.send(new Proto_MSG_MARINES_KICK_ERROR(Proto_MSG_MARINES_KICK_ERROR.reason_not_in_marines));
            return;
        }
        if (target.uid == p.uid || (state != warTeamLeader && (state != warTeamAssistant || target.state <= warTeamAssistant)))
        {
            link.send(new Proto_MSG_MARINES_KICK_ERROR(Proto_MSG_MARINES_KICK_ERROR.reason_no_power));
            return;
        }
        addWarTeamEvent(p, team, eventKick, target.uid);
        team.members.Remove(target);
        setMarinesId(p, target.uid, 0);
        link.send(new Proto_MSG_MARINES_KICK_OK(target.uid));
    }

    /// <summary>
    /// 415: answer 0 takes the applicant in, any other answer turns him away.
    /// </summary>
    static void warTeamReplyApply(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_REPLY_APPLIES req = msg as Proto_MSG_MARINES_REPLY_APPLIES;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        PlayerFile.OtherPlayer o = p.findPlayer(req.uid);
        int state = myWarTeamState(p);
        int reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_ok;
        if (state != warTeamLeader && state != warTeamAssistant)
        {
            reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_no_power;
        }
        else if (team.findMember(req.uid) != null)
        {
            reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_applit_in_self;
        }
        else if (!team.applies.Contains(req.uid) || o == null)
        {
            reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_not_in_applit;
        }
        else if (req.answer == 0 && o.marinesId != 0)
        {
            team.applies.Remove(req.uid);
            reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_applit_in_other;
        }
        else if (req.answer == 0 && team.members.Count >= warTeamMaxMembers)
        {
            reason = Proto_MSG_MARINES_REPLY_RESPONSE.reason_full;
        }
        else if (req.answer == 0)
        {
            joinWarTeam(p, team, req.uid, eventJoin);
        }
        else
        {
            team.applies.Remove(req.uid);
        }
        link.send(new Proto_MSG_MARINES_REPLY_RESPONSE(reason, req.uid));
    }

    static void warTeamGetApplies(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        List<Proto_MSG_MARINES_APPLIES_count> rows = new List<Proto_MSG_MARINES_APPLIES_count>();
        if (team != null)
        {
            foreach (uint uid in team.applies)
            {
                PlayerFile.OtherPlayer o = p.findPlayer(uid);
                if (o != null)
                {
                    rows.Add(new Proto_MSG_MARINES_APPLIES_count(o.uid, o.name, o.face, o.pictureId, o.sex, o.dan, o.score));
                }
            }
        }
        link.send(new Proto_MSG_MARINES_APPLIES(rows.ToArray()));
    }

    /// <summary>
    /// 419: state is the viewer's post in the team shown: 0 none, 1 member, 4 assistant (the state
    /// the client's team panel offers resigning for), 3 leader.
    /// </summary>
    static void warTeamGetInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_GET_INFO req = msg as Proto_MSG_MARINES_GET_INFO;
        PlayerFile p = link.player;
        PlayerFile.WarTeam t = p.findWarTeam(req.marines_id);
        if (t == null)
        {
            GameServer.log("no war team " + req.marines_id);
            return;
        }
        PlayerFile.WarTeamMember me = t.findMember(p.uid);
        int viewer = me == null ? viewerNone : me.state == warTeamLeader ? viewerLeader : me.state == warTeamAssistant ? viewerAssistant : viewerMember;
        link.send(new Proto_MSG_MARINES_INFO(t.id, t.iconId, t.name, t.word, t.rank, t.score, (uint)t.members.Count, warTeamFans(p, t),
            t.leader, viewer, p.focusTeams.Contains(t.id) ? 1 : 0));
    }

    static void warTeamChangeLeader(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CHANGE_LEADER req = msg as Proto_MSG_MARINES_CHANGE_LEADER;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        PlayerFile.WarTeamMember target = team == null ? null : team.findMember(req.uid);
        if (myWarTeamState(p) != warTeamLeader || target == null || target.uid == p.uid)
        {
            link.send(new Proto_MSG_MARINES_CHANGE_LEADER_ERROR());
            return;
        }
        team.findMember(p.uid).state = warTeamFormal;
        target.state = warTeamLeader;
        link.send(new Proto_MSG_MARINES_CHANGE_LEADER_OK(target.uid));
    }

    /// <summary>
    /// 424: the leader and the assistants change the name and the words; reason 3 is success.
    /// </summary>
    static void warTeamChangeInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CHANGE_INFO req = msg as Proto_MSG_MARINES_CHANGE_INFO;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        int state = myWarTeamState(p);
        if (state != warTeamLeader && state != warTeamAssistant)
        {
            link.send(new Proto_MSG_MARINES_CHANGE_INFO_RESULT(0));
            return;
        }
        if (p.warTeams.Exists(t => t != team && t.name == req.name))
        {
            link.send(new Proto_MSG_MARINES_CHANGE_INFO_RESULT(2));
            return;
        }
        team.name = req.name;
        team.word = req.word;
        link.send(new Proto_MSG_MARINES_CHANGE_INFO_RESULT(3));
    }

    /// <summary>
    /// 426: the friends are invited; they answer in their own time, not here.
    /// </summary>
    static void warTeamInvite(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_INVITE req = msg as Proto_MSG_MARINES_INVITE;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        if (team == null)
        {
            return;
        }
        foreach (Proto_MSG_MARINES_INVITE_count c in req.count)
        {
            if (p.findPlayer(c.uid) != null && !team.invited.Contains(c.uid))
            {
                team.invited.Add(c.uid);
            }
        }
    }

    /// <summary>
    /// 428: answer 1 takes the invitation, 0 turns it down; either way it is gone.
    /// </summary>
    static void warTeamReplyInvite(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_REPLY_INVITE req = msg as Proto_MSG_MARINES_REPLY_INVITE;
        PlayerFile p = link.player;
        PlayerFile.WarTeamInvite invite = p.warTeamInvites.Find(i => i.marinesId == req.marines_id);
        PlayerFile.WarTeam team = p.findWarTeam(req.marines_id);
        p.warTeamInvites.Remove(invite);
        if (req.answer != 1 || invite == null || team == null)
        {
            return;
        }
        if (myWarTeam(p) != null)
        {
            link.send(new Proto_MSG_MARINES_REPLY_INVITE_ANSWER(Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_been_marinesed));
            return;
        }
        if (team.members.Count >= warTeamMaxMembers)
        {
            link.send(new Proto_MSG_MARINES_REPLY_INVITE_ANSWER(Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_full));
            return;
        }
        joinWarTeam(p, team, p.uid, eventInvite);
        link.send(new Proto_MSG_MARINES_REPLY_INVITE_ANSWER(Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_ok));
    }

    /// <summary>
    /// 430: a member leaves; the leader dissolves instead. The team left can't be joined again within
    /// the hour.
    /// </summary>
    static void warTeamExit(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        if (team == null || myWarTeamState(p) == warTeamLeader)
        {
            link.send(new Proto_MSG_MARINES_EXIT_OK(Proto_MSG_MARINES_EXIT_OK.reason_exit_forbid));
            return;
        }
        team.members.Remove(team.findMember(p.uid));
        p.marinesId = 0;
        p.leftTeamId = team.id;
        p.leftTeamTime = now();
        link.send(new Proto_MSG_MARINES_EXIT_OK(Proto_MSG_MARINES_EXIT_OK.result_ok));
    }

    /// <summary>
    /// 431: the leader dissolves the team; every member is without one.
    /// </summary>
    static void warTeamDissolve(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        if (team == null || myWarTeamState(p) != warTeamLeader)
        {
            link.send(new Proto_MSG_MARINES_DISSOLVE_ERROR());
            return;
        }
        foreach (PlayerFile.WarTeamMember m in team.members)
        {
            setMarinesId(p, m.uid, 0);
        }
        p.warTeams.Remove(team);
        p.focusTeams.Remove(team.id);
        link.send(new Proto_MSG_MARINES_DISSOLVE_RESULT());
    }

    /// <summary>
    /// 433: the player of the file is online; the others as their state in the file.
    /// </summary>
    static void warTeamMembers(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_REQUEST_SEND_MEMBER req = msg as Proto_MSG_MARINES_REQUEST_SEND_MEMBER;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = p.findWarTeam(req.marines_id);
        List<Proto_MSG_MARINES_SEND_MEMBER_count> rows = new List<Proto_MSG_MARINES_SEND_MEMBER_count>();
        if (team != null)
        {
            foreach (PlayerFile.WarTeamMember m in team.members)
            {
                PlayerFile.OtherPlayer o = p.findPlayer(m.uid);
                if (m.uid == p.uid)
                {
                    rows.Add(new Proto_MSG_MARINES_SEND_MEMBER_count(p.uid, p.name, p.sex, p.face.ToString(), p.pictureId, p.dan, p.score, m.active, 1, 0, m.state));
                }
                else if (o != null)
                {
                    rows.Add(new Proto_MSG_MARINES_SEND_MEMBER_count(o.uid, o.name, o.sex, o.face, o.pictureId, o.dan, o.score, m.active, o.state != 0 ? 1 : 0, m.offline, m.state));
                }
            }
        }
        link.send(new Proto_MSG_MARINES_SEND_MEMBER(rows.ToArray()));
    }

    /// <summary>
    /// 434: the teams the player follows.
    /// </summary>
    static void warTeamFans(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        List<Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count> rows = new List<Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count>();
        foreach (int id in p.focusTeams)
        {
            PlayerFile.WarTeam t = p.findWarTeam(id);
            if (t != null)
            {
                rows.Add(new Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count(t.id, t.name, t.rank, t.score, (uint)t.members.Count, warTeamFans(p, t), t.iconId));
            }
        }
        link.send(new Proto_MSG_MARINES_SEND_MARINES_TO_FANS(rows.ToArray()));
    }

    /// <summary>
    /// 438: the team's events, the latest first.
    /// </summary>
    static void warTeamEvents(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_EVENT req = msg as Proto_MSG_MARINES_EVENT;
        PlayerFile.WarTeam team = link.player.findWarTeam(req.marines_id);
        List<Proto_MSG_MARINES_SEND_EVENT_count> rows = new List<Proto_MSG_MARINES_SEND_EVENT_count>();
        if (team != null)
        {
            for (int i = team.events.Count - 1; i >= 0; i--)
            {
                PlayerFile.WarTeamEvent e = team.events[i];
                rows.Add(new Proto_MSG_MARINES_SEND_EVENT_count(e.type, e.leaderName, e.name, e.time));
            }
        }
        link.send(new Proto_MSG_MARINES_SEND_EVENT(rows.ToArray()));
    }

    /// <summary>
    /// 442: focus 1 follows the team, 0 stops following it.
    /// </summary>
    static void warTeamFocus(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_FOCUS req = msg as Proto_MSG_MARINES_FOCUS;
        PlayerFile p = link.player;
        if (p.findWarTeam(req.marines_id) == null)
        {
            GameServer.log("no war team " + req.marines_id);
            return;
        }
        p.focusTeams.Remove(req.marines_id);
        if (req.focus == 1)
        {
            p.focusTeams.Add(req.marines_id);
        }
        link.send(new Proto_MSG_MARINES_FOCUS_OK(req.focus == 1 ? Proto_MSG_MARINES_FOCUS_OK.reason_care_ok : Proto_MSG_MARINES_FOCUS_OK.reason_uncare_ok));
    }

    /// <summary>
    /// 452: the leader makes a member assistant (appoint 0) or a formal member again (1); the team
    /// hears of it.
    /// </summary>
    static void warTeamAppoint(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MARINES_APPOINT_ASSISTANT req = msg as Proto_MSG_MARINES_APPOINT_ASSISTANT;
        PlayerFile p = link.player;
        PlayerFile.WarTeam team = myWarTeam(p);
        PlayerFile.WarTeamMember target = team == null ? null : team.findMember(req.uid);
        if (myWarTeamState(p) != warTeamLeader || target == null || target.uid == p.uid)
        {
            link.send(new Proto_MSG_MARINES_APPOINT_RESPONSE(1, req.uid));
            return;
        }
        if (req.appoint == 0 && target.state != warTeamAssistant && team.members.FindAll(m => m.state == warTeamAssistant).Count >= warTeamMaxAssistants)
        {
            link.send(new Proto_MSG_MARINES_APPOINT_RESPONSE(2, req.uid));
            return;
        }
        target.state = req.appoint == 0 ? warTeamAssistant : warTeamFormal;
        link.send(new Proto_MSG_MARINES_APPOINT_RESPONSE(0, req.uid));
        link.send(new Proto_MSG_MARINES_APPOINT_NOTICE(req.appoint == 0 ? 0 : 1, req.uid, playerName(p, req.uid)));
    }

    /// <summary>
    /// 455: an assistant steps down to a formal member.
    /// </summary>
    static void warTeamResign(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        if (myWarTeamState(p) != warTeamAssistant)
        {
            link.send(new Proto_MSG_MARINES_RESIGN_RESPONSE(1));
            return;
        }
        myWarTeam(p).findMember(p.uid).state = warTeamFormal;
        link.send(new Proto_MSG_MARINES_RESIGN_RESPONSE(0));
    }
}
