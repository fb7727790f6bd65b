/*
 * Converts between integer server coordinates and Unity world positions, and controls when dungeon
 * entry is announced. A server unit is 1/256 of a world unit; the server's x and y map to world x
 * and z, and world y is not sent. gameBeginFigtht saves the enter_dungeon event in the shared
 * _tmpEvent. Depending on game state, it dispatches the event at once or forces a return to normal
 * mode and replays it shortly after the main map is entered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MapProtoHandler : MonoBehaviour
{
	public const int OFFSET = 0;

	public const float ClientToSvrScale = 256f;

	/// <summary>
	/// Equals 1/256, the inverse of ClientToSvrScale.
	/// </summary>
	public const float SvrToClientScale = 0.00390625f;

	private static List<int> _needGetPlayerID = new List<int>();

	private static EventSimpleParam _tmpEvent;

	private static EventDispatcher.EventDelegate mapLoadedDelegate;

	private static EventDispatcher.EventDelegate mapEnterDelegate;

	public MapProtoHandler()
	{
	}

	public static void regist()
	{
	}

	public static int changeToSvrPos(float p)
	{
		// Rounds to the nearest server unit. For example, 1.5 * 256 = 384, and 0.001 * 256 = 0.256
		// rounds to 0.
		return Mathf.RoundToInt(p * 256f);
	}

	public static float changeToClientPos(int p)
	{
		// Converts back without rounding; for example, 384 gives 1.5.
		return (float)p * 0.00390625f;
	}

	public static float svrLenToClient(float len)
	{
		return len * 0.00390625f;
	}

	public static int clientLenToSvr(float len)
	{
		return Mathf.RoundToInt(len * 256f);
	}

	public static Vector3 calWorldPosBySvrPos(int svrX, int svrY, bool useNearNavMesh = true, float posY = 0f)
	{
		float x = MapProtoHandler.changeToClientPos(svrX);
		float z = MapProtoHandler.changeToClientPos(svrY);
		if (useNearNavMesh)
		{
			// Replaces the point with the nearest nav-mesh position from TransformUtil; posY is
			// only the starting height.
			return TransformUtil.getNearMeshPos(new Vector3(x, posY, z));
		}
		return new Vector3(x, posY, z);
	}

	public static Vector2 calSvrPosByWorldPos(Vector3 pos)
	{
		int x = MapProtoHandler.changeToSvrPos(pos.x);
		int y = MapProtoHandler.changeToSvrPos(pos.z);
		// Returns whole server units stored as floats, with the vector's y holding world z.
		return new Vector2((float)x, (float)y);
	}

	public static bool sendMapFight(int type, int id)
	{
		TeamDungeonController.instance.protoQueue.reset();
		// Only clears the dungeon proto queue; the result is always true.
		return true;
	}

	public static void gameBeginFigtht(int type, int id)
	{
        // Clears the tracked monster, created and dead ids left from the previous dungeon before
        // entering the next one.
        TeamDungeonController.curMonProtoIds.Clear();
        TeamDungeonController.createIds.Clear();
        TeamDungeonController.dieIds.Clear();
        _tmpEvent = new EventSimpleParam("enter_dungeon",
			new string[]
			{
				"dungeonID",
				"type"
			},
			new object[]
			{
				id,
				type
			});
		// There are three cases. In normal state with no map loading, the event is dispatched now.
		// Outside normal state, the handler waits for enter_main_map after forcing normal mode. In
		// normal state while a map is loading, nothing is dispatched here and the event stays
		// stored in _tmpEvent.
		if (GameModeController.instance.curState != GAME_STATE.NORMAL || GameModeController.isLoadingMap)
		{
			if (GameModeController.instance.curState != GAME_STATE.NORMAL)
			{
				MvcEventDispatcher.instance.addEventListener("enter_main_map", new EventDispatcher.EventDelegate(MapProtoHandler.loadedMapHanlder), false);
				UIUtil.getGameMode().changeNormalForce();
			}
		}
		else
		{
			MvcEventDispatcher.instance.dispatch(_tmpEvent);
		}
	}

	private static void loadedMapHanlder(EventBase eb)
	{
		// Unsubscribes itself, so the event is replayed once per forced return. After the 0.1 s
		// delay it dispatches whatever _tmpEvent holds then, which is the latest request.
		MvcEventDispatcher.instance.removeEventListener("enter_main_map", new EventDispatcher.EventDelegate(MapProtoHandler.loadedMapHanlder));
		UIUtil.dispathEventDelay(MapProtoHandler._tmpEvent, 0.1f);
	}
}
