/*
 * Registers all network message handlers in one pass by calling each handler class's static
 * regist. It has to run before server messages arrive, or NetManager has no callbacks for them.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class HandlerRegister
{
	public HandlerRegister()
	{
	}

	public static void register()
	{
		LoginHandler.regist();
		SysProtoHandler.regist();
		PlayerProtoHandler.regist();
		ChatProtoHandler.regist();
        MailProtoHandler.regist();
		FriendProtoHandler.regist();
		MapProtoHandler.regist();
		RankProtoHandler.regist();
		TeamDungeonProtoHandler.regist();
        SNSProtoHandler.regist();
        StoreProtoHandler.regist();
        AchievementProtoHandler.regist();
        WarTeamProtoHandler.regist();
        MakeSystemProtoHandler.regist();
        TeamProtoHandler.regist();
	}
}
