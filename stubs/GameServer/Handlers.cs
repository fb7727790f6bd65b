// Stand-in for the game server (stubs/GameServer): not the game's server. Handlers: one per request id,
// each reading the request with the game's own message class and answering with the messages the
// client's handlers wait for, computed from the in-memory player (link.player). A request that changes
// the player changes that copy. To answer a new request, add its method and its line in the table.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    public delegate void HandleDelegate(ClientLink link, ProtoDataClass msg);

    /// <summary>
    /// Reasons of SET_SEX_NAME_ERROR, as the client shows them.
    /// </summary>
    const int nameErrorUsed = 1;
    const int nameErrorIllegal = 2;
    const int nameErrorNoCard = 3;
    const int nameErrorSex = 4;
    const int maxNameLen = 14;
    /// <summary>
    /// The rename card, the item a role that has a name spends on each rename.
    /// </summary>
    const int renameCard = 10;

    public static readonly Dictionary<uint, HandleDelegate> handlers = new Dictionary<uint, HandleDelegate>
    {
        { 1, login },
        { 3, getTime },
        { 5, getGuidStep },
        { 7, setGuidStep },
        { 61, getChat },
        { 62, loginChat },
        { 65, enterActiveCode },
        { 101, getBaseInfo },
        { 104, setSexName },
        { 135, changeFace },
        { 155, updateMood },
        { 160, playerLike },
        { 162, cancelLike },
        { 164, getBattleInfo },
        { 167, getSignInfo },
        { 169, sign },
        { 171, setBackupName },
        { 301, getAchiveList },
        { 303, getAchiveReward },
        { 203, mallBuy },
        { 402, warTeamCreate },
        { 405, warTeamJoin },
        { 408, warTeamPrepareList },
        { 410, warTeamFind },
        { 412, warTeamKick },
        { 415, warTeamReplyApply },
        { 418, warTeamGetApplies },
        { 419, warTeamGetInfo },
        { 421, warTeamChangeLeader },
        { 424, warTeamChangeInfo },
        { 426, warTeamInvite },
        { 428, warTeamReplyInvite },
        { 430, warTeamExit },
        { 431, warTeamDissolve },
        { 433, warTeamMembers },
        { 434, warTeamFans },
        { 438, warTeamEvents },
        { 442, warTeamFocus },
        { 452, warTeamAppoint },
        { 455, warTeamResign },
        { 501, getSkinList },
        { 503, skinUse },
        { 551, getMakeItemsInfo },
        { 553, getResearchInfo },
        { 555, openBox },
        { 557, makeSkin },
        { 560, beginResearch },
        { 561, getTimeBoxInfo },
        { 563, openTimeBox },
        { 565, getStarBoxInfo },
        { 567, openStarBox },
        { 641, chatToWorld },
        { 642, chatToBattle },
        { 643, chatToOther },
        { 644, chatToTeam },
        { 651, gmCmd },
        { 661, getMailUnread },
        { 663, getMailList },
        { 665, readMail },
        { 667, getMailAttach },
        { 681, getFriendList },
        { 683, follow },
        { 690, getFriendApplyInfo },
        { 692, findFriend },
        { 696, unfollow },
        { 701, getLeaveMessages },
        { 703, leaveMessage },
        { 704, likeLeaveMessage },
        { 706, deleteLeaveMessage },
        { 708, shieldUser },
        { 711, getShieldUser },
        { 712, reportLeaveMessage },
        { 716, getSnsPlayerInfo },
        { 801, teamGetList },
        { 803, teamCreate },
        { 805, teamGetCanInvite },
        { 807, teamInvite },
        { 809, teamJoin },
        { 815, teamExit },
        { 817, teamGetInfo },
        { 818, teamGetInfo },
        { 819, teamMatch },
        { 821, teamCancelMatch },
        { 901, getEquipList },
        { 903, equipUpgrade },
        { 905, doEquip },
        { 914, manualUnlockTank },
        { 917, getTankUnlockList },
        { 1251, getRankInfo },
        { 1701, requestEnter },
        { 1705, playerMove },
        { 1714, battleHeart },
        { 1717, leaveDungeon },
        { 1721, castSkill },
        { 1727, shootState },
        { 1742, battleHeart },
        { 1751, battleEmotion },
        { 1801, pvpJoin },
        { 1804, pvpCancel },
        { 1812, watchInfo },
        { 1816, watchEnter },
        { 1818, watchJoinBattle },
        { 1820, watchExit },
        { 1826, selTank },
        { 1829, setTankState },
        { 1831, getBattleSizeInfo },
    };

    static uint now()
    {
        return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Any account logs in as the player of the file; the rest of the link goes to the data port.
    /// The web config, the war team notices, the server's notices and the skin list follow the login.
    /// A closed server or a banned account answers the closure or the ban instead.
    /// </summary>
    static void login(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SYS_LOGIN req = msg as Proto_MSG_SYS_LOGIN;
        GameServer.log("login " + req.account + " from " + link.remote);
        ProtoDataClass refusal = link.player.closed ? new Proto_MSG_SYS_SERVER_CLOSE(link.player.reopenTime)
            : link.player.banEnd > now() ? new Proto_MSG_SYS_ACC_BAN(link.player.banEnd) : null;
        if (refusal != null)
        {
            // The client sends its login again every 2 s from its socket until it is let in: a refusal is
            // told once to each start of the game (each sender).
            string told = refusal.GetType().Name + link.player.reopenTime + link.player.banEnd + link.remote;
            if (told != link.player.refusalTold)
            {
                link.player.refusalTold = told;
                link.sendLogin(refusal);
            }
            return;
        }
        uint key = (uint)new Random().Next();
        link.sendLogin(new Proto_MSG_SYS_LOGIN_OK(link.player.uid, now(), link.server.dataPort, key));
        link.send(new Proto_MSG_SYS_WEBCONFIG(link.player.webConfig));
        pushWarTeamNotices(link);
        pushServerNotices(link);
        getSkinList(link, null);
    }

    /// <summary>
    /// The first time request and every heartbeat.
    /// </summary>
    static void getTime(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SYS_GET_TIME req = msg as Proto_MSG_SYS_GET_TIME;
        link.send(new Proto_MSG_SYS_TIME(req.request_time, now()));
    }

    static void getGuidStep(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_SYS_GUID_STEP_count> steps = new List<Proto_MSG_SYS_GUID_STEP_count>();
        foreach (PlayerFile.GuideStep step in link.player.guide)
        {
            steps.Add(new Proto_MSG_SYS_GUID_STEP_count(step.step, step.time));
        }
        link.send(new Proto_MSG_SYS_GUID_STEP(steps.ToArray()));
    }

    static void setGuidStep(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SYS_SET_GUID_STEP req = msg as Proto_MSG_SYS_SET_GUID_STEP;
        if (!link.player.guide.Exists(s => s.step == req.step))
        {
            PlayerFile.GuideStep step = new PlayerFile.GuideStep();
            step.step = req.step;
            step.time = now();
            link.player.guide.Add(step);
        }
        link.send(new Proto_MSG_SYS_SET_GUID_STEP_OK(req.step));
    }

    static void getChat(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SYS_GET_CHAT req = msg as Proto_MSG_SYS_GET_CHAT;
        link.send(new Proto_MSG_SYS_CHAT(req.request_time, (int)now()));
    }

    /// <summary>
    /// Only the player of the file is known. With no name yet the client is asked for one first.
    /// The base info carries the skins in use.
    /// </summary>
    static void getBaseInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_GET_BASE_INFO req = msg as Proto_MSG_PLAYER_GET_BASE_INFO;
        PlayerFile p = link.player;
        if (req.uid != p.uid && req.uid != 0)
        {
            getOtherBaseInfo(link, req.uid);
            return;
        }
        if (string.IsNullOrEmpty(p.name))
        {
            link.send(new Proto_MSG_PLAYER_NEED_NAME());
        }
        List<Proto_MSG_PLAYER_BASE_INFO_skin_count> skins = new List<Proto_MSG_PLAYER_BASE_INFO_skin_count>();
        foreach (PlayerFile.Skin skin in p.skins)
        {
            if (skin.use != 0)
            {
                skins.Add(new Proto_MSG_PLAYER_BASE_INFO_skin_count(skin.id));
            }
        }
        Proto_MSG_PLAYER_BASE_INFO info = new Proto_MSG_PLAYER_BASE_INFO();
        info.uid = p.uid;
        info.marines_id = p.marinesId;
        info.name = p.name ?? string.Empty;
        info.desc = p.desc;
        info.like = p.like;
        info.liked = p.liked;
        info.follow = p.follow;
        info.fans = p.fans;
        info.lv = p.lv;
        info.coin = p.coin;
        info.type = p.type;
        info.face = p.face;
        info.role_id = p.roleId;
        info.region = p.region;
        info.sex = p.sex;
        info.picture_id = p.pictureId;
        info.dan = p.dan;
        info.score = p.score;
        info.face_url = p.faceUrl;
        info.diamond = p.diamond;
        info.skin_count = skins.ToArray();
        info.backup_name = string.Empty;
        info.today_online = 0;
        info.online_state = 1;
        info.is_follow = 0;
        info.left_name_time = 0;
        link.send(info);
    }

    /// <summary>
    /// Names the role: the sex is set once (1 or 2), the name must be one line of at most 14
    /// characters that no other player of the file carries. The first name is free, as is the one
    /// the client asks for in place of a name it won't keep (RoleInfoUI.shouldResetName); a rename
    /// spends a rename card, and the client hears of the cards left before the new name.
    /// </summary>
    static void setSexName(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_SET_SEX_NAME req = msg as Proto_MSG_PLAYER_SET_SEX_NAME;
        PlayerFile p = link.player;
        string name = req.name.Trim();
        if ((req.sex != 1 && req.sex != 2) || (p.sex != 0 && req.sex != p.sex))
        {
            link.send(new Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(nameErrorSex));
            return;
        }
        if (name.Length == 0 || name.Length > maxNameLen || name.IndexOfAny(new char[] { '\n', '\r', '\t' }) >= 0)
        {
            link.send(new Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(nameErrorIllegal));
            return;
        }
        if (p.players.Exists(o => o.name == name))
        {
            link.send(new Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(nameErrorUsed));
            return;
        }
        if (!string.IsNullOrEmpty(p.name) && !RoleInfoUI.shouldResetName(p.name))
        {
            PlayerFile.BoxItem card = p.box.items.Find(i => i.id == renameCard);
            if (card == null || card.num <= 0)
            {
                link.send(new Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(nameErrorNoCard));
                return;
            }
            card.num--;
            p.box.items.RemoveAll(i => i.num <= 0);
            getMakeItemsInfo(link, null);
        }
        p.sex = req.sex;
        p.name = name;
        link.send(new Proto_MSG_PLAYER_SET_SEX_NAME_OK(p.sex, p.name));
    }

    /// <summary>
    /// Type 1 is this month, 2 the month before; bit i of date is day i+1 signed.
    /// </summary>
    static void getSignInfo(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_GET_SIGN_INFO req = msg as Proto_MSG_PLAYER_GET_SIGN_INFO;
        List<int> days = req.type == 2 ? link.player.signIn.lastMonthDays : link.player.signIn.days;
        uint date = 0;
        foreach (int day in days)
        {
            date |= 1u << (day - 1);
        }
        link.send(new Proto_MSG_PLAYER_SIGN_INFO(date, link.player.signIn.acc));
    }

    static void getAchiveList(ClientLink link, ProtoDataClass msg)
    {
        link.send(achiveList(link.player));
    }

    static void getSkinList(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_SKIN_LIST_count> list = new List<Proto_MSG_SKIN_LIST_count>();
        foreach (PlayerFile.Skin skin in link.player.skins)
        {
            list.Add(new Proto_MSG_SKIN_LIST_count(skin.id, skin.use, skin.endTime));
        }
        link.send(new Proto_MSG_SKIN_LIST(list.ToArray()));
    }

    static void getMakeItemsInfo(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_MAKE_ITEMS_INFO_count> list = new List<Proto_MSG_MAKE_ITEMS_INFO_count>();
        foreach (PlayerFile.BoxItem item in link.player.box.items)
        {
            list.Add(new Proto_MSG_MAKE_ITEMS_INFO_count(item.id, item.num));
        }
        link.send(new Proto_MSG_MAKE_ITEMS_INFO(list.ToArray()));
    }

    static void getResearchInfo(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_MAKE_RESEARCH_INFO_count> list = new List<Proto_MSG_MAKE_RESEARCH_INFO_count>();
        foreach (PlayerFile.ResearchBox box in link.player.box.research)
        {
            list.Add(new Proto_MSG_MAKE_RESEARCH_INFO_count(box.index, box.id, box.finishTime, box.researching ? 1 : 0));
        }
        link.send(new Proto_MSG_MAKE_RESEARCH_INFO(list.ToArray()));
    }

    /// <summary>
    /// A time chest comes every timeBoxSeconds, up to timeBoxMax waiting, as the client's text on
    /// the time chest says; the next one's time runs while fewer wait (0: none runs).
    /// </summary>
    const uint timeBoxSeconds = 4 * 3600;
    const int timeBoxMax = 2;
    /// <summary>
    /// The star chests of a day ("每天最多领取一个积分宝箱哦！"); they come again at the day's end
    /// (starBoxNextTime), the midnight of the server's time the client counts down to.
    /// </summary>
    const int starBoxesADay = 1;

    static void getTimeBoxInfo(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Boxes box = link.player.box;
        while (box.timeBoxNextTime != 0 && box.timeBoxNextTime <= now())
        {
            box.timeBoxCount++;
            box.timeBoxNextTime = box.timeBoxCount < timeBoxMax ? box.timeBoxNextTime + timeBoxSeconds : 0;
        }
        if (box.timeBoxCount < timeBoxMax && box.timeBoxNextTime == 0)
        {
            box.timeBoxNextTime = now() + timeBoxSeconds;
        }
        link.send(new Proto_MSG_MAKE_TIME_BOX_INFO(box.timeBoxCount, box.timeBoxNextTime));
    }

    static void getStarBoxInfo(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile.Boxes box = link.player.box;
        if (box.starBoxNextTime <= now())
        {
            if (box.starBoxNextTime != 0)
            {
                box.starBoxCount = starBoxesADay;
            }
            box.starBoxNextTime = (uint)new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds();
        }
        link.send(new Proto_MSG_MAKE_STARBOX_INFO(box.starBoxNextTime, box.needStar, box.star, box.starBoxCount));
    }

    /// <summary>
    /// Called by the server's loop: when the next time chest's time or the day's end comes, the
    /// client hears of its chests, as it does not ask.
    /// </summary>
    public static void boxTick(ClientLink link)
    {
        PlayerFile.Boxes box = link.player.box;
        if (box.timeBoxNextTime != 0 && box.timeBoxNextTime <= now())
        {
            getTimeBoxInfo(link, null);
            link.flush();
        }
        if (box.starBoxNextTime != 0 && box.starBoxNextTime <= now())
        {
            getStarBoxInfo(link, null);
            link.flush();
        }
    }

    static void getMailUnread(ClientLink link, ProtoDataClass msg)
    {
        link.send(new Proto_MSG_MAIL_UNREAD_NUM(link.player.mails.FindAll(m => !m.read).Count));
    }

    static void getFriendApplyInfo(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_FRIEND_APPLY_INFO_count> list = new List<Proto_MSG_FRIEND_APPLY_INFO_count>();
        foreach (PlayerFile.FriendApply a in link.player.friendApplies)
        {
            list.Add(new Proto_MSG_FRIEND_APPLY_INFO_count(a.uid, a.name, a.face, a.lv, 0, 0, 0, string.Empty, 1));
        }
        link.send(new Proto_MSG_FRIEND_APPLY_INFO(list.ToArray()));
    }

    static void getShieldUser(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_SNS_SHIELD_USERS_count> list = new List<Proto_MSG_SNS_SHIELD_USERS_count>();
        foreach (uint uid in link.player.shielded)
        {
            list.Add(new Proto_MSG_SNS_SHIELD_USERS_count(uid));
        }
        link.send(new Proto_MSG_SNS_SHIELD_USERS(list.ToArray()));
    }

    static void getEquipList(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_EQUIP_LIST_count> list = new List<Proto_MSG_EQUIP_LIST_count>();
        foreach (PlayerFile.Equip e in link.player.equips)
        {
            list.Add(new Proto_MSG_EQUIP_LIST_count(e.equipId, e.pos, e.lv, e.exp));
        }
        link.send(new Proto_MSG_EQUIP_LIST(list.ToArray()));
    }

    static void getTankUnlockList(ClientLink link, ProtoDataClass msg)
    {
        List<Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count> list = new List<Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count>();
        foreach (int tankId in unlockedTanks(link.player))
        {
            list.Add(new Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count(tankId));
        }
        link.send(new Proto_MSG_EQUIP_TANK_UNLOCK_LIST(list.ToArray()));
    }
}
