/*
 * Receives dungeon-battle network messages and routes them. regist binds each message ID to a
 * handler on NetManager, so it has to run before those messages arrive. Most IDs go to addProto,
 * which appends the message to TeamDungeonController's protoQueue under its own ID. A few handlers
 * act at once: battle enter and run time keep the client fight clock aligned with the server
 * through shared static fields, canjoin starts the fight now or holds the message until login or
 * map loading ends, and the watch handlers switch spectator mode on and off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class TeamDungeonProtoHandler {
	public static Proto_MSG_BATTLE_RESULT resultData = null;
    public static Proto_MSG_BATTLE_STATIC resultStatic = null;
    /// <summary>
    /// Holds the battle message that arrived during login, preloading or map loading; while it is
    /// non-null, the next canjoin call made outside those states goes straight into the fight.
    /// </summary>
    public static ProtoDataClass canJoinProtoBeforeLogin = null;
    static float _fightCheckBegin = 0;

	public static void regist()
	{
		// Battle enter has its own handler so the fight clock is set up before the message is
		// queued; run-time messages are never queued and only adjust timing.
		NetManager.instance.registProtoCallback(0x6a6, addProtoHandler1);
		NetManager.instance.registProtoCallback(0x6f5, runTime);
		NetManager.instance.registProtoCallback(0x6a7, addProtoHandler2);
		NetManager.instance.registProtoCallback(0x6a8, addProto);
		NetManager.instance.registProtoCallback(0x6aa, addProtoHandler4);
		NetManager.instance.registProtoCallback(0x6b4, addProto);
		NetManager.instance.registProtoCallback(0x6b6, addProto);
		NetManager.instance.registProtoCallback(0x6b8, addProtoHandler12);
		NetManager.instance.registProtoCallback(0x6c0, addProto);
		NetManager.instance.registProtoCallback(0x6bc, addProto);
		NetManager.instance.registProtoCallback(0x6cd, addProto);
		NetManager.instance.registProtoCallback(0x6d4, addProto);

		NetManager.instance.registProtoCallback(0x70b, joinOK);
		NetManager.instance.registProtoCallback(0x641, canjoin);
		NetManager.instance.registProtoCallback(0x70d, cancleok);
		NetManager.instance.registProtoCallback(0x6e6, addProto);
		NetManager.instance.registProtoCallback(0x6e8, addProto);
		NetManager.instance.registProtoCallback(0x6e7, addProto);
		NetManager.instance.registProtoCallback(0x6ea, updatePlayerScore);

		NetManager.instance.registProtoCallback(0x6c1, addProto);
		NetManager.instance.registProtoCallback(0x6c2, addProto);
		NetManager.instance.registProtoCallback(0x6c4, addProto);
		NetManager.instance.registProtoCallback(0x6b0, addProto);
		NetManager.instance.registProtoCallback(0x6eb, addProto);
		NetManager.instance.registProtoCallback(0x6ec, addProto);
		NetManager.instance.registProtoCallback(0x702, addProto);
		NetManager.instance.registProtoCallback(0x6ee, addProto);
		NetManager.instance.registProtoCallback(0x6f1, addProto);

		NetManager.instance.registProtoCallback(0x715, getWatchInfoOk);
		NetManager.instance.registProtoCallback(0x719, watchEnterOk);
		NetManager.instance.registProtoCallback(0x71d, watchExitOk);
		NetManager.instance.registProtoCallback(0x71f, watchRECV_MSG);
		NetManager.instance.registProtoCallback(0x721, watcherEnter);

		NetManager.instance.registProtoCallback(0x723, setTankRet);
		NetManager.instance.registProtoCallback(0x724, setTankBRD);
		NetManager.instance.registProtoCallback(0x728, sizeInfo);

		NetManager.instance.registProtoCallback(0x701, addProto);
		NetManager.instance.registProtoCallback(0x6d5, addProto);
		NetManager.instance.registProtoCallback(0x6d6, addProto);
		NetManager.instance.registProtoCallback(0x6ab, addProto);
		NetManager.instance.registProtoCallback(0x6ac, addProto);
		NetManager.instance.registProtoCallback(0x6f6, addProto);
		NetManager.instance.registProtoCallback(0x6ad, addProto);
		NetManager.instance.registProtoCallback(0x6ae, addProto);
		NetManager.instance.registProtoCallback(0x6b1, addProto);
		NetManager.instance.registProtoCallback(0x6ba, addProto);
		NetManager.instance.registProtoCallback(0x6af, addProto);
		NetManager.instance.registProtoCallback(0x6bb, addProto);
		NetManager.instance.registProtoCallback(0x704, addProto);
		NetManager.instance.registProtoCallback(0x6b3, addProto);
		NetManager.instance.registProtoCallback(0x6d8, addProto);
		NetManager.instance.registProtoCallback(0x6c5, addProto);
		NetManager.instance.registProtoCallback(0x6f8, addProto);
		NetManager.instance.registProtoCallback(0x6be, addProto);
		NetManager.instance.registProtoCallback(0x6bd, addProto);
	}

	public static List<ProtoDataClass> preProtoList = null;
	/// <summary>
	/// These three handlers raise the same "fight_tank_select" event with the raw message, so
	/// listeners must tell the replies apart by message type.
	/// </summary>
	static void setTankRet(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_tank_select", msg));
	}

	static void setTankBRD(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_tank_select", msg));
	}

	static void sizeInfo(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_tank_select", msg));
	}
	
	static void watchEnterOk(ProtoDataClass msg)
	{
		Proto_MSG_PVP_WATCH_ENTER_OK p = msg as Proto_MSG_PVP_WATCH_ENTER_OK;
		// A uid of zero means there is no fight to watch: a tooltip is shown and spectator state
		// is left unchanged.
		if (p.uid == 0)
		{
            ToolTipManager.instance.showNormalMes("该玩家已不在战斗中！");
			return;
		}
		TeamDungeonController.instance.fightMapId = (int)p.map_id;
		DungeonSceneMan.instance.curMapConfig = GameData.itn.cfg.getMapEditorMapByID((int)p.map_id);
		TeamDungeonController.instance.isWatchMode = true;
		TeamDungeonController.instance.watchPlayerUID = (int)p.uid;
		TeamDungeonController.instance.watchIsLike = p.liked == 1;
		DungeonSceneMan.instance.curType = p.battle_type;
		// Map ID, map config and battle type are already set above, so canjoin gets null and skips
		// its own field updates; with isWatchMode now true it starts the fight right away unless
		// login or a map load is in progress.
		canjoin(null);
	}

	static void watchExitOk(ProtoDataClass msg)
	{
		// Spectator state is cleared before updateUIActive runs, so the fight UI is refreshed for
		// non-watch mode; the game then returns to the normal state.
		TeamDungeonController.instance.watchPlayerOID = 0;
		TeamDungeonController.instance.isWatchMode = false;
		DungeonSceneMan.instance.fightUI.updateUIActive();
		UIUtil.getGameMode().changeState(GAME_STATE.NORMAL);
	}

	static void watchRECV_MSG(ProtoDataClass msg)
	{
		Proto_MSG_PVP_WATHC_RECV_MSG p = msg as Proto_MSG_PVP_WATHC_RECV_MSG;
		// The line goes both to the spectator chat panel, with an empty first argument, and into
		// the player chat store on channel 5, tagged with the sender uid.
		DungeonSceneMan.instance.fightUI.addWatchChatText("", p.msg);
		List<PlayerChatData> cds = new List<PlayerChatData>();
		int channelID = 5;
		cds.Add(new PlayerChatData(channelID, (int)p.uid, p.msg));

		GameData.itn.mp.playChatMan.addPlayerChatData(cds);
	}

	static void watcherEnter(ProtoDataClass msg)
	{
		Proto_MSG_PVP_WATCHER_ENTER p = msg as Proto_MSG_PVP_WATCHER_ENTER;
		// Only a player in a running fight who is not spectating gets this tooltip.
		if (TeamDungeonController.instance.isRuning && !TeamDungeonController.instance.isWatchMode)
        {
            ToolTipManager.instance.showNormalMes(string.Format("{0}正在观战你！", p.name));
        }
	}

	static void getWatchInfoOk(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("visitor_room_change", msg));
	}

    static void updatePlayerScore(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("battle_rnak_info_update", msg));
	}

	static void refreshOccupyResult(ProtoDataClass msg) { }//uid occpy_type move_speed

	static void joinOK(ProtoDataClass msg)
	{
	}

	static void cancleok(ProtoDataClass msg)
	{
		MvcEventDispatcher.instance.dispatch(new EventBase("warfare_join_cancle"));
	}

	public static void canjoin(ProtoDataClass msg)
	{
		// Map fields are written before the state check, so a message that is held for later has
		// already set the map config and battle type.
		if (msg != null)
		{
			Proto_MSG_BATTLE_GO_TO_BATTLE p = msg as Proto_MSG_BATTLE_GO_TO_BATTLE;
			TeamDungeonController.instance.fightMapId = p.map_id;
			DungeonSceneMan.instance.curMapConfig = GameData.itn.cfg.getMapEditorMapByID(p.map_id);
			DungeonSceneMan.instance.curType = p.battle_type;
		}
		// During login, preloading or map loading the message is stored instead of acted on.
		if (GameModeController.instance.curState == GAME_STATE.LOGIN || GameModeController.isLoadingMap || GameModeController.instance.curState == GAME_STATE.PRELOADING)
		{
			canJoinProtoBeforeLogin = msg;
		}
		else if (TeamDungeonController.instance.isWatchMode || canJoinProtoBeforeLogin != null)
		{
			MapProtoHandler.gameBeginFigtht(DungeonSceneMan.instance.curType, 10890);
			canJoinProtoBeforeLogin = null;
		}
		else
		{
			// Otherwise the tank-selection window is opened and, if the main UI exists, its
			// matching UI is hidden.
			UIManager.instance.loadWindow("pre_ui_fight_ui_tank_select_team", null, null, null, true, true, 0.5f, 3);
			if (UIManager.instance.mainUI != null)
			{
				UIManager.instance.mainUI.hideMatchingUI(true);
			}
		}
	}

	static void joinTeamHandler(int result, object p1)
	{
	}

	/// <summary>
	/// Realtime of the last accepted run-time message; reset to -1 on battle enter, so the first
	/// run-time message of a fight never raises the refresh flag.
	/// </summary>
	public static float runTimeLastRecvTime = -1;
	static float _runTimeRecvInterval = -1;
	static float _runTimeRecvIntervalMax = -1;
	/// <summary>
	/// Moves the client fight clock only forward. If the server's elapsed time is ahead of local
	/// elapsed time, the start anchor is pulled back. Example: anchor at realtime 100 s, now 110 s,
	/// so local elapsed is 10 s; run_time 10500 with svrFightBeginTime 0 gives 10.5 s, a balance of
	/// 0.5, and the anchor becomes 99.5 s. A negative balance leaves the anchor alone.
	/// </summary>
	static void runTime(ProtoDataClass obj)
	{
		Proto_MSG_BATTLE_RUN_TIME p = obj as Proto_MSG_BATTLE_RUN_TIME;
		// Messages older than the last accepted one are dropped; an equal run_time still passes.
		if (p.run_time < m_lastRuntimeProto.run_time)
		{
			return;
		}
		TeamDungeonController.instance.recvClientFightTime = TeamDungeonController.instance.svrFightBeginTime + (float)p.run_time / 1000.0f;
		float nowSvrTime = Time.realtimeSinceStartup - TeamDungeonController.instance.svrFightBeginTimeSinceStarup;
		float clientBalance = TeamDungeonController.instance.recvClientFightTime - nowSvrTime;
		if (clientBalance > 0)
		{
			TeamDungeonController.instance.svrFightBeginTimeSinceStarup = Time.realtimeSinceStartup - TeamDungeonController.instance.recvClientFightTime;
		}

		if (runTimeLastRecvTime > 0)
		{
			// Two run-time messages arriving closer together than the configured maximum interval
			// ask the controller to refresh its fight time at once.
			if (Math.Abs(Time.realtimeSinceStartup - runTimeLastRecvTime) < _runTimeRecvIntervalMax)
			{
				TeamDungeonController.instance.recvClientFightTimeRefreshRightNow = true;
			}
		}
		
		runTimeLastRecvTime = Time.realtimeSinceStartup;
		m_lastRuntimeProto = p;
	}

	/// <summary>
	/// 接受到一场新战斗开始的协议.
	/// </summary>
	/// <param name="obj">Object.</param>
	static void addProtoHandler1(ProtoDataClass obj)
	{
		Proto_MSG_BATTLE_ENTER p = obj as Proto_MSG_BATTLE_ENTER;

		// battle_run_time is in milliseconds, so 2500 becomes 2.5 s of fight already elapsed on
		// entry.
		float fightStart = (float)p.battle_run_time * 0.001f;
		// Ping is half the round trip since the enter request: a reply 0.2 s after sendEnterTime
		// gives 0.1 s.
		float pingtime = (Time.realtimeSinceStartup - TeamDungeonController.instance.sendEnterTime)/2.0f;
		_fightCheckBegin = Time.realtimeSinceStartup - fightStart;

		// The anchor is the local realtime at which the fight would have begun; runTime subtracts
		// it from the current realtime to get local elapsed time.
		TeamDungeonController.instance.svrFightBeginTimeSinceStarup = Time.realtimeSinceStartup - fightStart ;
		TeamDungeonController.instance.curFightPing = pingtime;
		
		// With svrFightBeginTime zero, the received and played fight times all start at the
		// elapsed seconds, and runTime's later values are run_time in seconds.
		TeamDungeonController.instance.svrFightBeginTime = 0;
		TeamDungeonController.instance.recvClientFightTime = TeamDungeonController.instance.svrFightBeginTime + fightStart ;

		TeamDungeonController.instance.curClientFightPlayTime = TeamDungeonController.instance.recvClientFightTime ;
		TeamDungeonController.instance.curClientFightPlayLastTime = TeamDungeonController.instance.recvClientFightTime;
		// Reset per fight so runTime's interval and ordering checks never compare against the
		// previous fight's messages; the interval limits come from common config entry 52.
		runTimeLastRecvTime = -1;
		_runTimeRecvInterval = GameData.itn.cfg.getCommonConfig(52).p7[1][0];
		_runTimeRecvIntervalMax = GameData.itn.cfg.getCommonConfig(52).p7[1][2];
		m_lastRuntimeProto = new Proto_MSG_BATTLE_RUN_TIME(0);

		// Queued only after all timing fields are set.
		TeamDungeonController.instance.protoQueue.addProto(0x6a6, obj);
	}

	static void addProtoHandler2(ProtoDataClass obj)
	{
		TeamDungeonController.instance.protoQueue.addProto(0x6a7, obj);
	}

    /// <summary>
    /// Last run-time message accepted by runTime; replaced with a fresh instance on each battle
    /// enter.
    /// </summary>
    static Proto_MSG_BATTLE_RUN_TIME m_lastRuntimeProto = new Proto_MSG_BATTLE_RUN_TIME(0);

    static void addProtoHandler4(ProtoDataClass obj)
    {
        TeamDungeonController.instance.protoQueue.addProto(0X6aa, obj);
    }

	static void addProtoHandler12(ProtoDataClass obj)
	{
		TeamDungeonController.instance.protoQueue.addProto(0X6b8, obj);
	}
	
	/// <summary>
	/// Queues under the message's own ID, so any ID registered here keeps its identity; the
	/// numbered handlers above pass the same literal IDs they are registered for.
	/// </summary>
	static void addProto(ProtoDataClass msg)
	{
		TeamDungeonController.instance.protoQueue.addProto(msg.getProtoID(), msg);
	}
	
}
