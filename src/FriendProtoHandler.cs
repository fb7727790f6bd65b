/*
 * Turns friend-related server messages into client state and UI events. regist pairs each message
 * id with a handler: typed handlers read generated proto classes, and the others read DynamicObj
 * fields by key. Handlers that carry lists write into the shared friend manager at
 * GameData.itn.mp.friendMan (friend page, apply list, search results) before dispatching an MVC
 * event, so listeners read the manager after the event fires. The remaining handlers only show a
 * tooltip or forward an event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class FriendProtoHandler
{
    /// <summary>
    /// 好友列表
    /// </summary>
    public const string Friend = "0";

    /// <summary>
    /// 添加好友
    /// </summary>
    public const string AddFriend = "1";

    public const string AgreeOk = "2";

    /// <summary>
    /// 拒绝邀请
    /// </summary>
    public const string RefuseOk = "3";

    /// <summary>
    /// 删除好友
    /// </summary>
    public const string DelFriend = "4";

    /// <summary>
    /// 申请
    /// </summary>
    public const string Apply = "5";

    /// <summary>
    /// 找人
    /// </summary>
    public const string FindResults = "6";

    /// <summary>
    /// 其他
    /// </summary>
    public const string Other = "7";

    public FriendProtoHandler()
    {
    }

    /// <summary>
    /// HandlProtoDelegate2 wraps handlers that take a typed ProtoDataClass, and HandlProtoDelegate
    /// wraps those that take a DynamicObj, as the handler signatures below show.
    /// </summary>
    private static NetManager.HandlProtoDelegate2 friendMsgHandler = new NetManager.HandlProtoDelegate2(FriendProtoHandler.friendMsg);
    private static NetManager.HandlProtoDelegate agreeOkHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.AgreeOkMsg);
    private static NetManager.HandlProtoDelegate refuseOkHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.RefuseOkMsg);
    private static NetManager.HandlProtoDelegate offLineHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.OffLineMsg);
    private static NetManager.HandlProtoDelegate applyHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.ApplyMsg);
    private static NetManager.HandlProtoDelegate2 findFriendHandler = new NetManager.HandlProtoDelegate2(FriendProtoHandler.findFriendResult);
    private static NetManager.HandlProtoDelegate alreadyFriendHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.AlreadyFriend);
    private static NetManager.HandlProtoDelegate2 cancelCareHandler = new NetManager.HandlProtoDelegate2(FriendProtoHandler.cancleCareOK);
    private static NetManager.HandlProtoDelegate applyFullHandler = new NetManager.HandlProtoDelegate(FriendProtoHandler.ApplyFull);
    private static NetManager.HandlProtoDelegate2 followHandler = new NetManager.HandlProtoDelegate2(FriendProtoHandler.followHanel);

    /// <summary>
    /// Must run before these messages arrive from the server; HandlerRegister.register calls it
    /// together with the other handlers' regist methods.
    /// </summary>
    public static void regist()
    {
        NetManager.instance.registProtoCallback(682u, FriendProtoHandler.friendMsgHandler);
        NetManager.instance.registProtoCallback(687u, FriendProtoHandler.agreeOkHandler);
        NetManager.instance.registProtoCallback(688u, FriendProtoHandler.refuseOkHandler);
        NetManager.instance.registProtoCallback(689u, FriendProtoHandler.offLineHandler);
        NetManager.instance.registProtoCallback(691u, FriendProtoHandler.applyHandler);
        NetManager.instance.registProtoCallback(693u, FriendProtoHandler.findFriendHandler);
        // Id 693 gets a second callback here, the DynamicObj-based FindResult, next to the typed
        // findFriendResult registered on the line above.
        NetManager.instance.registProtoCallback(693u, new NetManager.HandlProtoDelegate(FriendProtoHandler.FindResult));
        NetManager.instance.registProtoCallback(694u, FriendProtoHandler.alreadyFriendHandler);
        NetManager.instance.registProtoCallback(697u, FriendProtoHandler.cancelCareHandler);
        NetManager.instance.registProtoCallback(695u, FriendProtoHandler.applyFullHandler);
        NetManager.instance.registProtoCallback(686u, FriendProtoHandler.followHandler);
    }

    public static void followHanel(ProtoDataClass msg)
    {
        // Forwards the raw message unchanged, so care_friend_ok listeners read its fields
        // themselves.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("care_friend_ok", msg));
    }

    /// <summary>
    /// 好友信息
    /// </summary>
    public static void friendMsg(ProtoDataClass msg)
    {
        Proto_MSG_FRIEND_INFO data = msg as Proto_MSG_FRIEND_INFO;
        Proto_MSG_FRIEND_INFO_count[] array = data.count;
        PlayerFriendMan friendMan = GameData.itn.mp.friendMan;
        // The manager is cleared first, so each message replaces the whole page rather than
        // appending to it.
        friendMan.clearFriend();
        // Maps the wire type to a list kind: 1 is fans, 2 is care, 4 is blacklist and 7 is friends
        // not in a war team. Any other value keeps the previous curType.
        if (data.type == 1)
            friendMan.curType = PlayerFriend.FriendType.EFans;
        else if (data.type == 2)
            friendMan.curType = PlayerFriend.FriendType.ECare;
        else if (data.type == 4)
            friendMan.curType = PlayerFriend.FriendType.EBlacklist;
        else if (data.type == 7)
            friendMan.curType = PlayerFriend.FriendType.UnWarTeam;

        // A zero from the server is shown as 1. For example, cur_page 0 and total_page 0 become
        // page 1 of 1.
        friendMan.curPage = (data.cur_page == 0 ? 1 : data.cur_page);
        friendMan.curPageCount = (data.total_page == 0 ? 1 : data.total_page);
        // Totals for all three lists are taken from every message, whatever its type.
        friendMan.fansCount = (int)data.fans_num;
        friendMan.careCount = (int)data.follows_num;
        friendMan.blackListCount = (int)data.shields_num;
        for (int i = 0; i < array.Length; i++)
        {
            Proto_MSG_FRIEND_INFO_count p = array[i];
            // The military rank id comes from the score, and the technical rank comes from dan
            // read as a star count. Each friend also keeps data.type as its own type.
            int rankid = GameData.itn.cfg.getMilitaryRankConfigByScore((int)p.score).id;
            string name = UIUtil.calUserName(p.name);
            // A p.mutual of 1 becomes true; any other value becomes false.
            PlayerFriend pl = new PlayerFriend((int)p.uid, p.sex, name, p.state, rankid, string.Empty, (int)p.score, data.type, 0, p.face, null, p.mutual == 1);
            pl.technicalRankID = GameData.itn.cfg.getTechnicalRankConfigByStar((int)p.dan).id;
            pl.pictureID = (int)p.picture_id;
            GameData.itn.mp.friendMan.addFriend(pl);
        }
        // An empty type-7 page only shows a tooltip and raises no friend_download_ok, so open
        // views keep their last content.
        if (data.type == 7 && array.Length == 0)
        {
            ToolTipManager.instance.showNormalMes("无未加战队的好友！");
        }
        else
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("friend_download_ok"));
        }
    }

    public static void findFriendResult(ProtoDataClass obj)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("find_friend_global", obj));
    }

    public static void cancleCareOK(ProtoDataClass obj)
    {
        // Removes the unfollowed uid from the care list. It then raises friend_download_ok twice:
        // once with no payload and once carrying the removal message.
        Proto_MSG_FRIEND_REMOVE_OK ok = obj as Proto_MSG_FRIEND_REMOVE_OK;
        GameData.itn.mp.friendMan.removeCareFrendByID((int)ok.uid);
        MvcEventDispatcher.instance.dispatch(new EventBase("friend_download_ok"));
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("friend_download_ok", ok));
    }


    public static void ApplyFull(DynamicObj obj)
    {
        ToolTipManager.instance.showNormalMes("申请的好友数量过多！");
    }

    public static void AddFriendMsg(DynamicObj obj)
    {
        ToolTipManager.instance.showNormalMes("请求发送成功！");
        // Tells friend_info listeners which action finished by passing the AddFriend code.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("friend_info", AddFriend));
    }

    public static void AgreeOkMsg(DynamicObj obj)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("friend_agree_ok"));
    }

    public static void RefuseOkMsg(DynamicObj obj)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("friend_info", RefuseOk));
    }

    public static void DelFriendMsg(DynamicObj obj)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("friend_delete_ok"));
    }

    public static void OffLineMsg(DynamicObj obj)
    {
        ToolTipManager.instance.showNormalMes("对方不在线！");
    }

    public static void AlreadyFriend(DynamicObj obj)
    {
        ToolTipManager.instance.showNormalMes("对方已经是您的好友！");
    }

    public static void ApplyMsg(DynamicObj obj)
    {
        // Collects only applicants not already in the manager's apply list, so a repeated uid is
        // skipped and is not returned to listeners.
        List<PlayerFriend> list = new List<PlayerFriend>();
        DynamicObj[] ret = obj["count"] as DynamicObj[];
        if (ret.Length > 0)
        {
            for (int i = 0; i < ret.Length; i++)
            {
                DynamicObj temp = (DynamicObj)ret[i];
                int uid = Convert.ToInt32(temp["uid"]);
                if (GameData.itn.mp.friendMan.checkApplyIsExits(uid))
                    continue;
                string name = temp["name"].ToString();
                string image = Convert.ToString(temp["face"]);
                int lv = Convert.ToInt32(temp["lv"]);
                int power = Convert.ToInt32(temp["power"]);
                int vip = Convert.ToInt32(temp["viplv"]);
                int teamId = Convert.ToInt32(temp["team_id"]);
                string guildName = Convert.ToString(temp["guild_name"]);
                // Any nonzero online_state counts as online.
                bool isOnLine = Convert.ToInt32(temp["online_state"]) == 0 ? false : true;
                list.Add(GameData.itn.mp.friendMan.addApply(uid, name, image,
                    isOnLine, power, lv, vip, 0, teamId, guildName));
            }
            // Sends only the entries added by this message. If every uid was already known, the
            // list is empty but the event still fires; if the message has no entries, no event
            // fires.
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("friend_apply_info", list));
        }
    }

    public static void FindResult(DynamicObj obj)
    {
        // Clears the previous search first, so results never mix across searches. An empty reply
        // therefore leaves the result list empty when the tooltip shows.
        GameData.itn.mp.friendMan.clearFind();

        DynamicObj[] ret = obj["count"] as DynamicObj[];

        if (ret.Length > 0)
        {
            for (int i = 0; i < ret.Length; i++)
            {
                DynamicObj temp = (DynamicObj)ret[i];
                int uid = Convert.ToInt32(temp["uid"]);
                string name = temp["name"].ToString();
                string image = Convert.ToString(temp["face"]);
                int lv = Convert.ToInt32(temp["lv"]);
                int power = Convert.ToInt32(temp["power"]);
                int vip = Convert.ToInt32(temp["viplv"]);
                int teamId = Convert.ToInt32(temp["team_id"]);
                string guildName = Convert.ToString(temp["guild_name"]);
                bool isOnLine = Convert.ToInt32(temp["online_state"]) == 0 ? false : true;
                // Reads the same fields as ApplyMsg, but adds each entry without a duplicate
                // check.
                GameData.itn.mp.friendMan.addFindFriendData(uid, name, image, isOnLine,
                    power, lv, vip, 0, teamId, guildName);
            }
            MvcEventDispatcher.instance.dispatch(new EventBase("friend_search"));
        }
        else
        {
            ToolTipManager.instance.showNormalMes("没有找到匹配的玩家！");
        }
    }
}
