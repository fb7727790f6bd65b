// Stand-in for the game server (stubs/GameServer): not the game's server. The social handlers: follows,
// fans and the blacklist, finding a player, the profile and its message board, and the rankings,
// computed from the player file's other players.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// The list types of FRIEND_GET_LIST, as PlayerFriendMan.requestData sends them; 7 is the
    /// followed players with no war team (the war team's invitations).
    /// </summary>
    const int friendListFans = 1;
    const int friendListFollows = 2;
    const int friendListShields = 4;
    const int friendListNoWarTeam = 7;
    const int friendPageSize = 8;

    static List<PlayerFile.OtherPlayer> friendList(PlayerFile p, int type)
    {
        List<PlayerFile.OtherPlayer> list = new List<PlayerFile.OtherPlayer>();
        foreach (PlayerFile.OtherPlayer o in p.players)
        {
            bool follow = p.follows.Contains(o.uid);
            if ((type == friendListFans && o.fan) || (type == friendListFollows && follow)
                || (type == friendListShields && p.shielded.Contains(o.uid))
                || (type == friendListNoWarTeam && follow && o.marinesId == 0))
            {
                list.Add(o);
            }
        }
        return list;
    }

    /// <summary>
    /// One page of a list; a page past the end gives the last page.
    /// </summary>
    static void getFriendList(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_FRIEND_GET_LIST req = msg as Proto_MSG_FRIEND_GET_LIST;
        PlayerFile p = link.player;
        List<PlayerFile.OtherPlayer> list = friendList(p, req.type);
        int totalPage = Math.Max(1, (list.Count + friendPageSize - 1) / friendPageSize);
        int page = Math.Min(Math.Max(req.page, 1), totalPage);
        List<Proto_MSG_FRIEND_INFO_count> rows = new List<Proto_MSG_FRIEND_INFO_count>();
        for (int i = (page - 1) * friendPageSize; i < list.Count && i < page * friendPageSize; i++)
        {
            PlayerFile.OtherPlayer o = list[i];
            int mutual = o.fan && p.follows.Contains(o.uid) ? 1 : 0;
            rows.Add(new Proto_MSG_FRIEND_INFO_count(o.uid, o.name, o.sex, o.face, o.pictureId, o.dan, o.score, o.state, mutual));
        }
        link.send(new Proto_MSG_FRIEND_INFO(req.type, page, totalPage, (uint)friendList(p, friendListFans).Count,
            (uint)friendList(p, friendListFollows).Count, (uint)friendList(p, friendListShields).Count, rows.ToArray()));
    }

    static void follow(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_FRIEND_FOLLOW req = msg as Proto_MSG_FRIEND_FOLLOW;
        PlayerFile p = link.player;
        if (p.findPlayer(req.uid) == null)
        {
            GameServer.log("no player " + req.uid);
            return;
        }
        if (!p.follows.Contains(req.uid))
        {
            p.follows.Add(req.uid);
        }
        p.follow = p.follows.Count;
        link.send(new Proto_MSG_FRIEND_FOLLOW_OK(req.uid));
    }

    static void unfollow(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_FRIEND_REMOVE_FRIEND req = msg as Proto_MSG_FRIEND_REMOVE_FRIEND;
        PlayerFile p = link.player;
        p.follows.Remove(req.uid);
        p.follow = p.follows.Count;
        link.send(new Proto_MSG_FRIEND_REMOVE_OK(req.uid));
    }

    /// <summary>
    /// By id when the text is a number, else every player whose name holds the text; the player of
    /// the file is not among the results.
    /// </summary>
    static void findFriend(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_FRIEND_FIND_FRIEND req = msg as Proto_MSG_FRIEND_FIND_FRIEND;
        PlayerFile p = link.player;
        string text = req.name.Trim();
        uint uid;
        bool byId = uint.TryParse(text, out uid);
        List<Proto_MSG_FRIEND_FIND_RESULT_count> rows = new List<Proto_MSG_FRIEND_FIND_RESULT_count>();
        foreach (PlayerFile.OtherPlayer o in p.players)
        {
            if (byId ? o.uid == uid : (text.Length > 0 && o.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                int isFollow = p.follows.Contains(o.uid) ? 1 : 0;
                rows.Add(new Proto_MSG_FRIEND_FIND_RESULT_count(o.uid, o.name, o.sex, o.face, o.pictureId, o.dan, o.score, isFollow));
            }
        }
        link.send(new Proto_MSG_FRIEND_FIND_RESULT(rows.ToArray()));
    }

    /// <summary>
    /// Puts a player on the blacklist or takes him off it (state 1: on it). A blacklisted player is
    /// no longer followed. The whole blacklist follows, as after the login.
    /// </summary>
    static void shieldUser(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_SHIELD_USER req = msg as Proto_MSG_SNS_SHIELD_USER;
        PlayerFile p = link.player;
        int state;
        if (p.shielded.Remove(req.uid))
        {
            state = 0;
        }
        else
        {
            p.shielded.Add(req.uid);
            p.follows.Remove(req.uid);
            p.follow = p.follows.Count;
            state = 1;
        }
        link.send(new Proto_MSG_SNS_SHIELD_USER_OK(req.uid, state));
        getShieldUser(link, msg);
    }

    /// <summary>
    /// The rank types of RANK_GET_INFO: 3 by level (the score, which the level is read from), 4 the
    /// war teams, 5 by tier (the dan stars).
    /// </summary>
    const int rankWarTeam = 4;
    const int rankTier = 5;
    const int rankSize = 50;

    /// <summary>
    /// The player of the file and the other players, highest first; equal values keep the file's
    /// order.
    /// </summary>
    static void getRankInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_RANK_GET_INFO req = msg as Proto_MSG_RANK_GET_INFO;
        PlayerFile p = link.player;
        if (req.type == rankWarTeam)
        {
            getWarTeamRank(link);
            return;
        }
        List<Proto_MSG_RANK_INFO_count> rows = new List<Proto_MSG_RANK_INFO_count>();
        rows.Add(new Proto_MSG_RANK_INFO_count(0, p.uid, p.roleId, p.name, p.face.ToString(), p.sex, p.lv, 0,
            req.type == rankTier ? p.dan : p.score, p.desc, p.dan, p.pictureId));
        foreach (PlayerFile.OtherPlayer o in p.players)
        {
            rows.Add(new Proto_MSG_RANK_INFO_count(0, o.uid, o.roleId, o.name, o.face, o.sex, o.lv, o.power,
                req.type == rankTier ? o.dan : o.score, o.desc, o.dan, o.pictureId));
        }
        List<Proto_MSG_RANK_INFO_count> ranked = new List<Proto_MSG_RANK_INFO_count>();
        foreach (Proto_MSG_RANK_INFO_count row in rows)
        {
            int i = ranked.FindIndex(r => r.value < row.value);
            ranked.Insert(i < 0 ? ranked.Count : i, row);
        }
        if (ranked.Count > rankSize)
        {
            ranked.RemoveRange(rankSize, ranked.Count - rankSize);
        }
        for (int i = 0; i < ranked.Count; i++)
        {
            ranked[i].rank = i + 1;
        }
        link.send(new Proto_MSG_RANK_INFO(req.type, ranked.ToArray()));
    }

    /// <summary>
    /// The war teams formed (not those still being prepared), highest score first, with their
    /// leaders.
    /// </summary>
    static void getWarTeamRank(ClientLink link)
    {
        PlayerFile p = link.player;
        List<PlayerFile.WarTeam> ranked = new List<PlayerFile.WarTeam>();
        foreach (PlayerFile.WarTeam team in p.warTeams)
        {
            if (team.prepare)
            {
                continue;
            }
            int i = ranked.FindIndex(t => t.score < team.score);
            ranked.Insert(i < 0 ? ranked.Count : i, team);
        }
        if (ranked.Count > rankSize)
        {
            ranked.RemoveRange(rankSize, ranked.Count - rankSize);
        }
        List<Proto_MSG_RANK_MARINES_INFO_count> rows = new List<Proto_MSG_RANK_MARINES_INFO_count>();
        for (int i = 0; i < ranked.Count; i++)
        {
            PlayerFile.WarTeam team = ranked[i];
            uint leader = team.leader;
            PlayerFile.OtherPlayer o = p.findPlayer(leader);
            string face = o != null ? o.face : p.faceUrl;
            int sex = o != null ? o.sex : p.sex;
            rows.Add(new Proto_MSG_RANK_MARINES_INFO_count(i + 1, (uint)team.id, team.name, team.iconId, team.score,
                leader, playerName(p, leader), face, sex));
        }
        link.send(new Proto_MSG_RANK_MARINES_INFO(rows.ToArray()));
    }

    /// <summary>
    /// The base info of another player, as GET_BASE_INFO gives it for a uid not the player's own.
    /// </summary>
    static void getOtherBaseInfo(ClientLink link, uint uid)
    {
        PlayerFile p = link.player;
        PlayerFile.OtherPlayer o = p.findPlayer(uid);
        if (o == null)
        {
            GameServer.log("no player " + uid);
            return;
        }
        bool follow = p.follows.Contains(uid);
        bool liked = p.match.liked.Contains(uid);
        Proto_MSG_PLAYER_BASE_INFO info = new Proto_MSG_PLAYER_BASE_INFO();
        info.uid = o.uid;
        info.marines_id = o.marinesId;
        info.name = o.name;
        info.desc = o.desc;
        info.like = o.like + (liked ? 1 : 0);
        info.liked = liked ? 1 : 0;
        info.follow = o.follow + (o.fan ? 1 : 0);
        info.fans = o.fans + (follow ? 1 : 0);
        info.lv = o.lv;
        info.role_id = o.roleId;
        info.region = o.region;
        info.sex = o.sex;
        info.picture_id = o.pictureId;
        info.dan = o.dan;
        info.score = o.score;
        info.face_url = o.face;
        info.skin_count = new Proto_MSG_PLAYER_BASE_INFO_skin_count[0];
        info.backup_name = o.remark;
        info.online_state = o.state;
        info.is_follow = follow ? 1 : 0;
        link.send(info);
    }

    /// <summary>
    /// The signature; the client asks for the base info again on the answer.
    /// </summary>
    static void updateMood(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_UPDATE_MOOD req = msg as Proto_MSG_PLAYER_UPDATE_MOOD;
        link.player.desc = req.desc;
        link.send(new Proto_MSG_PLAYER_UPDATE_MOOD_OK());
    }

    /// <summary>
    /// type is the place of the picked face in the client's list, url its picture.
    /// </summary>
    static void changeFace(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_CHANGE_FACE req = msg as Proto_MSG_PLAYER_CHANGE_FACE;
        link.player.face = req.type;
        link.player.faceUrl = req.url;
        link.send(new Proto_MSG_PLAYER_CHANGE_FACE_OK(req.type, req.url));
    }

    /// <summary>
    /// A remark name is given to a followed player only (res 1 otherwise).
    /// </summary>
    static void setBackupName(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_SET_BACKUP_NAME req = msg as Proto_MSG_PLAYER_SET_BACKUP_NAME;
        PlayerFile.OtherPlayer o = link.player.findPlayer(req.uid);
        if (o == null || !link.player.follows.Contains(req.uid))
        {
            link.send(new Proto_MSG_PLAYER_SET_BACKUP_RESULT(1, req.name));
            return;
        }
        o.remark = req.name;
        link.send(new Proto_MSG_PLAYER_SET_BACKUP_RESULT(0, req.name));
    }

    static void cancelLike(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_CANCEL_LIKE req = msg as Proto_MSG_PLAYER_CANCEL_LIKE;
        if (link.player.match.liked.Remove(req.uid))
        {
            link.send(new Proto_MSG_PLAYER_CANCEL_LIKE_OK(req.uid));
        }
    }

    static void getBattleInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_GET_BATTLE_INFO req = msg as Proto_MSG_PLAYER_GET_BATTLE_INFO;
        PlayerFile p = link.player;
        PlayerFile.Record r = p.record;
        int lv = p.lv;
        if (req.uid != p.uid)
        {
            PlayerFile.OtherPlayer o = p.findPlayer(req.uid);
            if (o == null)
            {
                GameServer.log("no player " + req.uid);
                return;
            }
            r = o.record;
            lv = o.lv;
        }
        List<Proto_MSG_PLAYER_BATTLE_INFO_count> rows = new List<Proto_MSG_PLAYER_BATTLE_INFO_count>();
        foreach (PlayerFile.RecentBattle b in r.recent)
        {
            rows.Add(new Proto_MSG_PLAYER_BATTLE_INFO_count(b.name, b.face, b.rank, b.num, b.kill, b.multiKill, b.die, b.score));
        }
        link.send(new Proto_MSG_PLAYER_BATTLE_INFO(r.allBattle, r.allMvp, r.onceKill, r.onceMultiKill, r.onceScore,
            r.averageScore, r.allKill, lv, rows.ToArray()));
    }

    /// <summary>
    /// The board of target, oldest message first; a reported message is no longer shown.
    /// </summary>
    static void sendLeaveMessages(ClientLink link, uint target)
    {
        PlayerFile p = link.player;
        List<Proto_MSG_SNS_GET_LEAVE_MSG_OK_count> rows = new List<Proto_MSG_SNS_GET_LEAVE_MSG_OK_count>();
        foreach (PlayerFile.LeaveMessage m in p.leaveMessages)
        {
            if (m.target != target || m.reported)
            {
                continue;
            }
            PlayerFile.OtherPlayer o = p.findPlayer(m.uid);
            string name = o != null ? o.name : p.name;
            string face = o != null ? o.face : p.faceUrl;
            int sex = o != null ? o.sex : p.sex;
            rows.Add(new Proto_MSG_SNS_GET_LEAVE_MSG_OK_count(m.id, m.uid, name, face, sex, m.content, m.likes, m.liked ? 1 : 0));
        }
        link.send(new Proto_MSG_SNS_GET_LEAVE_MSG_OK(target, rows.ToArray()));
    }

    static void getLeaveMessages(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_GET_LEAVE_MSG req = msg as Proto_MSG_SNS_GET_LEAVE_MSG;
        sendLeaveMessages(link, req.target_id);
    }

    static void leaveMessage(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_LEAVE_MSG req = msg as Proto_MSG_SNS_LEAVE_MSG;
        PlayerFile p = link.player;
        PlayerFile.LeaveMessage m = new PlayerFile.LeaveMessage();
        foreach (PlayerFile.LeaveMessage old in p.leaveMessages)
        {
            m.id = Math.Max(m.id, old.id);
        }
        m.id++;
        m.target = req.target_id;
        m.uid = p.uid;
        m.content = req.content;
        p.leaveMessages.Add(m);
        sendLeaveMessages(link, req.target_id);
    }

    /// <summary>
    /// A message is liked once, and not by its writer.
    /// </summary>
    static void likeLeaveMessage(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_LIKE_LEAVE_MSG req = msg as Proto_MSG_SNS_LIKE_LEAVE_MSG;
        PlayerFile.LeaveMessage m = link.player.leaveMessages.Find(l => l.id == req.id && l.target == req.target_id);
        if (m == null || m.uid == link.player.uid || m.liked)
        {
            return;
        }
        m.liked = true;
        m.likes++;
        link.send(new Proto_MSG_SNS_LIKE_LEAVE_MSG_OK(req.target_id));
    }

    /// <summary>
    /// The player deletes the messages on his own board and those he wrote.
    /// </summary>
    static void deleteLeaveMessage(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_DELETE_MSG req = msg as Proto_MSG_SNS_DELETE_MSG;
        PlayerFile p = link.player;
        PlayerFile.LeaveMessage m = p.leaveMessages.Find(l => l.id == req.id && l.target == req.target_id);
        if (m == null || (m.target != p.uid && m.uid != p.uid))
        {
            return;
        }
        p.leaveMessages.Remove(m);
        link.send(new Proto_MSG_SNS_DELETE_OK());
    }

    static void reportLeaveMessage(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_REPORT_MSG req = msg as Proto_MSG_SNS_REPORT_MSG;
        PlayerFile.LeaveMessage m = link.player.leaveMessages.Find(l => l.id == req.id && l.uid == req.uid);
        if (m == null || m.uid == link.player.uid)
        {
            return;
        }
        m.reported = true;
        link.send(new Proto_MSG_SNS_REPORT_OK());
    }

    /// <summary>
    /// The short info of the player, of another player or of a bot (the skin in use, for the player
    /// only).
    /// </summary>
    static void getSnsPlayerInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SNS_GET_PLAYER_INFO req = msg as Proto_MSG_SNS_GET_PLAYER_INFO;
        PlayerFile p = link.player;
        if (req.uid == p.uid)
        {
            List<Proto_MSG_SNS_PLAYER_INFO_skins> skins = new List<Proto_MSG_SNS_PLAYER_INFO_skins>();
            foreach (PlayerFile.Skin skin in p.skins)
            {
                if (skin.use != 0)
                {
                    skins.Add(new Proto_MSG_SNS_PLAYER_INFO_skins(skin.id));
                }
            }
            link.send(new Proto_MSG_SNS_PLAYER_INFO(p.uid, p.name, p.sex, p.dan, p.pictureId, p.faceUrl, p.region, skins.ToArray()));
            return;
        }
        PlayerFile.OtherPlayer o = p.findPlayer(req.uid);
        PlayerFile.Bot bot = p.bots.Find(b => b.uid == req.uid);
        if (o == null && bot != null)
        {
            link.send(new Proto_MSG_SNS_PLAYER_INFO(bot.uid, bot.name, bot.sex, 0, 0, string.Empty, string.Empty, new Proto_MSG_SNS_PLAYER_INFO_skins[0]));
            return;
        }
        if (o == null)
        {
            GameServer.log("no player " + req.uid);
            return;
        }
        link.send(new Proto_MSG_SNS_PLAYER_INFO(o.uid, o.name, o.sex, o.dan, o.pictureId, o.face, o.region, new Proto_MSG_SNS_PLAYER_INFO_skins[0]));
    }
}
