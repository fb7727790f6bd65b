using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// Runs a team dungeon battle (free-for-all, 5v5, new-player mode, capture point) on the client.
/// TeamDungeonProtoHandler queues the battle messages on protoQueue and sets the clock; every frame
/// of the fight update() plays the queued messages in arrival order on the players and their tanks,
/// and sends the local player's moves and shots from the sticks. Players are known by their oid in
/// the battle and by their uid (role id) outside it.
/// </summary>
public class TeamDungeonController
{
    private static TeamDungeonController _instance;

    /// <summary>
    /// Ids seen by the current battle; cleared when a new battle begins (MapProtoHandler).
    /// </summary>
    public static List<int> curMonProtoIds = new List<int>();
    public static List<int> createIds = new List<int>();
    public static List<int> dieIds = new List<int>();

    /// <summary>
    /// Slots of playerInfoList; the rank panel reads them all.
    /// </summary>
    public const int MAX_PLAYER = 100;
    /// <summary>
    /// Seconds between two move messages while the move stick is held.
    /// </summary>
    public const float MOVE_SEND_INTERVAL = 0.1f;
    /// <summary>
    /// Seconds from the result to the result window, while the battle scene stays on screen.
    /// </summary>
    public const float READY_END_TIME = 3f;
    /// <summary>
    /// Seconds a taken drop flies to its tank: the tip layer's dropTween.
    /// </summary>
    public const float DROP_FLY_TIME = 0.5f;

    private ProtoQueue _protoQueue = new ProtoQueue();
    private TeamDungeonPlayerInfo[] _playerInfoList = new TeamDungeonPlayerInfo[MAX_PLAYER];
    private Dictionary<int, TeamDungeonPlayerInfo> _oidToPlayerInfo = new Dictionary<int, TeamDungeonPlayerInfo>();
    private Dictionary<int, int> _uidToOid = new Dictionary<int, int>();
    private Dictionary<int, ActorMedicalBag> _medicalBags = new Dictionary<int, ActorMedicalBag>();
    public OccupyFightData _occupyFightData = new OccupyFightData();
    private FightUIOccupyUI _occupyUI;
    private int _occupyRemainTime;

    private bool _isRuning = false;
    private Landebex _oldPlayerData;

    public bool isWatchMode = false;
    public int watchPlayerUID;
    public int watchPlayerOID;
    public bool watchIsLike;
    public int meOID;
    public int killMePlayerOId;
    public int fightMapId;

    /// <summary>
    /// Server fight time (s) that svrFightBeginTimeSinceStarup stands for; 0 from the enter message.
    /// </summary>
    public float svrFightBeginTime;
    /// <summary>
    /// Time.realtimeSinceStartup at which the server fight time was svrFightBeginTime.
    /// </summary>
    public float svrFightBeginTimeSinceStarup;
    /// <summary>
    /// Server fight time (s) of the last enter or run-time message.
    /// </summary>
    public float recvClientFightTime;
    /// <summary>
    /// Set when run-time messages come fast; the play time then catches up with the server at once.
    /// </summary>
    public bool recvClientFightTimeRefreshRightNow;
    /// <summary>
    /// Fight time (s) the tanks are shown at in this frame, and in the frame before.
    /// </summary>
    public float curClientFightPlayTime;
    public float curClientFightPlayLastTime;
    /// <summary>
    /// Fight time (s) from which the capture areas open.
    /// </summary>
    public float curFightSvrBeginTime;
    public float sendEnterTime;
    public float curFightPing;

    private int _moveIndex;
    private float _nextMoveSendTime;
    private bool _isMoving = false;
    private int _shootIndex;
    private int _shootState;
    private int _shootDir;
    private bool _isNetDisconect = false;

    public TeamDungeonController()
    {
    }

    public static TeamDungeonController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TeamDungeonController();
            }
            return _instance;
        }
    }

    public ProtoQueue protoQueue
    {
        get { return _protoQueue; }
    }

    public bool isRuning
    {
        get { return _isRuning; }
    }

    /// <summary>
    /// What the player had before the battle (score, achievements), for the result windows.
    /// </summary>
    public Landebex oldPlayerData
    {
        get { return _oldPlayerData; }
    }

    /// <summary>
    /// The players by the slot they came in; empty slots are null.
    /// </summary>
    public TeamDungeonPlayerInfo[] playerInfoList
    {
        get { return _playerInfoList; }
    }

    /// <summary>
    /// The player the screen follows: the one watched in watch mode, else the local player.
    /// </summary>
    public TeamDungeonPlayerInfo curMePlayerInfo
    {
        get { return getPlayerInfo(isWatchMode ? watchPlayerOID : meOID); }
    }

    public int curMeTeamID
    {
        get
        {
            TeamDungeonPlayerInfo info = curMePlayerInfo;
            return info == null ? 0 : info.teamid;
        }
    }

    /// <summary>
    /// The server fight time now, in seconds.
    /// </summary>
    public float curCalSvrFightTime
    {
        get { return svrFightBeginTime + Time.realtimeSinceStartup - svrFightBeginTimeSinceStarup; }
    }

    public TeamDungeonPlayerInfo getPlayerInfo(int oid)
    {
        TeamDungeonPlayerInfo info = null;
        _oidToPlayerInfo.TryGetValue(oid, out info);
        return info;
    }

    public TeamDungeonPlayerInfo getPlayerInfoByUid(int uid)
    {
        int oid = getOidByUid(uid);
        return oid == 0 ? null : getPlayerInfo(oid);
    }

    /// <summary>
    /// 0 when no player of the battle has this uid.
    /// </summary>
    public int getOidByUid(int uid)
    {
        int oid = 0;
        _uidToOid.TryGetValue(uid, out oid);
        return oid;
    }

    /// <summary>
    /// 0 when no player of the battle has this oid.
    /// </summary>
    public int getUidByOid(int oid)
    {
        TeamDungeonPlayerInfo info = getPlayerInfo(oid);
        return info == null ? 0 : info.uid;
    }

    /// <summary>
    /// The local player, or in watch mode the watched one.
    /// </summary>
    public bool isMeWatchOID(int oid)
    {
        return oid != 0 && oid == (isWatchMode ? watchPlayerOID : meOID);
    }

    public bool isMeTeamOid(int oid)
    {
        TeamDungeonPlayerInfo info = getPlayerInfo(oid);
        return info != null && info.teamid == curMeTeamID;
    }

    /// <summary>
    /// 1 (own colour) for the team of the player the screen follows, 2 for any other team.
    /// </summary>
    public int calBulletTeamColorID(int teamID)
    {
        return teamID == curMeTeamID ? 1 : 2;
    }

    /// <summary>
    /// The world heading (degrees, 0 along +z, 90 along +x) of a stick pushed h right and v up,
    /// turned with the game camera so up on the stick is away from the camera.
    /// </summary>
    public float calEulerByJoyHVRelativeToGameCamera(float h, float v)
    {
        float euler = TransformUtil.calEulerByXY(h, v);
        Camera cam = DungeonSceneMan.instance.worldCamera;
        if (cam != null)
        {
            euler += cam.transform.eulerAngles.y;
        }
        return TransformUtil.clam360(euler);
    }

    /// <summary>
    /// Adds a player of the battle, or replaces the one with the same oid. The player whose uid is
    /// the local role becomes meOID; in watch mode the one with watchPlayerUID becomes
    /// watchPlayerOID.
    /// </summary>
    public void addPlayerInfo(TeamDungeonPlayerInfo info)
    {
        TeamDungeonPlayerInfo old = getPlayerInfo(info.oid);
        int slot = old == null ? System.Array.IndexOf(_playerInfoList, null) : System.Array.IndexOf(_playerInfoList, old);
        if (old != null)
        {
            _uidToOid.Remove(old.uid);
            // The tank goes back to the pool; update() takes it out again for the new info.
            if (old.action != null)
            {
                GameActorTank.recycleTank(old.action);
            }
        }
        if (slot >= 0)
        {
            _playerInfoList[slot] = info;
        }
        _oidToPlayerInfo[info.oid] = info;
        _uidToOid[info.uid] = info.oid;
        createIds.Add(info.oid);

        bool isMeFound = false;
        if (!isWatchMode && info.uid == GameData.itn.mp.id)
        {
            meOID = info.oid;
            isMeFound = true;
        }
        if (isWatchMode && info.uid == watchPlayerUID)
        {
            watchPlayerOID = info.oid;
            isMeFound = true;
        }
        if (isMeFound)
        {
            // The team colours of everybody depend on the player the screen follows.
            foreach (TeamDungeonPlayerInfo p in _oidToPlayerInfo.Values)
            {
                updateMeFlag(p);
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("team_palyer_getted", info));
        }
        else
        {
            updateMeFlag(info);
        }
    }

    private void updateMeFlag(TeamDungeonPlayerInfo info)
    {
        info.isMe = !isWatchMode && info.oid == meOID;
        info.isMeOrWatch = isMeWatchOID(info.oid);
        info.isMeTeam = isMeTeamOid(info.oid);
        info.clientColorid = calBulletTeamColorID(info.teamid);
    }

    /// <summary>
    /// Builds the tank of a player in the battle scene. The tank the screen follows becomes the
    /// hero and the camera's actor.
    /// </summary>
    private void createTank(TeamDungeonPlayerInfo info)
    {
        if (info.action != null || info.tankConfig == null)
        {
            return;
        }
        info.action = GameActorTank.getTankAtPool(info);
        // A position that came before the tank was built (1706 in the same frame as 1704).
        info.action.transform.position = info.serverPos;
        if (info.isMeOrWatch)
        {
            DungeonSceneMan.instance.setCurHeroAction(info.action);
            if (DungeonSceneMan.instance.worldCameraAction != null)
            {
                DungeonSceneMan.instance.worldCameraAction.actor = info.action.transform;
            }
            info.action.updateCameraSize();
            DungeonSceneMan.instance.fightUI.updateCurDungeonPlayerInfo();
        }
    }

    /// <summary>
    /// Starts a battle: keeps what the player has now for the result windows and asks the server
    /// to enter. The watch fields set before (watchEnterOk) are kept.
    /// </summary>
    public void ready()
    {
        _oldPlayerData = new Landebex();
        Richer oldRole = new Richer();
        oldRole.score = GameData.itn.mp.role.score;
        _oldPlayerData.replaceRoleData(oldRole);
        AchievementManager oldAchievement = new AchievementManager();
        List<AchievementTask> tasks = GameData.itn.mp.achievementManager.tasks;
        for (int i = 0; i < tasks.Count; i++)
        {
            oldAchievement.add(new AchievementTask(tasks[i].taskId, tasks[i].state, tasks[i].process));
        }
        _oldPlayerData.replaceAchievementManager(oldAchievement);

        _isRuning = true;
        _isNetDisconect = false;
        _isMoving = false;
        _shootState = 0;
        TeamDungeonProtoHandler.resultData = null;
        TeamDungeonProtoHandler.resultStatic = null;
        _protoQueue.start();
        initOccupyUI();
        sendEnterTime = Time.realtimeSinceStartup;
        NetManager.instance.sendProto(1701, new Proto_MSG_BATTLE_REQUEST_ENTER(0));
    }

    /// <summary>
    /// One frame of the battle: the clock, the queued messages, the tanks' positions, then the
    /// local player's input. A lost link ends it: closed, or logging in again on a new one (the
    /// relogin comes before this frame), whose server knows no battle of the old one.
    /// </summary>
    public void update()
    {
        if (!_isRuning)
        {
            return;
        }
        if (!NetManager.instance.isConnected() || LoginControl.instance.isLogining)
        {
            if (!_isNetDisconect)
            {
                _isNetDisconect = true;
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_net_disconect", "与服务器的连接已断开"));
            }
            return;
        }
        curClientFightPlayLastTime = curClientFightPlayTime;
        curClientFightPlayTime = curCalSvrFightTime;
        recvClientFightTimeRefreshRightNow = false;

        ProtoDataClass msg = _protoQueue.getNextProtoObj();
        while (msg != null && _isRuning)
        {
            handleProto(msg);
            msg = _protoQueue.getNextProtoObj();
        }

        for (int i = 0; i < _playerInfoList.Length; i++)
        {
            TeamDungeonPlayerInfo info = _playerInfoList[i];
            if (info == null)
            {
                continue;
            }
            if (info.action == null)
            {
                createTank(info);
            }
            if (info.action != null)
            {
                info.action.setPosByPlayTime(curClientFightPlayTime);
            }
        }
        updateOccupyUI();
        if (_isRuning && !isWatchMode)
        {
            sendMove();
            sendShoot();
        }
    }

    private void handleProto(ProtoDataClass msg)
    {
        switch (msg.getProtoID())
        {
            case 1702:
                {
                    // The fight screen's clock: the battle ends game_time seconds of its scene
                    // after it began, in server time.
                    SceneConfig scene = GameData.itn.cfg.getSceneConfig(DungeonSceneMan.instance.curType);
                    if (scene != null)
                    {
                        DungeonSceneMan.instance.fightUI.refreshTime((long)DateUtil.ConvertDateTimeInt(GameData.itn.serverTime) + scene.game_time - (long)curCalSvrFightTime);
                    }
                    break;
                }
            case 1703:
                {
                    Proto_MSG_BATTLE_PLAYER_INFO p = msg as Proto_MSG_BATTLE_PLAYER_INFO;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null)
                    {
                        info.relive_time = p.relive_time;
                    }
                    if (!isWatchMode && p.oid == meOID && p.relive_time / 1000f > curCalSvrFightTime)
                    {
                        DungeonSceneMan.instance.fightUI.startReliveCoundown(p.relive_time);
                    }
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("battlePlayerInfoChange", p));
                    break;
                }
            case 1704:
                {
                    Proto_MSG_BATTLE_PLAYER_BASE_INFO p = msg as Proto_MSG_BATTLE_PLAYER_BASE_INFO;
                    TeamDungeonPlayerInfo info = new TeamDungeonPlayerInfo();
                    info.oid = p.oid;
                    info.uid = (int)p.uid;
                    info.uName = p.name;
                    info.teamid = p.team_id;
                    info.tankId = p.tank_id;
                    info.tankConfig = GameData.itn.cfg.getTankConfigByID(p.tank_id);
                    info.tankSkin = p.tank_skin;
                    info.hp = (int)p.hp;
                    info.hp_max = (int)p.hp_max;
                    info.lv = p.lv;
                    info.sex = p.sex;
                    info.isAi = p.is_ai == 1;
                    addPlayerInfo(info);
                    break;
                }
            case 1706:
                {
                    Proto_MSG_BATTLE_PLAYER_POS p = msg as Proto_MSG_BATTLE_PLAYER_POS;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null)
                    {
                        info.serverPos = MapProtoHandler.calWorldPosBySvrPos(p.x, p.y, false);
                        if (info.action != null)
                        {
                            info.action.moveLogicByTime.addMoveData(info.serverPos, p.run_time / 1000f);
                        }
                    }
                    break;
                }
            case 1716:
                {
                    Proto_MSG_BATTLE_DMG p = msg as Proto_MSG_BATTLE_DMG;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    TeamDungeonPlayerInfo from = getPlayerInfo(p.from_id);
                    if (info != null && info.action != null && from != null)
                    {
                        info.action.playHurtByProto(p, from);
                    }
                    break;
                }
            case 1718:
                {
                    Proto_MSG_BATTLE_DIE p = msg as Proto_MSG_BATTLE_DIE;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.id);
                    TeamDungeonPlayerInfo killer = getPlayerInfo(p.kill_id);
                    dieIds.Add(p.id);
                    if (info != null)
                    {
                        info.isAlive = false;
                        if (info.action != null)
                        {
                            info.action.playDieByProtoInfo(killer == null ? null : killer.tankConfig);
                        }
                    }
                    if (isMeWatchOID(p.id))
                    {
                        // The killer's tank sets the camera until the local player lives again.
                        killMePlayerOId = p.kill_id;
                        if (!isWatchMode)
                        {
                            DungeonSceneMan.instance.fightUI.setReliveVisible(true);
                        }
                    }
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("kill_info_occupy", p));
                    break;
                }
            case 1748:
                {
                    Proto_MSG_BATTLE_PLAYER_HP p = msg as Proto_MSG_BATTLE_PLAYER_HP;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null)
                    {
                        info.hp = (int)p.hp;
                        if (info.action != null)
                        {
                            info.action.updateHp(false);
                        }
                    }
                    break;
                }
            case 1741:
                {
                    Proto_MSG_BATTLE_RELIVE p = msg as Proto_MSG_BATTLE_RELIVE;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    dieIds.Remove(p.oid);
                    if (info != null)
                    {
                        info.isAlive = true;
                        if (info.action != null)
                        {
                            info.action.setAlive();
                        }
                    }
                    if (isMeWatchOID(p.oid))
                    {
                        killMePlayerOId = 0;
                        if (!isWatchMode)
                        {
                            DungeonSceneMan.instance.fightUI.setReliveVisible(false);
                        }
                    }
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("relive_info_occupy", p));
                    break;
                }
            case 1720:
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("battle_player_exit", msg));
                break;
            case 1729:
                {
                    // A shot: the turret turns to its heading and every cannon fires.
                    Proto_MSG_BATTLE_SHOOT p = msg as Proto_MSG_BATTLE_SHOOT;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null && info.action != null)
                    {
                        info.shootDir = p.dir;
                        info.action.gunAlwayEuler = new Vector3(0f, p.dir, 0f);
                        for (int i = 0; i < info.tankConfig.cannonID.Length; i++)
                        {
                            info.action.playCannonFir(info.tankConfig.cannonID[i][1]);
                        }
                    }
                    break;
                }
            case 1722:
                {
                    Proto_MSG_BATTLE_UPDATE_ENERGY p = msg as Proto_MSG_BATTLE_UPDATE_ENERGY;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null)
                    {
                        info.energy = p.energy;
                        if (info.action != null)
                        {
                            info.action.updateEnergy(false);
                        }
                    }
                    break;
                }
            case 1771:
            case 1772:
                updateExp(msg);
                break;
            case 1793:
                {
                    // time: how long the buff lasts, in milliseconds.
                    Proto_MSG_BATTLE_UPDATE_BUFF p = msg as Proto_MSG_BATTLE_UPDATE_BUFF;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    if (info != null && info.action != null)
                    {
                        info.action.addBuff(p.buff_id, p.time);
                    }
                    break;
                }
            case 1796:
                castSkill(msg as Proto_MSG_BATTLE_PLAYER_SKILL);
                break;
            case 1709:
                {
                    Proto_MSG_BATTLE_DROP p = msg as Proto_MSG_BATTLE_DROP;
                    ActorMedicalBag bag = ActorMedicalBag.initObjAtPool(p.id, p.config_id);
                    bag.cacheTransform.position = MapProtoHandler.calWorldPosBySvrPos(p.x, p.y, false);
                    _medicalBags[p.id] = bag;
                    break;
                }
            case 1713:
                {
                    // A tank takes a drop: it flies to the tank and is gone after DROP_FLY_TIME.
                    Proto_MSG_BATTLE_PLAYER_GET_DROP p = msg as Proto_MSG_BATTLE_PLAYER_GET_DROP;
                    TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
                    ActorMedicalBag bag;
                    if (_medicalBags.TryGetValue(p.id, out bag) && info != null && info.action != null)
                    {
                        bag.playFly(bag.cacheTransform.position, info.action.transform.position, info.action.transform);
                        bag.detroyDelay(DROP_FLY_TIME);
                    }
                    break;
                }
            case 1752:
                {
                    Proto_MSG_BATTLE_P_EMOTION p = msg as Proto_MSG_BATTLE_P_EMOTION;
                    showTankMotion(p.oid, p.emotion_id);
                    break;
                }
            case 1767:
                TeamDungeonProtoHandler.resultStatic = msg as Proto_MSG_BATTLE_STATIC;
                break;
            case 1768:
                fightEnd(msg as Proto_MSG_BATTLE_RESULT);
                break;
            case 1707:
            case 1708:
            case 1749:
            case 1750:
                handleOccupyProto(msg);
                break;
            case 1782:
                // Kicked out of the battle: back to the main screen.
                _isRuning = false;
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_quit", msg));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// In-battle exp (the exp within the level) and level: the tank's level and exp bar, and for the
    /// player the screen follows the fight screen's weapon level; a level-up shows the property-up
    /// effect.
    /// </summary>
    private void updateExp(ProtoDataClass msg)
    {
        Proto_MSG_BATTLE_UPDATE_EXP exp = msg as Proto_MSG_BATTLE_UPDATE_EXP;
        Proto_MSG_BATTLE_UPDATE_LV lv = msg as Proto_MSG_BATTLE_UPDATE_LV;
        TeamDungeonPlayerInfo info = getPlayerInfo(exp != null ? exp.oid : lv.oid);
        if (info == null)
        {
            return;
        }
        if (exp != null)
        {
            info.exp = exp.exp;
        }
        else
        {
            info.lv = lv.lv;
        }
        if (info.action != null)
        {
            info.action.updateExp(false);
            if (lv != null)
            {
                info.action.createAndShowActroPropertyUpTip(true);
            }
        }
        if (lv != null && info.isMeOrWatch)
        {
            DungeonSceneMan.instance.fightUI.updateCurDungeonPlayerInfo();
        }
    }

    /// <summary>
    /// A skill cast the server accepted: the tank's controller of that skill plays it, aimed at the
    /// heading and (server units) target point of the cast.
    /// </summary>
    private void castSkill(Proto_MSG_BATTLE_PLAYER_SKILL p)
    {
        TeamDungeonPlayerInfo info = getPlayerInfo(p.oid);
        if (info == null || info.action == null)
        {
            return;
        }
        GameActorTankSkillController skill = info.action.skillController;
        if (skill == null || skill.config.id != p.skill_id)
        {
            skill = info.action.skillController2;
        }
        if (skill != null && skill.config.id == p.skill_id)
        {
            skill.castSkill(MapProtoHandler.calWorldPosBySvrPos(p.x, p.y, false), new Vector3(0f, p.dir, 0f));
        }
    }

    /// <summary>
    /// The battle is over: the result goes to the result windows, and after READY_END_TIME the
    /// state machine opens the result window.
    /// </summary>
    private void fightEnd(Proto_MSG_BATTLE_RESULT p)
    {
        TeamDungeonProtoHandler.resultData = p;
        _isRuning = false;
        stopInput();
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fight_result", p));
        TimerUtil.instance.registRepeatFunc(readyEndFinish, READY_END_TIME, 1);
    }

    private void readyEndFinish()
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("fight_ready_end_finish"));
    }

    /// <summary>
    /// While the move stick is held, sends every MOVE_SEND_INTERVAL where the local tank will be
    /// when the next message goes; on release sends one stop at the tank's place.
    /// </summary>
    private void sendMove()
    {
        TeamDungeonPlayerInfo me = getPlayerInfo(meOID);
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        if (me == null || me.action == null || fightUI == null || fightUI.dirJoystick == null)
        {
            return;
        }
        Joystick joy = fightUI.dirJoystick;
        bool moving = joy.IsHolding && me.isAlive && joy.JoystickAxis.magnitude > 0.1f;
        if (!moving && !_isMoving)
        {
            return;
        }
        if (moving && _isMoving && Time.realtimeSinceStartup < _nextMoveSendTime)
        {
            return;
        }
        _isMoving = moving;
        _nextMoveSendTime = Time.realtimeSinceStartup + MOVE_SEND_INTERVAL;

        Vector3 pos = me.action.transform.position;
        float runTime = curClientFightPlayTime;
        if (moving)
        {
            float euler = calEulerByJoyHVRelativeToGameCamera(joy.JoystickAxis.x, joy.JoystickAxis.y) * Mathf.Deg2Rad;
            pos += new Vector3(Mathf.Sin(euler), 0f, Mathf.Cos(euler)) * me.svrMoveSpeed * MOVE_SEND_INTERVAL;
            runTime += MOVE_SEND_INTERVAL;
        }
        Vector2 svrPos = MapProtoHandler.calSvrPosByWorldPos(pos);
        Proto_MSG_BATTLE_PLAYER_MOVE_move_data data = new Proto_MSG_BATTLE_PLAYER_MOVE_move_data(
            (uint)(runTime * 1000f), Mathf.Clamp((int)svrPos.x, 0, 65535), Mathf.Clamp((int)svrPos.y, 0, 65535));
        _moveIndex = (_moveIndex + 1) % 65536;
        NetManager.instance.sendProto(1705, new Proto_MSG_BATTLE_PLAYER_MOVE(_moveIndex, moving ? 1 : 0,
            new Proto_MSG_BATTLE_PLAYER_MOVE_move_data[] { data }));
    }

    /// <summary>
    /// Sends the shoot state (1 firing while the shoot stick is held, 0 not) and its heading
    /// whenever either changes.
    /// </summary>
    private void sendShoot()
    {
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        if (fightUI == null || fightUI.shootJoystick == null)
        {
            return;
        }
        Joystick joy = fightUI.shootJoystick;
        TeamDungeonPlayerInfo me = getPlayerInfo(meOID);
        int state = joy.IsHolding && me != null && me.isAlive ? 1 : 0;
        int dir = state == 1 ? (int)calEulerByJoyHVRelativeToGameCamera(joy.JoystickAxis.x, joy.JoystickAxis.y) : _shootDir;
        if (state == _shootState && dir == _shootDir)
        {
            return;
        }
        _shootState = state;
        _shootDir = dir;
        _shootIndex = (_shootIndex + 1) % 65536;
        NetManager.instance.sendProto(1727, new Proto_MSG_BATTLE_SHOOT_STATE(_shootIndex, _shootState, _shootDir));
    }

    private void stopInput()
    {
        if (_shootState != 0)
        {
            _shootState = 0;
            _shootIndex = (_shootIndex + 1) % 65536;
            NetManager.instance.sendProto(1727, new Proto_MSG_BATTLE_SHOOT_STATE(_shootIndex, 0, _shootDir));
        }
        _isMoving = false;
    }

    /// <summary>
    /// Sends a skill cast: skill id, state, heading (degrees) and target in server units.
    /// </summary>
    public void sendSkillProto(int skillID, int state, int dir, int px, int py)
    {
        NetManager.instance.sendProto(1721, new Proto_MSG_BATTLE_SKILL(skillID, state, dir, px, py));
    }

    public void showTankMotion(int oid, int motionID)
    {
        TeamDungeonPlayerInfo info = getPlayerInfo(oid);
        if (info != null && info.action != null)
        {
            info.action.showMotion(motionID);
        }
    }

    /// <summary>
    /// The capture bars are the battle screen's OccupyUI, hidden until a capture area comes.
    /// </summary>
    private void initOccupyUI()
    {
        Transform tf = DungeonSceneMan.instance.fightUI.transform.Find("OccupyUI");
        if (_occupyUI == null || _occupyUI.mTransform != tf)
        {
            _occupyUI = new FightUIOccupyUI(tf);
        }
        tf.gameObject.SetActive(false);
        _occupyRemainTime = -1;
    }

    /// <summary>
    /// A capture-point battle: the spawn areas (the own team's gets the light wall, the arrows and
    /// the countdown to its opening), the capture area with its bars, the capture bar of the team
    /// taking the area, and the capture of each team.
    /// </summary>
    private void handleOccupyProto(ProtoDataClass msg)
    {
        switch (msg.getProtoID())
        {
            case 1707:
                {
                    Proto_MSG_BATTLE_BORN_AREA p = msg as Proto_MSG_BATTLE_BORN_AREA;
                    OccupyShapeObj area = addOccupyShape(p.id, 1, p.x, p.y, p.w, p.h);
                    area.teamID = p.team_id;
                    area.colorid = p.team_id;
                    curFightSvrBeginTime = p.open_time / 1000f;
                    if (p.team_id == curMeTeamID)
                    {
                        _occupyFightData.bornArea = area;
                        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fighting_load_effect", area));
                        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("update_occupytypeaddPanel", p.open_time));
                    }
                    else
                    {
                        _occupyFightData.otherBornAreas.Add(area);
                    }
                    area.creatSceneRect();
                    break;
                }
            case 1708:
                {
                    Proto_MSG_BATTLE_CAPTURE_AREA p = msg as Proto_MSG_BATTLE_CAPTURE_AREA;
                    _occupyFightData.capArea = addOccupyShape(p.id, 2, p.x, p.y, p.w, p.h);
                    _occupyFightData.capArea.creatSceneRect();
                    _occupyUI.mTransform.gameObject.SetActive(true);
                    _occupyUI.refreshViewData();
                    break;
                }
            case 1749:
                {
                    Proto_MSG_BATTLE_CAPTURE_PROCESS p = msg as Proto_MSG_BATTLE_CAPTURE_PROCESS;
                    _occupyFightData.curCapTeamId = p.cap_team_id;
                    _occupyFightData.curCapBarTeamId = p.team_id;
                    _occupyFightData.curCapBarProcess = p.process;
                    OccupyShapeObj capArea = _occupyFightData.capArea;
                    if (capArea != null && capArea.teamID != p.cap_team_id)
                    {
                        // The area takes the colour of the team holding it; from the own team's
                        // spawn areas lines lead to it.
                        capArea.teamID = p.cap_team_id;
                        capArea.colorid = calBulletTeamColorID(p.cap_team_id);
                        capArea.updateRectEffect();
                        if (p.cap_team_id == curMeTeamID)
                        {
                            _occupyFightData.updateLineEffect();
                        }
                    }
                    _occupyUI.updateOccupyBar(p.process / 100f, calBulletTeamColorID(p.team_id));
                    break;
                }
            case 1750:
                {
                    Proto_MSG_BATTLE_TEAM_CAP_PROCESS p = msg as Proto_MSG_BATTLE_TEAM_CAP_PROCESS;
                    _occupyFightData._teamToTeamCapProcess[p.team_id] = p.process;
                    _occupyUI.updateTeamBar(calBulletTeamColorID(p.team_id), p.process / 100f);
                    break;
                }
        }
    }

    /// <summary>
    /// An area of the battle from the server's rect (server units; x, y its corner).
    /// </summary>
    private OccupyShapeObj addOccupyShape(int id, int occupyType, int x, int y, int w, int h)
    {
        OccupyShapeObj area = new OccupyShapeObj();
        area.id = id;
        area.occupyType = occupyType;
        area.shapeX = x;
        area.shapeY = y;
        area.shapeW = w;
        area.shapeH = h;
        area.rect = new Rect(MapProtoHandler.changeToClientPos(x), MapProtoHandler.changeToClientPos(y),
            MapProtoHandler.svrLenToClient(w), MapProtoHandler.svrLenToClient(h));
        _occupyFightData.shapDatas.Add(area);
        return area;
    }

    /// <summary>
    /// Every frame of a capture-point battle: the bars' hiding, and the clock under its last minute.
    /// </summary>
    private void updateOccupyUI()
    {
        if (_occupyFightData.capArea == null)
        {
            return;
        }
        _occupyUI.onTick();
        int remainTime = DungeonSceneMan.instance.fightUI.remainTime;
        if (remainTime >= 0 && remainTime != _occupyRemainTime)
        {
            _occupyRemainTime = remainTime;
            _occupyUI.refreshTimeLabel(remainTime);
        }
    }

    /// <summary>
    /// The result of a capture-point battle for OccupyResultView: 1 won, 0 lost, 2 a draw (no
    /// winning team).
    /// </summary>
    public int calOccupyResult()
    {
        int winner = TeamDungeonProtoHandler.resultData.winner_team_id;
        return winner == 0 ? 2 : winner == curMeTeamID ? 1 : 0;
    }

    /// <summary>
    /// Opens the capture areas when the start countdown ends.
    /// </summary>
    public void playOpenArea()
    {
        for (int i = 0; i < _occupyFightData.shapDatas.Count; i++)
        {
            _occupyFightData.shapDatas[i].playOpenArea();
        }
    }

    /// <summary>
    /// A medical bag that was eaten or timed out.
    /// </summary>
    public void removeMedicalBag(int id)
    {
        _medicalBags.Remove(id);
    }

    /// <summary>
    /// Ends everything of the battle: players, tanks, queued messages and the clock.
    /// </summary>
    public void clean()
    {
        _isRuning = false;
        _protoQueue.stop();
        _protoQueue.reset();
        TimerUtil.instance.unregistRepeatFunc(readyEndFinish);
        for (int i = 0; i < _playerInfoList.Length; i++)
        {
            TeamDungeonPlayerInfo info = _playerInfoList[i];
            if (info != null && info.action != null)
            {
                GameActorTank.recycleTank(info.action);
            }
            _playerInfoList[i] = null;
        }
        _oidToPlayerInfo.Clear();
        _uidToOid.Clear();
        foreach (ActorMedicalBag bag in new List<ActorMedicalBag>(_medicalBags.Values))
        {
            bag.setDie(true);
        }
        _occupyFightData = new OccupyFightData();
        meOID = 0;
        killMePlayerOId = 0;
        watchPlayerOID = 0;
        svrFightBeginTime = 0;
        curClientFightPlayTime = 0;
        curClientFightPlayLastTime = 0;
        curFightSvrBeginTime = 0;
        _isMoving = false;
        _shootState = 0;
    }
}
