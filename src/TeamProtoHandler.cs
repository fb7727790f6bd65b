/*
 * Handles team messages from the server. regist binds nine message IDs; handlers store payloads on
 * GameData.itn.mp.teamMan, then dispatch an MVC event or show a tooltip. Every way of leaving a
 * team (a no-captain info message, a kick, dissolution or a confirmed exit) goes through
 * setMyTeamNone, which resets the stored team and clears a chat list.
 */
using AutoProtoClass;
public class TeamProtoHandler
{
	public static void regist()
	{
		NetManager.instance.registProtoCallback(0x322, teamList);
		NetManager.instance.registProtoCallback(0x324, teamInfo);
		NetManager.instance.registProtoCallback(0x326, canInvite);
		NetManager.instance.registProtoCallback(0x328, inviteInfo);
		NetManager.instance.registProtoCallback(0x32a, joinError);
		NetManager.instance.registProtoCallback(0x32c, kickInfo);
		NetManager.instance.registProtoCallback(0x32e, dissovled);
		NetManager.instance.registProtoCallback(0x330, exitOK);
		NetManager.instance.registProtoCallback(0x334, matchError);
	}
	
	//协议的响应 -----------------------------------------------开始----------------------------------------
	static void teamList(ProtoDataClass msg)
	{//获取队伍列表
		GameData.itn.mp.teamMan.curTeamList = msg as Proto_MSG_TEAM_LIST;
		MvcEventDispatcher.instance.dispatch(new EventBase("team_apply_list_fresh"));
	}
	
	static void teamInfo(ProtoDataClass msg)
	{//队伍信息
		Proto_MSG_TEAM_INFO p = msg as Proto_MSG_TEAM_INFO;
		// No captain while in state 0 or 2 means no team; a zero captain with state 1 falls
		// through and is stored as usual.
		if(p.captain_id == 0 && (p.state == 0 || p.state == 2))
		{//0未组队, 1组队中, 2战斗中
			setMyTeamNone();
			return;
		}

		PlayerTeamDataInfo tInfo = GameData.itn.mp.teamMan.myTeamInfo;
		PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
		// Checked against the old info before setCurInfo overwrites it: moving from team_id 0 to a
		// team with a captain asks the UI to show both team info and the team list.
		if(tInfo.curTeamInfo.team_id == 0 && p.captain_id != 0)
		{//原先没组队，现在组队了
			teamMan.shouldShowTeamInfo = true;
			teamMan.shouldShowTeamList = true;
		}

		GameData.itn.mp.teamMan.myTeamInfo.setCurInfo(msg as Proto_MSG_TEAM_INFO);
		MvcEventDispatcher.instance.dispatch(new EventBase("team_info_changed"));
		
	}

	static void canInvite(ProtoDataClass msg)
	{//返回可邀请的玩家列表
		GameData.itn.mp.teamMan.canInviteInfo = msg as Proto_MSG_TEAM_CAN_INVITE;
		MvcEventDispatcher.instance.dispatch(new EventBase("team_can_invite_fresh"));
	}
	
	static void inviteInfo(ProtoDataClass msg)
	{//请求加入队伍
		// Two events: one with no payload, then one carrying the message for the team operation
		// handler.
		MvcEventDispatcher.instance.dispatch(new EventBase("team_invite_info"));
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("team_system_operate", msg));
	}
	
	static void joinError(ProtoDataClass msg)
	{//加入队伍失败
		Proto_MSG_TEAM_JOIN_ERROR p = msg as Proto_MSG_TEAM_JOIN_ERROR;
		// Reasons 1 to 4 each show a tooltip (team in battle, dissolved, full, already in another
		// team); any other reason shows nothing.
		if(p.reason == 1)
		{
			ToolTipManager.instance.showNormalMes(string.Format("加入队伍失败，该队伍已经进入战斗"));
		}
		else if(p.reason == 2)
		{
			ToolTipManager.instance.showNormalMes(string.Format("加入队伍失败，该队伍已经解散"));
		}
		else if(p.reason == 3)
		{
			ToolTipManager.instance.showNormalMes(string.Format("加入队伍失败，该队伍已经满人"));
		}
        else if (p.reason == 4)
        {
            ToolTipManager.instance.showNormalMes(string.Format("加入队伍失败，你已经进入另一个队伍"));
        }
	}

	static void kickInfo(ProtoDataClass msg)
	{//被踢出队伍
		ToolTipManager.instance.showNormalMes("你被踢出队伍");
		setMyTeamNone();
	}

	static void dissovled(ProtoDataClass msg)
	{//队伍解散
		setMyTeamNone();
	}

	static void exitOK(ProtoDataClass msg)
	{
		ToolTipManager.instance.showNormalMes("退出队伍成功");
		setMyTeamNone();
	}

	public static void setMyTeamNone()
	{//退出组队
		// Resets the stored team, then empties the list from getPlayerChatDataByUserID(3, false);
		// chat_change is raised before team_info_changed.
		GameData.itn.mp.teamMan.myTeamInfo.setCurNone();
		GameData.itn.mp.playChatMan.getPlayerChatDataByUserID(3, false).Clear();
		MvcEventDispatcher.instance.dispatch(new EventBase("chat_change"));
		MvcEventDispatcher.instance.dispatch(new EventBase("team_info_changed"));
	}

	static void matchError(ProtoDataClass msg)
	{
		Proto_MSG_TEAM_MATCH_ERROR p = msg as Proto_MSG_TEAM_MATCH_ERROR;
		// Only reasons 1 (already matching) and 2 (not the captain) show a tooltip; other reasons
		// are ignored.
		if(p.reason == 1)
		{
			ToolTipManager.instance.showNormalMes("已经在匹配中");
		}
		else if(p.reason == 2)
		{
			ToolTipManager.instance.showNormalMes("你不是队长");
		}
	}
}
