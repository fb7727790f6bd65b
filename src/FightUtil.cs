/*
 * Static helpers for leaving a fight: one announces the fight end and asks the server to leave the
 * dungeon, the other clears map, fight UI and controller state.
 */
using System; 
public class FightUtil
{

	public static void fightEndBackToNormal(){
		MvcEventDispatcher.instance.dispatch (new EventSimpleParam ("fight_end_finish"));
		NetManager.instance.sendProtoParams ( (uint)MessageDef.MSG_LEAVE_DUNGEON, GameData.itn.mp.id);
    }

	private static void setLastWinHandler(WindowBase win, object info){
		UIManager.instance.loadWindow ("pre_ui_fight_detail", info, null, null, true, true, 0.5f);
	}

	public static void cleanFightResAndData(){
		// A throw is logged and swallowed, so the steps after it are skipped.
		try{
            DungeonSceneMan.instance.cleanMap ();
			if (DungeonSceneMan.instance.fightUI != null) {
				DungeonSceneMan.instance.fightUI.clean ();
			}
			TeamDungeonController.instance.clean ();
		} catch (System.Exception err){
			MyLog.LogExption (err);
		}
	}
}
