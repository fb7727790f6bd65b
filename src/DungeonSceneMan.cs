/*
 * Singleton holding dungeon scene state: the current dungeon type, hero, fight UI, world camera
 * and running flag. ready(type) sets up the camera's GameCameraAction, adding it with configured
 * parameters when absent, stores the type, creates the fight UI once, and clears the fight
 * numbers. For the new-player, battle-free and 5v5 types it also readies TeamDungeonController,
 * and start then marks the scene running and shows the fight UI. update forwards per-frame updates
 * to TeamDungeonController for those same three types. setWorldCameraSize tweens the orthographic
 * size through a callback that also scales the camera action's distance by a configured rate.
 */
using UnityEngine;

public class DungeonSceneMan
{
    /// <summary>
    /// 游戏场景 状态数据控制
    /// </summary>
    private static DungeonSceneMan _instance;

    public DramaDungeonMode currentMode;
    private GameActorTank _curHeroAction;
    private FightUI _fightUI;
    private FightNumManager _fightNum;

    /// <summary>
    /// Only stored and returned here; no logic in this class reads it.
    /// </summary>
    private int _pkType = 0;


    public DungeonRewardData rewardData;

    private bool _isInitUI = false;
    private bool _isRuning = false;


    GameObject _gameLight = null;
    /// <summary>
    /// Holds a DungeonType value cast to int; it is NONE until ready or the setter changes it.
    /// </summary>
    int _curType = (int)DungeonType.NONE;

    public MapEditorMapConfig curMapConfig;
    /// <summary>
    /// 处理好友是否响应提前传送超时 问题
    /// </summary>
    bool _isCalledFriend = false;

    Camera _worldCamera = null;
    GameCameraAction _worldCameraAction = null;

    /// <summary>
    /// Added to the camera on the first setWorldCameraSize call and reused afterwards.
    /// </summary>
    TweenCallback _cameraSizeTween;
    //缩放镜头大小 对于用户自定义摄影机参数的影响系数
    float _cameraSizeToProjectRate = -1;
    public bool autoBatch = true;
    private Transform _wallList;

    /// <summary>
    /// The light is looked up when the singleton is first accessed; if it is missing, initCamera
    /// skips the light alignment.
    /// </summary>
    public DungeonSceneMan()
    {
        _gameLight = GameObject.Find("/GameController/gameLight");
    }

    public static DungeonSceneMan instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DungeonSceneMan();
            }
            return _instance;
        }
    }

    public GameActorTank curHeroAction
    {
        get { return _curHeroAction; }
    }

    public FightUI fightUI
    {
        get { return _fightUI; }
    }
    public FightNumManager fightNum
    {
        get { return _fightNum; }
    }

    /// <summary>
    /// 战斗模式   0 ,1,2,3,4副本各人   5团队 background mode
    /// </summary>
    public int pkType
    {
        get { return _pkType; }
        set { _pkType = value; }
    }


    public bool isRuning
    {
        get { return _isRuning; }
    }

    public bool isBattleFreeType
    {
        get
        {
            return _curType == (int)DungeonType.BATTLE_FREE
                ;
        }
    }
    public bool isTeam5V5Type
    {
        get
        {
            return _curType == (int)DungeonType.TEAM_5V5
                ;
        }
    }
    public bool isNewPlayerModeType
    {
        get
        {
            return _curType == (int)DungeonType.NEW_PLAYER_MODE
                ;
        }
    }


    public int curType
    {
        get { return _curType; }
        set { _curType = value; }
    }


    public bool isCalledFriend
    {
        get { return _isCalledFriend; }
        set { _isCalledFriend = value; }
    }

    public void ready(int type)
    {
        _worldCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
        // When the camera already has the component, this branch is skipped and _worldCameraAction
        // is not assigned here; initCamera is what reads the existing one.
        if (_worldCamera.GetComponent<GameCameraAction>() == null)
        {
            _worldCameraAction = _worldCamera.gameObject.AddComponent<GameCameraAction>();
            // Config values go into the component only when the camera has no ParamMono entry
            // named "GameCameraAction". Row p7[0] supplies the move type, strength speed and move
            // speed, in that order.
            if (ParamMono.getParamMono(_worldCamera.gameObject, "GameCameraAction", false) == null)
            {
                CommonConfig cameraConfig = GameData.itn.cfg.getCommonConfig((int)CommonEnum.CAMERA_CTRL);

                _worldCameraAction._moveType = (int)cameraConfig.p7[0][0];
                _worldCameraAction._strengSpeed = cameraConfig.p7[0][1];
                _worldCameraAction._moveSpeed = cameraConfig.p7[0][2];
            }

        }
        _curType = type;
        _isCalledFriend = false;
        // Must come before the next lines, because _fightNum and _fightUI are created inside
        // initUI.
        initUI();

        _fightNum.clearNum();
        fightUI.updateByModel();
        NGUITools.SetActive(_fightNum.gameObject, true);
        if (isNewPlayerModeType)
        {
            TeamDungeonController.instance.ready();
        }
        else if (isBattleFreeType)
        {
            TeamDungeonController.instance.ready();
        }
        else if (isTeam5V5Type)
        {
            TeamDungeonController.instance.ready();
        }
        else if (_curType == (int)DungeonType.MULITE_PC)
        {//局域网 并未实例化玩家
        }
        // The init event fires only if setCurHeroAction ran before ready.
        if (_curHeroAction != null)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("init_dungeon_action", _curHeroAction));
        }

    }

    public void setCurHeroAction(GameActorTank ha)
    {
        
        _curHeroAction = ha;
    }

    public void start()
    {
        _isRuning = true;
        resumeGame();

        NGUITools.SetActive(_fightUI.gameObject, true);

    }

    /// <summary>
    /// do n before of TankThisGame frame
    /// </summary>
    public void update()
    {
        if (_curType == (int)DungeonType.NEW_PLAYER_MODE)
        {
            TeamDungeonController.instance.update();
        }
        else if (isBattleFreeType)
        {
            TeamDungeonController.instance.update();
        }
        else if (isTeam5V5Type)
        {
            TeamDungeonController.instance.update();
        }

    }

    public void pauseGame()
    {
        _isRuning = false;
    }

    public void resumeGame()
    {
        _isRuning = true;
    }


    /// <summary>
    /// 由于移除UI时会把部分内容清空 ，所以一并移除了。再进入副本和重新创建。
    /// </summary>
    public void initUI()
    {
        // The UI is built once per instance from resources already in the ResManager cache,
        // because getRes does not start a load.
        if (!_isInitUI)
        {
            GameObject uiParent = UIManager.instance.uiParent;
            _fightNum = NGUITools.AddChild(uiParent, ResManager.instance.getRes("pre_ui_fight_num_man") as GameObject).GetComponent<FightNumManager>();
            _fightUI = NGUITools.AddChild(uiParent, ResManager.instance.getRes("pre_ui_fight_ui") as GameObject).GetComponent<FightUI>();
            _isInitUI = true;
        }

    }

    public GameCameraAction worldCameraAction
    {
        get { return _worldCameraAction; }
    }

    public Camera worldCamera
    {
        get { return _worldCamera; }
    }

    /// <summary>
    /// 改变镜头大小
    /// </summary>
    public void setWorldCameraSize(float value)
    {
        if (worldCamera == null) return;
        if (_cameraSizeTween == null)
        {
            _cameraSizeTween = worldCamera.gameObject.AddComponent<TweenCallback>();
            _cameraSizeTween.enabled = false;
            _cameraSizeTween.ignoreTimeScale = false;
        }
        // Any value of zero or less triggers a reload, so a configured rate of zero is fetched
        // again on every call.
        if (_cameraSizeToProjectRate <= 0)
        {
            _cameraSizeToProjectRate = GameData.itn.cfg.getCommonConfig((int)CommonEnum.CAMREA_SIZE_TO_DEFAULT_RATE).p5;
        }
        // Each call restarts the tween from the current size, so calls made mid-tween continue
        // smoothly from where the camera is; it runs for 1 second on scaled time.
        _cameraSizeTween.fromFloat = _worldCamera.orthographicSize;
        _cameraSizeTween.toFloat = value;
        _cameraSizeTween.updateDelegate = cameraSizeTweenDelegate;
        _cameraSizeTween.duration = 1.0f;
        _cameraSizeTween.resetToPlay();
    }
    private void cameraSizeTweenDelegate(TweenCallback tween, float factor, bool isFinished)
    {
        // Linear interpolation. For example, from 5 to 8 at factor 0.5 gives 6.5, and the distance
        // becomes 6.5 times the rate.
        float detailValue = tween.toFloat - tween.fromFloat;
        float newValue = tween.fromFloat + detailValue * factor;
        _worldCamera.orthographicSize = newValue;
        _worldCameraAction.Distance = newValue * _cameraSizeToProjectRate;
    }

    public void initCamera()
    {
        _worldCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
        _worldCameraAction = _worldCamera.GetComponent<GameCameraAction>();

        // Copies only the camera's yaw onto the light, keeping the light's pitch and roll.
        if (_gameLight)
        {
            Vector3 v3 = _gameLight.transform.eulerAngles;
            v3.y = _worldCamera.transform.eulerAngles.y;
            _gameLight.transform.eulerAngles = v3;
        }
    }

    /// <summary>
    /// 获取墙父类
    /// </summary>
    public Transform wallList
    {
        get
        {
            // The lookup is cached after the first success and retried on each access while the
            // object is missing.
            if (_wallList == null)
            {
                GameObject wallListObj = GameObject.Find("/wallList");
                if (wallListObj != null)
                {
                    _wallList = wallListObj.transform;
                }
            }
            return _wallList;
        }
    }


    /// <summary>
    /// 抖屏
    /// </summary>
    public void setAlwayShake(bool state)
    {
        if (_worldCameraAction != null)
        {
            // Fixed strength and speed; the second argument is 1 to turn shaking on and -1 to turn
            // it off.
            float strength = 0.03f;
            float speed = 100;
            _worldCameraAction.alwaysShake(strength, state ? 1 : -1, speed);
        }
    }



    public void exitMap()
    {
    }


    /// <summary>
    /// 结束时清除辅助
    /// </summary>
    public void cleanMap()
    {
        // Clears only the hero reference and the running flag; UI, camera and type stay as they
        // are for the next ready.
        _curHeroAction = null;
        _isRuning = false;
    }

}
