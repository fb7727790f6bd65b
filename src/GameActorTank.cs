/*
 * Drives one tank actor in a dungeon battle: it builds the hull, turret, cannon and driver models
 * from prefabs loaded by callback, keeps a floating name/HP/energy/exp bar in step with a
 * TeamDungeonPlayerInfo, and plays hit, death, heal, buff and movement feedback. A static pool
 * keyed by tank config, skin and color lets hidden tanks be reused: getTankAtPool either revives a
 * pooled tank or creates one and calls init, recycleTank hides a tank and puts it back, and
 * poolUpdate destroys everything pooled once a minute. Each frame Update runs tick, which steps
 * buffs, animators, effects, shaders, rotation and both skill controllers, then LateUpdate moves
 * the floating bar and records the world position. Server data reaches the tank by writing
 * playerInfo and calling updateByInfo, whose update methods compare cached copies and touch the UI
 * only on change unless forced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
public class GameActorTank : GameActorSimple {
    /// <summary>
    /// Shared by every tank and overwritten by each init from the scene singleton; updateLifeBarPos
    /// projects through _gameCamera.
    /// </summary>
    protected static GameCameraAction _gameCameraAct = null;
    protected static Camera _gameCamera = null;
    /// <summary>
    /// Width of the HP bar foreground, taken from the first bar created and kept for the whole
    /// process; updateHpMax scales every tank's bar width from it.
    /// </summary>
    private static int hpBarBeginWidth = 0;

    [SerializeField]
    private TeamDungeonPlayerInfo _playerInfo;
    /// <summary>
    /// Public mirror of _playerInfo; init and the pool reuse path always assign both together, so
    /// keep them in step when changing either.
    /// </summary>
    public TeamDungeonPlayerInfo playerInfo;
    [SerializeField]
    protected bool _isAlive = true;

    [SerializeField]
    protected float _shootDir;
    /// <summary>
    /// Rotation speeds are in degrees per second; they are multiplied by Time.deltaTime where used.
    /// </summary>
    protected float _shootRotateSpeed = 720f;

    [SerializeField]
    protected bool _hide;
    [SerializeField]
    protected float _moveRotateSpeed = 600f;
    protected float _gunRotateSpeed = 600f;
    public float shootRotateSpeed
    {
        get { return _shootRotateSpeed; }
        set { _shootRotateSpeed = value; }
    }
    public float shootDir
    {
        get { return _shootDir; }
        set { _shootDir = value; }
    }
    public float moveRotateSpeed
    {
        get { return _moveRotateSpeed; }
        set { _moveRotateSpeed = value; }
    }
    public bool hide
    {
        get { return _hide; }
    }
    public bool isAlive
    {
        get { return _isAlive; }
    }
    [SerializeField]
    protected GameMoveLogicByTime _moveLogicByTime;
    public GameMoveLogicByTime moveLogicByTime
    {
        get
        {
            return _moveLogicByTime;
        }
    }
    [SerializeField]
    protected bool _isSvrMoving;
    public bool isSvrMoving
    {
        get { return _isSvrMoving; }
        set { _isSvrMoving = value; }
    }
    private List<GameActorTankCannon> _weaponList = new List<GameActorTankCannon>();
    private List<AuruConfig> _aurus = new List<AuruConfig>();

    private ConstantConfig _constantConfig;
    protected FightUI _fightUI;
    protected Transform _expParent;
    protected GameObject _expParentGobj;
    protected UILabel _nameLbl;
    protected UISprite _barBg;
    protected UILabel _scoreLbl;
    protected Transform _scoreLblTF;
    protected TweenProgressBar _expBar;
    protected TweenProgressBar _hpBar;
    protected TweenProgressBar _eneBar;
    protected Transform _motionIconParent;
    protected UILabel _expLv;
    protected UISprite _faceIcon;
    protected UISprite _hpSprite;
    private UISprite _energySprite;
    protected UILabel _regionMes;
    public UISprite _regionSprite;
    private GameObject _paotaPre;
    private GameObject _dollPre;
    private GameObject _cheshenPre;
    private CacheModel _paoTaModel;
    private CacheModel _dollModel;
    private CacheModel _cheshenModel;
    private ParticleSystem _runEffect;
    private GameObject _warfarePropertyUpEffectObj;
    private GameActorTankSkillController _skillController;
    public GameActorTankSkillController skillController
    {
        get { return _skillController; }
    }
    private GameActorTankSkillController _skillController2;
    public GameActorTankSkillController skillController2
    {
        get { return _skillController2; }
    }
    /// <summary>
    /// Starts at 1000 but updateHpMax overwrites it from hp_max on the first forced refresh;
    /// updateHp divides by it, so HP max must be refreshed before HP.
    /// </summary>
    private int _hpMax = 1000;
    private string _uName = string.Empty;
    private string _faceUrl = string.Empty;
    private int _energy;
    private int _hp;
    private int _exp;
    private int _lv;
    private string _region = string.Empty;
    [SerializeField]
    private TankConfig _tankConfig;
    public TankConfig tankConfig
    {
        get
        {
            return _tankConfig;
        }
    }
    private GameObjVisualLoadSimple _shootDirEff;
    /// <summary>
    /// Time after which checkCurAlive may revive a dead tank; -1 means no check is armed.
    /// setDieImmediately arms it one second ahead.
    /// </summary>
    private float _checkCurAliveEndTime = -1f;
    private bool _isDestroyed = false;
    /// <summary>
    /// Starts at 100, above the interval, so the first tick runs the buff check at once instead of
    /// waiting.
    /// </summary>
    private int checkCount = 100;
    private const int checkIntervalCouont = 5;
    /// <summary>
    /// Name of the kill effect played on death, kept so setAlive can destroy that effect when the
    /// tank comes back.
    /// </summary>
    private string _dieEffName = string.Empty;
    /// <summary>
    /// Effects keyed by resource name; playSimpleEffect reuses an entry per key, and hide, recycle
    /// and destroy paths walk this dictionary.
    /// </summary>
    protected Dictionary<string, GameObjVisualLoadSimple> _simpleEffectsDic = new Dictionary<string, GameObjVisualLoadSimple>();
    /// <summary>
    /// Hidden tanks waiting for reuse, grouped by the key from calTankPoolKey so a reused tank
    /// already has matching models.
    /// </summary>
    private static Dictionary<string, List<GameActorTank>> __tankPool = new Dictionary<string, List<GameActorTank>>();
    /// <summary>
    /// Next time the whole pool is purged; starting at -1 makes the first poolUpdate call purge
    /// right away and then schedule the next purge 60 seconds later.
    /// </summary>
    private static float __destroyPoolEndTime = -1f;
    /// <summary>
    /// Meant to be called every frame from outside; any exception is logged and swallowed so a
    /// failing purge cannot break the caller's loop.
    /// </summary>
    public static void poolUpdate()
    {
        try
        {
            if (Time.time > __destroyPoolEndTime)
            {
                __destroyPoolEndTime = Time.time + 60f;
                destroyAllPool();
            }

        }
        catch (Exception ex)
        {
            MyLog.LogExption(ex);
        }
    }

    /// <summary>
    /// Returns a tank for the player, reusing a pooled one with the same config, skin and color
    /// when available, otherwise creating a new GameObject and running the full init.
    /// </summary>
    public static GameActorTank getTankAtPool(TeamDungeonPlayerInfo pInfo)
    {
        // Example: tank config id 3, skin 2, color 1 gives the key "tank3_2_1".
        string key = calTankPoolKey(pInfo);
        if (!__tankPool.ContainsKey(key))
        {
            __tankPool[key] = new List<GameActorTank>();
        }
        GameActorTank tank = null;
        List<GameActorTank> list = __tankPool[key];
        // If the list holds any tank, one of its entries is picked; an empty list leaves tank null
        // and falls through to creation.
        for (int i = 0; i < list.Count; i++)
        {
            if (tank == null)
            {
                tank = list[i];
                continue;
            }
            if (tank._id == pInfo.uid)
            {
                tank = list[i];
                break;
            }
        }
        string key1 = "tank" + pInfo.uid;
        // A new tank gets init, which builds models, UI and physics and then calls
        // updateByInfo(true).
        if (tank == null)
        {
            GameObject gobj = new GameObject(key1);
            tank = gobj.AddComponent<GameActorTank>();
            tank.init(pInfo);
        }
        else
        {
            // Taking it out of the list first keeps the same instance from being handed out twice.
            list.Remove(tank);
            tank.setTankHide(false);
            // A reused tank may have been dead when pooled, so its alive state is set explicitly
            // from the new info before the UI refresh.
            if (pInfo.isAlive)
            {
                tank.setAlive();
            }
            else
            {
                tank.setDieImmediately();
            }
            tank._playerInfo = pInfo;
            tank.playerInfo = pInfo;
            // Non-forced refresh: only values that differ from the cached copies update the UI.
            tank.updateByInfo(false);
        }
        tank.gameObject.name = key1;
        return tank;
    }

    /// <summary>
    /// Hides the tank and parks it under the key it was built with, not a key from its current
    /// info, so the models it holds match the pool bucket.
    /// </summary>
    public static void recycleTank(GameActorTank tank)
    {
        string key = tank._initPoolKey;
        if (!__tankPool.ContainsKey(key))
        {
            __tankPool[key] = new List<GameActorTank>();
        }
        List<GameActorTank> list = __tankPool[key];
        // The Contains check makes recycling the same tank twice harmless.
        if (!list.Contains(tank))
        {
            tank.setTankHide(true);
            list.Add(tank);
        }
    }

    /// <summary>
    /// Empties every bucket and destroys each tank; the keys remain with empty lists. Null entries
    /// (already destroyed objects) are skipped.
    /// </summary>
    public static void destroyAllPool()
    {
        foreach (KeyValuePair<string, List<GameActorTank>> item in __tankPool)
        {
            List<GameActorTank> list = item.Value;
            while (list.Count > 0)
            {
                GameActorTank tank = list[0];
                list.RemoveAt(0);
                if (tank != null)
                {
                    tank.destroyAll();
                }
            }
        }
    }

    /// <summary>
    /// The key covers only the things that decide which models get loaded, so any two tanks with
    /// the same key can swap.
    /// </summary>
    private static string calTankPoolKey(TeamDungeonPlayerInfo pInfo)
    {
        string key = "tank" + pInfo.tankConfig.id + "_" + pInfo.tankSkin + "_" + pInfo.clientColorid;
        return key;
    }

    private void Update()
    {
        tick();
    }
    /// <summary>
    /// Runs after all Update calls so the bar follows the final position of this frame.
    /// </summary>
    private void LateUpdate()
    {
        if (_isAlive)
        {
            updateLifeBarPos();
        }
        // Saved after the frame's movement; updateRunEff compares it with _curWorldPos on the next
        // tick to decide whether the tank moved.
        _lastWorldPos = _mTransform.position;
    }
    /// <summary>
    /// Nothing runs until the base class reports running; after base.tick the subsystems run in a
    /// fixed order each frame.
    /// </summary>
    public override void tick()
    {
        if (!_isRunning)
        {
            return;
        }
        base.tick();
        // Must come before the animation and effect steps so a revived tank shows correctly in the
        // same frame.
        checkCurAlive();
        updateAnimatorState();
        updateRunEff();
        updateBuff();
        updateRotation();
        updateWalkEff();
        updateShader();
        if (_skillController != null)
        {
            _skillController.update();
        }
        if (_skillController2 != null)
        {
            _skillController2.update();
        }
    }

    /// <summary>
    /// Full one-time setup for a newly created tank. Scene references come first, then config and
    /// HP, then effects, skills, UI, models and physics, and finally a forced UI refresh.
    /// </summary>
    public void init(TeamDungeonPlayerInfo wpd)
    {
        base.initData();

        // The scene singleton must already exist; the UI and camera references are taken from it
        // here.
        _fightUI = DungeonSceneMan.instance.fightUI;
        _gameCameraAct = DungeonSceneMan.instance.worldCameraAction;
        _gameCamera = DungeonSceneMan.instance.worldCamera;

        // Recorded once so recycleTank returns the tank to the bucket matching the models it
        // loaded.
        _initPoolKey = calTankPoolKey(wpd);
        _id = id;
        _playerInfo = wpd;
        playerInfo = _playerInfo;
        _tankConfig = _playerInfo.tankConfig;
        _hp = wpd.hp;
        _constantConfig = GameData.itn.cfg.getConstant();
        _moveLogicByTime = new GameMoveLogicByTime();
        // Effects are parented to _mTransform, so they must be started after the transform is set
        // up by the base initData.
        initBindEff();
        loadWalkEff();
        loadShadow();
        initSkill();
        loadDropEff();
        // Creates the floating bar before updateByInfo, since every update method returns early
        // while its UI pieces are null.
        addExpObj();
        // Starts loads for hull, turret and cannons; the model is assembled in createModelObj once
        // the last of them arrives.
        loadModel();
        setupPhysic();
        // Forced so every label and bar is written even when the cached defaults happen to equal
        // the incoming values.
        updateByInfo(true);
    }
    /// <summary>
    /// Pushes the current playerInfo into the UI. Order matters: updateHpMax sets _hpMax before
    /// updateHp divides by it, and layout is refreshed after name and bar widths change.
    /// </summary>
    public void updateByInfo(bool freshForce)
    {
        updateId();
        updatePlayerName(freshForce);
        updateFaceIcon(freshForce);
        updateEnergy(freshForce);
        updateHpMax(freshForce);
        updateHp(freshForce);
        updateExp(freshForce);
        updateCameraSize();
        refreshUITipPos();
        updateFreshRunEffect();
        updateAlive(freshForce);
    }
    /// <summary>
    /// Hiding turns off the bar, every simple effect, the GameObject and the skill visuals; showing
    /// reverses the first three. Move data is cleared both ways so a reused tank never replays
    /// stale path points.
    /// </summary>
    public void setTankHide(bool v)
    {
        _hide = v;
        if (_hide)
        {
            setUITipActive(false);
            hideAllSimpleEff(true);
            gameObject.SetActive(false);
            if (_skillController != null)
            {
                _skillController.setHide();
            }
            if (_skillController2 != null)
            {
                _skillController2.setHide();
            }
            _moveLogicByTime.clearMoveData();
        }
        else
        {
            _moveLogicByTime.clearMoveData();
            setUITipActive(true);
            hideAllSimpleEff(false);
            gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Positions the tank along the recorded path for time t; with no path data the position is
    /// left alone.
    /// </summary>
    public void setPosByPlayTime(float t)
    {
        if (_moveLogicByTime.moveDataList.Count > 0)
        {
            _mTransform.position = _moveLogicByTime.setPlayTime(t);
        }
    }
    /// <summary>
    /// The direction effect is created on first use and then only toggled; euler and scale are
    /// applied only when showing.
    /// </summary>
    public void showShootDirection(bool show, Vector3 euler, Vector3 scale)
    {
        if (_shootDirEff == null)
        {
            _shootDirEff = new GameObjVisualLoadSimple("effect_actor_shoot_dir", _mTransform);
        }
        _shootDirEff.effObjActive = show;
        if (show)
        {
            _shootDirEff.effEuler = euler;
            _shootDirEff.effLocalScale = scale;
        }
    }
    /// <summary>
    /// Adds a sphere collider lifted 1.2 units, with a radius 5% larger than the configured tank
    /// range converted from server to client units.
    /// </summary>
    private void setupPhysic()
    {
        SphereCollider col = _mGameObject.AddComponent<SphereCollider>();
        col.center = new Vector3(0, 1.2f, 0);
        col.radius = MapProtoHandler.svrLenToClient(_tankConfig.tankRange) * 1.05f;
    }
    /// <summary>
    /// An aura is recorded only when its effect is shown, so a later call with showEff true can
    /// still add it; a config already in the list is ignored.
    /// </summary>
    public void addAuru(AuruConfig cfg, bool showEff)
    {
        if (_aurus.Contains(cfg))
        {
            return;
        }
        if (showEff)
        {
            _aurus.Add(cfg);
            playSimpleEffect(cfg.effectName);
        }
    }
    /// <summary>
    /// Serialized so the key is visible in the inspector; set once in init from the info at
    /// creation time.
    /// </summary>
    [SerializeField]
    private string _initPoolKey = string.Empty;

    private GameObject _shadowObj;
    private GameObject _dropEpEffect;
    public void updateAlive(bool freshForce)
    {
        if (!freshForce && _isAlive != _playerInfo.isAlive)
        {
        }
    }
    /// <summary>
    /// Brings a dead tank back: collider on, models reattached to their live bind points, bar and
    /// effects visible again, and the kill effect removed.
    /// </summary>
    public void setAlive()
    {
        _isAlive = true;
        if (gameObject.GetComponent<Collider>() != null)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
        // Also updates the isAlive flag on every animator through changeAniAlive.
        freshModelBinds();
        setUITipActive(true);
        hideAllSimpleEff(false);
        if (!string.IsNullOrEmpty(_dieEffName))
        {
            destroySimpleEffect(_dieEffName);
        }
    }
    /// <summary>
    /// Switches to the dead state at once with HP 0 and the damage shader cleared. The collider is
    /// turned off so the wreck no longer blocks, models are moved flat under the root, and a revive
    /// check is armed for one second later.
    /// </summary>
    public void setDieImmediately()
    {
        _isAlive = false;
        _hp = 0;
        resetShader();
        // Zero, not -1, so updateShader's "greater than zero" test does not fire and
        // showAttackedShader's "below zero" test does not either.
        _attacedShaderEnd = 0;
        setUITipActive(true);
        freshModelBinds();
        if (gameObject.GetComponent<Collider>() != null)
        {
            gameObject.GetComponent<Collider>().enabled = false;
        }
        showSpeedUpEffect(false, 0);
        hideAllSimpleEff(true);
        // checkCurAlive waits for this time, giving server HP one second to arrive before the tank
        // may revive.
        _checkCurAliveEndTime = Time.time + 1f;
    }
    /// <summary>
    /// Once armed, the time stays set, so every tick after it checks whether the tank is dead while
    /// the info still has HP above zero, and then revives it.
    /// </summary>
    private void checkCurAlive()
    {
        if (_checkCurAliveEndTime > 0 && Time.time > _checkCurAliveEndTime)
        {
            if (!_isAlive && _playerInfo.hp > 0)
            {
                _playerInfo.isAlive = true;
                setAlive();
            }
        }
    }
    /// <summary>
    /// Only flips visibility; entries stay in the dictionary so they can be shown again.
    /// </summary>
    private void hideAllSimpleEff(bool isHide)
    {
        foreach (KeyValuePair<string, GameObjVisualLoadSimple> dic in _simpleEffectsDic)
        {
            if (dic.Value != null)
            {
                dic.Value.effObjActive = !isHide;
            }
        }
    }
    /// <summary>
    /// Dies immediately, then plays the killer's sound, kill effect and die animation when a killer
    /// config is given; with a null killer only the state change happens.
    /// </summary>
    public void playDieByProtoInfo(TankConfig killer)
    {
        setDieImmediately();
        if (killer != null)
        {
            SoundController.instance.play3D(killer.killSound, _mTransform.position, 1f, TeamDungeonController.instance.isMeWatchOID(_playerInfo.oid));
            // Saved so setAlive can remove this effect if the tank revives.
            _dieEffName = killer.killEff;
            playSimpleEffect(killer.killEff);
            playDieAni(killer.killAniType);
        }
    }
    /// <summary>
    /// Sends the models, effects and UI to their pools and destroys the tank object half a second
    /// later. The _isDestroyed guard makes repeat calls no-ops and stops pending load callbacks
    /// from building models.
    /// </summary>
    public void recycleAndDestroy()
    {
        if (_isDestroyed)
        {
            return;
        }
        _isDestroyed = true;
        // Pushing the end time into the past lets updateShader clear the damage state; resetShader
        // then restores the original shaders in any case before the renderers are pooled.
        _attacedShaderEnd = Time.time - 1;
        updateShader();
        resetShader();
        // Animators are set to idle so the pooled models come back in a neutral pose when reused.
        if (_dollModel != null)
        {
            TransformUtil.playAnimator(_dollModel.animator, "idle");
        }
        if (_paoTaModel != null)
        {
            TransformUtil.playAnimator(_paoTaModel.animator, "idle");
        }
        if (_cheshenModel != null)
        {
            TransformUtil.playAnimator(_cheshenModel.animator, "idle");
        }
        // All pooled pieces go under one parent named per skin.
        Transform poolParent = PoolObjManager.getPoolObjParent("poolparent_tank__" + _playerInfo.tankSkin);
        if (_weaponList != null)
        {
            for (int i = 0; i < _weaponList.Count; i++)
            {
                if (_weaponList[i] != null && _weaponList[i].cannonModel != null)
                {
                    _weaponList[i].cannonModel.transform.SetParent(poolParent);
                    PoolObjManager.recycleGameObj(_weaponList[i].cannonModel.gameObject, null);
                    _weaponList[i].cannonModel.transform.parent = _mTransform;
                }
            }
        }
        // Effects are recycled before the models so they leave the tank hierarchy first.
        recycleAllSimpleEff();
        if (_dollModel != null)
        {
            _dollModel.transform.SetParent(poolParent);
            PoolObjManager.recycleGameObj(_dollModel.gameObject, null);
        }
        if (_paoTaModel != null)
        {
            _paoTaModel.transform.SetParent(poolParent);
            PoolObjManager.recycleGameObj(_paoTaModel.gameObject, null);
        }

        if (_cheshenModel != null)
        {
            _cheshenModel.transform.SetParent(poolParent);
            PoolObjManager.recycleGameObj(_cheshenModel.gameObject, null);
        }

        if (_runEffect != null)
        {
            _runEffect.transform.SetParent(poolParent);
            PoolObjManager.recycleGameObj(_runEffect.gameObject, null);
        }
        if (_speedUpEff != null && _speedUpEff.cachComponent != null)
        {
            _speedUpEff.cachComponent.mTransfrom.SetParent(poolParent);
            _speedUpEff.recycleEff();
        }
        if (_shadowObj != null)
        {
            _shadowObj.transform.SetParent(poolParent);
            PoolObjManager.recycleGameObj(_shadowObj.gameObject, null);
        }
        if (_expParent != null)
        {
            PoolObjManager.recycleGameObj(_expParent.gameObject, null);
            _expParent = null;
        }
        if (_skillController != null)
        {
            _skillController.recycleAndDestroy();
        }
        if (_skillController2 != null)
        {
            _skillController2.recycleAndDestroy();
        }

        // The delay leaves time for the recycle calls above to finish moving objects out before
        // the tank is destroyed.
        Destroy(gameObject, 0.5f);
    }
    /// <summary>
    /// Tears the tank down without pooling: skill controllers and effects are destroyed and the bar
    /// object is destroyed. Shares the _isDestroyed guard with recycleAndDestroy, so only the first
    /// of the two runs.
    /// </summary>
    public void destroyAll()
    {
        if (_isDestroyed)
        {
            return;
        }
        _isDestroyed = true;
        if (_skillController != null)
        {
            _skillController.destroy();
        }
        if (_skillController2 != null)
        {
            _skillController2.destroy();
        }
        // Effects are destroyed rather than recycled here, unlike recycleAllSimpleEff.
        foreach (KeyValuePair<string, GameObjVisualLoadSimple> dic in _simpleEffectsDic)
        {
            if (dic.Value != null)
            {
                dic.Value.destroyEff();
            }
        }
        if (_expParent != null)
        {
            Destroy(_expParent.gameObject);
            _expParent = null;
        }
        _simpleEffectsDic.Clear();
        // The dictionary is cleared before the delayed destroy so nothing later reaches the
        // destroyed effects.
        Destroy(gameObject, 0.1f);
    }

    /// <summary>
    /// Moves each loaded effect under the skin's pool parent, returns it to its pool and empties
    /// the dictionary; effects with no component yet are recycled without reparenting.
    /// </summary>
    private void recycleAllSimpleEff()
    {
        Transform poolParent = PoolObjManager.getPoolObjParent("poolparent_tank__" + _playerInfo.tankSkin);
        foreach (KeyValuePair<string, GameObjVisualLoadSimple> dic in _simpleEffectsDic)
        {
            if (dic.Value != null)
            {
                if (dic.Value.cachComponent != null && dic.Value.cachComponent.mTransfrom != null)
                {
                    dic.Value.cachComponent.mTransfrom.SetParent(poolParent);
                }
                dic.Value.recycleEff();
            }
        }
        _simpleEffectsDic.Clear();
    }

    /// <summary>
    /// Puts the whole tank hierarchy on the layer named "team0", so it is reapplied after new
    /// models or the driver are attached.
    /// </summary>
    private void updateLayer()
    {
        NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("team" + 0));
    }
    /// <summary>
    /// Stops the walk sound loop and cancels the pending motion-icon timer so the timer does not
    /// call into a destroyed object.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_skillController != null)
        {
            _skillController.onDestroy();
        }
        if (_skillController2 != null)
        {
            _skillController2.onDestroy();
        }
        TimerUtil.instance.unregistRepeatFunc(unShowMotionDelay);
        SoundController.instance.stopBGPlay2();
    }
    /// <summary>
    /// The bar lives in the fight UI, not under the tank, so it must be hidden by hand when the
    /// tank is disabled.
    /// </summary>
    protected override void OnDisable()
    {
        if (_expParent)
        {
            _expParent.gameObject.SetActive(false);
        }
        base.OnDisable();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// Throttled: after each run the counter resets to 0 and the next five calls only count, so
    /// buffs are checked on every sixth tick.
    /// </summary>
    private void updateBuff()
    {
        if (checkCount < checkIntervalCouont)
        {
            checkCount++;
            return;
        }
        checkCount = 0;
        if (_buffs.Count <= 0)
        {
            return;
        }
        int i = 0;
        // A buff starts once server time reaches its start time and is stopped and removed once
        // server time passes its end time.
        while (i < _buffs.Count)
        {
            GameActorTankBuff buff = _buffs[i];
            if (!buff.isPlay)
            {
                if (GameData.itn.serverTime >= buff.startTime)
                {
                    buff.play(transform);
                }
            }
            else
            {
                if (_buffs[i].endTime < GameData.itn.serverTime)
                {
                    buff.stop();
                    // continue without ++i because removal shifts the next buff into index i.
                    _buffs.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }
    private List<GameActorTankBuff> _buffs = new List<GameActorTankBuff>();

    /// <summary>
    /// A buff with the same id only gets its end time moved, so each id is held once.
    /// </summary>
    public void addBuff(int buffID, float endTime)
    {
        for (int i = 0; i < _buffs.Count; i++)
        {
            if (_buffs[i].buffId == buffID)
            {
                _buffs[i].setEndTime(endTime);
                return;
            }
        }

        _buffs.Add(new GameActorTankBuff(buffID, endTime));
    }

    #region BindEffect
    /// <summary>
    /// Starts every effect listed in the config for the tank's lifetime; playSimpleEffect skips
    /// empty names.
    /// </summary>
    private void initBindEff()
    {

        for (int i = 0; i < _tankConfig.bindEffects.Length; i++)
        {
            playSimpleEffect(_tankConfig.bindEffects[i]);
        }
    }
    #endregion
    #region BindEffect

    /// <summary>
    /// Takes the shadow from the pool once and keeps it, then rescales it on every call to three
    /// times the config's relative scale.
    /// </summary>
    private void loadShadow()
    {
        if (_shadowObj == null)
        {
            GameObject obj = ResManager.instance.getRes("shadow") as GameObject;
            if (obj != null)
            {
                _shadowObj = PoolObjManager.getGameObj(obj);
                _shadowObj.transform.parent = _mTransform;
                _shadowObj.transform.localPosition = Vector3.zero;
                _shadowObj.transform.localEulerAngles = Vector3.zero;
                _shadowObj.transform.localScale = Vector3.one;
                _shadowObj.SetActive(true);
            }
        }
        if (_shadowObj != null)
        {
            _shadowObj.transform.localScale = Vector3.one * 3 * _tankConfig.relativeScale;
        }
    }
    /// <summary>
    /// The run particles play while the position changed since last frame and stop when it did not;
    /// Play/Stop are called only on a change of state.
    /// </summary>
    private void updateRunEff()
    {
        if (_runEffect != null)
        {
            if (_lastWorldPos != _curWorldPos)
            {
                if (!_runEffect.isPlaying)
                {
                    _runEffect.Play(false);
                }
            }
            else
            {
                if (_runEffect.isPlaying)
                {
                    _runEffect.Stop(false);
                }
            }
        }
    }

    private string _runEffName = string.Empty;
    /// <summary>
    /// Picks the run effect name and reloads only when the name changes. Id 0 uses the default sand
    /// effect; otherwise the buff's effect name gets a tier suffix from the level.
    /// </summary>
    public void updateFreshRunEffect()
    {
        string runEffName = string.Empty;
        if (_playerInfo.runEffectId == 0)
        {
            runEffName = "run_sand";
        }
        else
        {
            int lv = _playerInfo.lv;
            // Levels 1 to 10 give tier 1, 11 to 20 tier 2; level 25 gives (24 / 10) + 1 = 3, so
            // the name ends in "3".
            int resLv = (lv - 1) / 10 + 1;
            BuffConfig buffConfig = GameData.itn.cfg.getBuffConfig(_playerInfo.runEffectId);
            runEffName = buffConfig.effectName + resLv;
        }
        // The old effect is destroyed before the new load so a level change swaps the particles
        // rather than stacking them.
        if (runEffName != _runEffName)
        {
            _runEffName = runEffName;
            if (_runEffect != null)
            {
                Destroy(_runEffect.gameObject);
                _runEffect = null;
            }
            ResManager.instance.load(runEffName, loadedRunEff, null, null, null, true);
        }
    }
    /// <summary>
    /// Ignores the callback if an effect is already in place; the particles start stopped and
    /// updateRunEff starts them on movement.
    /// </summary>
    private void loadedRunEff(object rObj, object info)
    {
        if (_runEffect == null)
        {
            GameObject obj = rObj as GameObject;
            if (obj != null)
            {
                GameObject go = PoolObjManager.getGameObj(obj) as GameObject;
                go.transform.position = _mTransform.position;
                go.transform.rotation = _mTransform.rotation;
                // Turned 180 degrees to face backwards from the tank.
                go.transform.Rotate(0, 180, 0);
                go.transform.localScale = Vector3.one * _tankConfig.relativeScale;
                go.transform.parent = _mTransform;
                _runEffect = go.GetComponent<ParticleSystem>();
                _runEffect.Stop(false);
            }
        }
    }

    #endregion
    /// <summary>
    /// Only caches the prefab; playDropEpEff spawns copies of it later.
    /// </summary>
    private void loadDropEff()
    {
        ResManager.instance.load(_tankConfig.pickEffect, loadedDropEff, null, null, null, true);
    }
    private void loadedDropEff(object res, object info)
    {
        if (res != null)
        {
            _dropEpEffect = res as GameObject;
        }
    }
    public void playDropEpEff()
    {
        if (_dropEpEffect != null && _mTransform != null)
        {
            // Spawned at height 1 above the tank's ground position and then parented to the tank
            // so it moves with it.
            GameObject go = TransformUtil.playPoolEffect(this._dropEpEffect, new Vector3(_mTransform.position.x, 1, _mTransform.position.z), 1);
            if (go != null)
            {
                go.transform.parent = _mTransform;
            }
        }
    }
    private bool _lastIsWalking = false;
    private float _lvdaioffset = 0f;
    private GameObjVisualLoadSimple _walkEff;
    /// <summary>
    /// The tank counts as walking above speed 0.1. The tread texture offset grows by the speed each
    /// tick, and the walk effect and walk sound change only when the walking state flips.
    /// </summary>
    private void updateWalkEff()
    {
        bool pre = _lastIsWalking;
        _lastIsWalking = _curWorldSpeed > 0.1f;
        if (_lvdaiMaterail != null)
        {
            // Example: speed 2.5 adds 2.5 to the offset each tick.
            _lvdaioffset += _curWorldSpeed % 1000;
            _lvdaiMaterail.SetTextureOffset("_MainTex", new Vector2(_lvdaioffset, 0));
        }
        if (pre != _lastIsWalking)
        {
            if (_walkEff != null)
            {
                _walkEff.effObjActive = _lastIsWalking;
            }
            // The looping walk sound plays only for the local player's own tank.
            if (GameData.itn.isMeUid(_id) && !string.IsNullOrEmpty(_tankConfig.walkSound))
            {
                if (_lastIsWalking)
                {
                    SoundController.instance.playBG2(_tankConfig.walkSound, true);
                }
                else
                {
                    SoundController.instance.stopBGPlay2();
                }
            }
        }
    }
    /// <summary>
    /// Created only when the config names a walk effect; it starts in the current walking state.
    /// </summary>
    private void loadWalkEff()
    {
        if (_walkEff == null && !string.IsNullOrEmpty(_tankConfig.walkEff))
        {
            _walkEff = new GameObjVisualLoadSimple(_tankConfig.walkEff, _mTransform);
            _walkEff.effObjActive = _lastIsWalking;
        }
    }
    private bool _speedUpEffectVisible;
    private GameObjVisualLoadSimple _speedUpEff;
    /// <summary>
    /// The UI sound plays only on the change from hidden to visible and only for the tank the local
    /// player is watching.
    /// </summary>
    public void showSpeedUpEffect(bool visible, int euler)
    {
        if (!_speedUpEffectVisible && visible && TeamDungeonController.instance.isMeWatchOID(_playerInfo.oid))
        {
            SoundController.instance.playUI(GameData.itn.cfg.getCommonConfig(70).p4);
        }
        _speedUpEffectVisible = visible;

        if (_speedUpEff == null)
        {
            _speedUpEff = new GameObjVisualLoadSimple("effect_actor_speedup", _mTransform);
        }
        _speedUpEff.effObjActive = visible;
        _speedUpEff.particlePlay = true;
        _speedUpEff.effLocalEuler = Vector3.zero;
    }
    private ParticleSystem _healEff;
    private UnActiveDelay _healUnActiveDelay;
    /// <summary>
    /// The heal effect is instantiated once and reused; each call restarts it and pushes its
    /// auto-deactivation back to five seconds from now.
    /// </summary>
    public void playHealEffect()
    {
        string effResName = "effect931";
        if (_healEff == null)
        {
            GameObject obj = ResManager.instance.getRes(effResName) as GameObject;
            if (obj != null)
            {
                GameObject go = GameObject.Instantiate(obj) as GameObject;
                ParticleSystem system = go.GetComponent<ParticleSystem>();
                system.transform.parent = transform;
                system.transform.localPosition = Vector3.zero;
                system.transform.localEulerAngles = Vector3.zero;
                _healUnActiveDelay = go.AddComponent<UnActiveDelay>();
                _healEff = system;
            }
        }
        if (_healEff != null)
        {
            _healUnActiveDelay.resetDelay(5f);
            _healEff.gameObject.SetActive(true);
            _healEff.Play();
        }
    }
    /// <summary>
    /// Damage feedback from a server message; dead tanks ignore it. Types 1 and 2 drive the hit
    /// animation with the attacker's hit power and play the matching sound, type 2 also plays a hit
    /// effect, and type 3 only plays an effect.
    /// </summary>
    public void playHurtByProto(Proto_MSG_BATTLE_DMG minfo, TeamDungeonPlayerInfo pInfo)
    {
        if (!_isAlive)
        {
            return;
        }
        int id = minfo.oid;
        int from_id = minfo.from_id;
        // The hit sound is flagged as local when the local player watches either the victim or the
        // attacker.
        if (minfo.type == 1)
        {//车身撞击
            TankConfig killerCfg = pInfo.tankConfig;
            if (_paoTaModel != null)
            {
                if (killerCfg != null)
                {
                    playHitAni(killerCfg.behitAniPower);
                    SoundController.instance.play3D(killerCfg.beCrashSound, _mTransform.position, 1f, TeamDungeonController.instance.isMeWatchOID(id) || TeamDungeonController.instance.isMeWatchOID(from_id));
                }
                else
                {
                    playHitAni(0);
                }
            }
        }
        else if (minfo.type == 2)
        {
            TankConfig killerCfg = pInfo.tankConfig;
            if (_paoTaModel != null)
            {
                if (killerCfg != null)
                {
                    playHitAni(killerCfg.behitAniPower);
                    playSimpleEffect(killerCfg.behitEff);
                    SoundController.instance.play3D(killerCfg.behitSound, _mTransform.position, 1f, TeamDungeonController.instance.isMeWatchOID(id) || TeamDungeonController.instance.isMeWatchOID(from_id));
                }
                else
                {
                    playHitAni(0);
                }
            }
        }
        else if (minfo.type == 3)
        {
            playSimpleEffect("effect_fight_fantan");
        }
    }

    /// <summary>
    /// Creates the effect the first time a key is used and then reuses it; each call shows it and
    /// replays its particles if loaded. Empty keys return null.
    /// </summary>
    protected GameObjVisualLoadSimple playSimpleEffect(string hKey)
    {
        if (string.IsNullOrEmpty(hKey))
        {
            return null;
        }
        // A null entry is rebuilt too, so a slot cleared elsewhere is refilled.
        if (!_simpleEffectsDic.ContainsKey(hKey) || _simpleEffectsDic[hKey] == null)
        {
            _simpleEffectsDic[hKey] = new GameObjVisualLoadSimple(hKey, _mTransform);
            _simpleEffectsDic[hKey].effLocalPosition = Vector3.zero;
            _simpleEffectsDic[hKey].effLocalEuler = Vector3.zero;
            _simpleEffectsDic[hKey].effObjActive = true;
        }
        GameObjVisualLoadSimple dis = _simpleEffectsDic[hKey];
        // While the component is still null only the active flag set at creation applies; replay
        // happens once it exists.
        if (dis.cachComponent != null)
        {
            dis.effObjActive = true;
            if (dis.cachComponent.mChildOrSelfParticle != null)
            {
                dis.cachComponent.mChildOrSelfParticle.play(true);
            }
        }
        return dis;
    }

    protected GameObjVisualLoadSimple getSimpleEffect(string key)
    {
        if (_simpleEffectsDic.ContainsKey(key))
        {
            return _simpleEffectsDic[key];
        }
        return null;
    }
    /// <summary>
    /// Returns the effect to the skin's pool and drops the key, so the next playSimpleEffect with
    /// that key builds a fresh one.
    /// </summary>
    protected void recycleSimpleEffect(string key)
    {
        GameObjVisualLoadSimple eff = getSimpleEffect(key);
        if (eff != null)
        {
            Transform poolParent = PoolObjManager.getPoolObjParent("poolparent_tank__" + _playerInfo.tankSkin);
            if (eff.cachComponent != null)
            {
                eff.cachComponent.mTransfrom.SetParent(poolParent);
            }
            eff.recycleEff();
            _simpleEffectsDic.Remove(key);
        }
    }
    /// <summary>
    /// Removes the key before destroying so the dictionary never holds a destroyed effect.
    /// </summary>
    protected void destroySimpleEffect(string key)
    {
        GameObjVisualLoadSimple eff = getSimpleEffect(key);
        if (eff != null)
        {
            _simpleEffectsDic.Remove(key);
            eff.destroyEff();
        }
    }
    /// <summary>
    /// Instantiates the property-up effect once and schedules it to switch off two seconds later;
    /// later calls reschedule only when it is currently off, then set it to isShowEff.
    /// </summary>
    public void createAndShowActroPropertyUpTip(bool isShowEff)
    {
        if (_warfarePropertyUpEffectObj == null)
        {
            GameObject obj = ResManager.instance.getRes("effect_actor_property_up") as GameObject;
            if (obj == null)
            {
                return;
            }
            Vector3 pos = _mTransform.position;
            _warfarePropertyUpEffectObj = GameObject.Instantiate(obj, pos, Quaternion.identity) as GameObject;
            _warfarePropertyUpEffectObj.transform.parent = _mTransform;
            _warfarePropertyUpEffectObj.SetActive(true);
            // The new object is active at this point, so the check below does not register a
            // second timer on the same call.
            TimerUtil.instance.registRepeatFunc(setWarfarePropertyUpEffectActive, 2f, 1);
        }
        if (!_warfarePropertyUpEffectObj.activeSelf)
        {
            TimerUtil.instance.registRepeatFunc(setWarfarePropertyUpEffectActive, 2f, 1);
        }
        _warfarePropertyUpEffectObj.SetActive(isShowEff);
    }
    private void setWarfarePropertyUpEffectActive()
    {
        if (_warfarePropertyUpEffectObj != null)
        {
            _warfarePropertyUpEffectObj.SetActive(false);
        }
    }
    private GameObjVisualLoadSimple _hpEff;


    /// <summary>
    /// Shows the HP gain effect for two seconds; a call while it is already showing is ignored, so
    /// overlapping gains do not extend it.
    /// </summary>
    public void showhpEffect(bool show, Vector3 euler, Vector3 scale)
    {
        if (_hpEff != null && _hpEff.effObjActive == true)
        {
            return;
        }

        if (_hpEff == null)
        {
            _hpEff = new GameObjVisualLoadSimple("effect_buff_1006", _mTransform);
        }
        _hpEff.effObjActive = show;
        if (show)
        {
            _hpEff.effEuler = euler;
            _hpEff.effLocalScale = scale;
        }
        // One-shot timer that hides the effect two seconds later.
        TimerUtil.instance.registRepeatFunc(hideHpEffect, 2f, 1);
    }

    public void hideHpEffect()
    {
        _hpEff.effObjActive = false;
    }

    /// <summary>
    /// Time at which the damage shader ends; any negative value means it is not active.
    /// </summary>
    protected float _attacedShaderEnd = -1f;
    /// <summary>
    /// Restores original shaders once the damage flash time has passed and clears the marker.
    /// </summary>
    protected virtual void updateShader()
    {
        if (_attacedShaderEnd > 0 && Time.time >= _attacedShaderEnd)
        {
            _attacedShaderEnd = -1f;
            resetShader();
        }
    }
    /// <summary>
    /// Writes each renderer's saved starting shader back. Renderers that no longer exist are
    /// removed, with i stepped back so the next entry is not skipped.
    /// </summary>
    private void resetShader()
    {
        for (int i = 0; i < _allRenders.Count; i++)
        {
            if (_allRenders[i].rd == null)
            {
                _allRenders.RemoveAt(i);
                i--;
                continue;
            }
            if (_allRenders[i].rd.material == null)
            {
                continue;
            }
            _allRenders[i].rd.material.shader = _allRenders[i].beginShader;
        }
    }
    protected Shader _beattackedShader;
    protected List<RendInfo> _allRenders = new List<RendInfo>();
    /// <summary>
    /// Swaps every renderer to the damage shader for 0.1 seconds. Calls while a flash is active do
    /// nothing, so repeated hits do not extend it.
    /// </summary>
    public virtual void showAttackedShader()
    {
        if (_beattackedShader == null)
        {
            _beattackedShader = Shader.Find("Custom/BeAttacked");
        }
        if (_attacedShaderEnd < 0)
        {
            for (int i = 0; i < _allRenders.Count; i++)
            {
                if (_allRenders[i].rd == null)
                {
                    _allRenders.RemoveAt(i);
                    i--;
                    continue;
                }
                if (_allRenders[i].rd.material == null)
                {
                    continue;
                }
                _allRenders[i].rd.material.shader = _beattackedShader;
            }
            _attacedShaderEnd = Time.time + 0.1f;
        }
    }
    private float _aniUpdateTime;
    /// <summary>
    /// Once per second sets the driver's moveSpeed to 1 while the move logic reports a valid time
    /// and 0 otherwise.
    /// </summary>
    private void updateAnimatorState()
    {
        if (_aniUpdateTime < Time.time)
        {
            _aniUpdateTime = Time.time + 1;
            if (_dollModel != null && _dollModel.animator != null && _dollModel.animator.isActiveAndEnabled)
            {
                if (_moveLogicByTime.isAvaliableTime)
                {
                    _dollModel.animator.SetFloat("moveSpeed", 1);
                }
                else
                {
                    _dollModel.animator.SetFloat("moveSpeed", 0);
                }
            }
        }
    }
    /// <summary>
    /// Mirrors _isAlive into the isAlive bool of each loaded animator.
    /// </summary>
    private void changeAniAlive()
    {
        if (_dollModel != null)
        {
            _dollModel.animator.SetBool("isAlive", _isAlive);
        }
        if (_paoTaModel != null)
        {
            _paoTaModel.animator.SetBool("isAlive", _isAlive);
        }
        if (_cheshenModel != null)
        {
            _cheshenModel.animator.SetBool("isAlive", _isAlive);
        }
    }
    /// <summary>
    /// Dead tanks play no hit animation. Only turret and hull react; the driver is not sent the hit
    /// trigger.
    /// </summary>
    private void playHitAni(int hitpower)
    {
        if (!_isAlive)
        {
            return;
        }
        if (_paoTaModel != null)
        {
            _paoTaModel.animator.SetInteger("hitpower", hitpower);
            _paoTaModel.animator.SetTrigger("isHit");
        }
        if (_cheshenModel != null)
        {
            _cheshenModel.animator.SetInteger("hitpower", hitpower);
            _cheshenModel.animator.SetTrigger("isHit");
        }
    }
    /// <summary>
    /// Only active animators receive the die trigger, since a trigger on an inactive animator would
    /// not play.
    /// </summary>
    private void playDieAni(int dieType)
    {
        if (_dollModel != null && _dollModel.animator.isActiveAndEnabled)
        {
            _dollModel.animator.SetInteger("dieType", dieType);
            _dollModel.animator.SetTrigger("triggerDie");
        }
        if (_paoTaModel != null && _paoTaModel.animator.isActiveAndEnabled)
        {
            _paoTaModel.animator.SetInteger("dieType", dieType);
            _paoTaModel.animator.SetTrigger("triggerDie");
        }
        if (_cheshenModel != null && _cheshenModel.animator.isActiveAndEnabled)
        {
            _cheshenModel.animator.SetInteger("dieType", dieType);
            _cheshenModel.animator.SetTrigger("triggerDie");
        }
    }
    #region Model
    /// <summary>
    /// Each load finishes in its own callback; hull and turret callbacks and each cannon's
    /// loadedResCallBack all call createModelObj.
    /// </summary>
    private void loadModel()
    {
        loadCheShen();
        loadPaoTa();
        loadCannon();
    }
    private bool _createdModel;
    /// <summary>
    /// Builds the model once every part is ready: both prefabs, at least one cannon, and all cannon
    /// resources. Whichever load finishes last passes all checks; _createdModel makes the build
    /// happen only once.
    /// </summary>
    private void createModelObj()
    {
        if (_isDestroyed)
        {
            return;
        }
        // Any check that fails just returns; a later callback will try again.
        if (_cheshenPre == null || _paotaPre == null)
        {
            return;
        }
        if (_weaponList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < _weaponList.Count; i++)
        {
            if (!_weaponList[i].isloadedAllRes())
            {
                return;
            }
        }
        if (_createdModel)
        {
            return;
        }
        _createdModel = true;
        // Scale is applied to the root before children are attached, so models and effects inherit
        // it.
        _mTransform.localScale = Vector3.one * _tankConfig.baseScale;
        createCheShenObj();
        createPaoTaObj();
        if (_cheshenModel != null)
        {
            _cheshenModel.gameObject.SetActive(true);
        }
        if (_paoTaModel != null)
        {
            _paoTaModel.gameObject.SetActive(true);
        }
        // Attaches the turret to the hull's hand point before the cannons are created under the
        // turret.
        freshModelBinds();
        for (int j = 0; j < _weaponList.Count; j++)
        {
            // Each cannon renderer joins _allRenders so the damage flash covers it too.
            _weaponList[j].createCannonByRes(_paoTaModel.transform);
            _allRenders.Add(new RendInfo() { rd = _weaponList[j].cannonModel.renderer, beginShader = _weaponList[j].cannonModel.beginShader });
        }
        bindWeaponPos();
        updateLayer();
        // The driver is loaded last because it is attached to a point on the turret.
        loadDoll();
    }
    /// <summary>
    /// A driver scale at or below 0.0001 means the tank has no driver. Sex 1 loads the "1" model;
    /// any other value loads "2".
    /// </summary>
    private void loadDoll()
    {
        if (_tankConfig.driverScale <= 0.0001f)
        {
            return;
        }
        string resName = "model_tank_doll" + (_playerInfo.sex == 1 ? "1" : "2");
        ResManager.instance.load(resName, loadedDoll, null, null, null, true);
    }

    /// <summary>
    /// Example: turret model 4 with skin 2 asks for "model_tank_paota4_2"; if that resource is not
    /// configured an error is logged and "model_tank_paota4" is used.
    /// </summary>
    private void loadPaoTa()
    {
        string resName = "model_tank_paota" + _playerInfo.tankConfig.tankMdole[1] + "_" + _playerInfo.tankSkin;
        if (ResManager.instance.getResConfig(resName) == null)
        {
            MyLog.LogError("paotaskin model is null:" + resName);
            resName = "model_tank_paota" + _playerInfo.tankConfig.tankMdole[1];
        }
        ResManager.instance.load(resName, loadedPaoTa, null, null, null, true);
    }
    private void loadCheShen()
    {
        string resName = "model_tank_cheshen" + _playerInfo.tankConfig.tankMdole[0] + "_" + _playerInfo.tankSkin;
        if (ResManager.instance.getResConfig(resName) == null)
        {
            MyLog.LogError("cheshenskin model is null:" + resName);
            resName = "model_tank_cheshen" + _playerInfo.tankConfig.tankMdole[0];
        }
        ResManager.instance.load(resName, loadedChenShen, null, null, null, true);
    }
    /// <summary>
    /// Skips if the tank was destroyed while loading, then takes a pooled driver and attaches it
    /// through freshModelBinds.
    /// </summary>
    private void loadedDoll(object res, object info)
    {
        if (_isDestroyed)
        {
            return;
        }
        GameObject g = res as GameObject;
        if (g == null)
        {
            return;
        }
        _dollPre = g;
        var dollGO = PoolObjManager.getGameObj(g);
        _dollModel = new CacheModel(dollGO);
        _dollModel.animator.logWarnings = false;
        if (_dollModel != null)
        {
            _dollModel.gameObject.SetActive(true);
        }
        freshModelBinds();
        updateLayer();
    }
    /// <summary>
    /// When alive, the hull sits under the root, the turret under the hull's hand point, and the
    /// driver at the turret's DollPoint with zero local offset. When dead, all three go directly
    /// under the root, so the turret no longer follows the hull.
    /// </summary>
    private void freshModelBinds()
    {
        if (_isAlive)
        {
            if (_cheshenModel != null)
            {
                TransformUtil.changeUIParent(_cheshenModel.transform, _mTransform);
                Transform handTF = MoveAction.getHandTF(_cheshenModel.transform, true);
                if (_paoTaModel != null)
                {
                    TransformUtil.changeUIParent(_paoTaModel.transform, handTF);
                    if (_dollModel != null)
                    {
                        Transform ta = findDollParent();
                        if (ta != null)
                        {
                            _dollModel.transform.parent = ta;
                            _dollModel.transform.localPosition = Vector3.zero;
                            _dollModel.transform.localEulerAngles = Vector3.zero;
                            _dollModel.transform.localScale = Vector3.one;
                        }
                    }
                }
            }
        }
        else
        {
            if (_cheshenModel != null)
            {
                _cheshenModel.transform.parent = _mTransform;
            }
            if (_paoTaModel != null)
            {
                _paoTaModel.transform.parent = _mTransform;
            }
            if (_dollModel != null)
            {
                _dollModel.transform.parent = _mTransform;
            }
        }
        // Runs in both branches so the animators always match the current alive state.
        changeAniAlive();
    }
    /// <summary>
    /// Returns the turret's "DollPoint", adding an empty child of that name if the turret has none;
    /// null when no turret is loaded.
    /// </summary>
    private Transform findDollParent()
    {
        if (_paoTaModel != null)
        {
            Transform t = TransformUtil.GetTransform(_paoTaModel.transform, "DollPoint");
            if (t == null)
            {
                GameObject g = new GameObject("DollPoint");
                TransformUtil.changeUIParent(g.transform, _paoTaModel.transform);
                return g.transform;
            }
            else
            {
                return t;
            }
        }
        return null;
    }
    private Vector3 _paotoOffset = Vector3.zero;
    /// <summary>
    /// Only the prefab and the local position of its skinned mesh are stored here; bindWeaponPos
    /// uses that position as a negative offset for cannon placement.
    /// </summary>
    private void loadedPaoTa(object res, object info)
    {
        if (_isDestroyed)
        {
            return;
        }
        GameObject g = res as GameObject;
        if (g == null)
        {
            return;
        }
        _paotaPre = g;
        SkinnedMeshRenderer sk = TransformUtil.getComponentInChildAndSelfRevert<SkinnedMeshRenderer>(g.transform);
        _paotoOffset = sk.transform.localPosition;

        // May build the whole model if the hull and cannons were already loaded.
        createModelObj();

    }
    private void createPaoTaObj()
    {
        var paotaGo = PoolObjManager.getGameObj(_paotaPre);
        _paoTaModel = new CacheModel(paotaGo);
        _paoTaModel.animator.logWarnings = false;
        _allRenders.Add(new RendInfo() { rd = _paoTaModel.renderer, beginShader = _paoTaModel.beginShader });
    }
    private void loadedChenShen(object res, object info)
    {
        if (_isDestroyed)
        {
            return;
        }
        GameObject g = res as GameObject;
        if (g == null)
        {
            return;
        }
        _cheshenPre = g;
        createModelObj();

    }
    private Material _lvdaiMaterail;
    /// <summary>
    /// Looks for a child named "lvdai" whose material becomes the one updateWalkEff scrolls; tanks
    /// without it simply get no scrolling.
    /// </summary>
    private void createCheShenObj()
    {
        GameObject cheshenGo = PoolObjManager.getGameObj(_cheshenPre);
        _cheshenModel = new CacheModel(cheshenGo);
        _cheshenModel.animator.logWarnings = false;
        Transform lvdaiTF = _cheshenModel.transform.FindChild("lvdai");
        if (lvdaiTF != null)
        {
            _lvdaiMaterail = lvdaiTF.GetComponent<SkinnedMeshRenderer>().material;
        }
        _allRenders.Add(new RendInfo() { rd = _cheshenModel.renderer, beginShader = _cheshenModel.beginShader });
    }
    /// <summary>
    /// Each cannonID row holds the cannon id at [0] and a barrel slot at [1], which is stored as
    /// gunBarrelAngle and later matched by getCannon.
    /// </summary>
    private void loadCannon()
    {
        List<GameActorTankCannon> list = new List<GameActorTankCannon>();
        for (int i = 0; i < _tankConfig.cannonID.Length; i++)
        {
            GameActorTankCannon cannon = new GameActorTankCannon(_tankConfig.cannonID[i][0], _playerInfo.tankSkin, _playerInfo.clientColorid);
            cannon.gunBarrelAngle = _tankConfig.cannonID[i][1];
            // Every cannon reports back through createModelObj, which waits until all of them are
            // loaded.
            cannon.loadedResCallBack = createModelObj;
            list.Add(cannon);
        }
        _weaponList = list;
        for (int j = 0; j < _weaponList.Count; j++)
        {
            _weaponList[j].loadRes();
        }
    }
    /// <summary>
    /// Looks up the barrel positions for the tank and skin; with no entry the cannons stay where
    /// they were created.
    /// </summary>
    private void bindWeaponPos()
    {
        TankskinPosConfig tCfg = GameData.itn.cfg.getTankPaoPos(_tankConfig.bindPos, _playerInfo.tankSkin);
        if (tCfg == null)
        {
            return;
        }
        // Cannons go under DollPoint's parent and are offset by the negated turret mesh position.
        Transform tf = findDollParent();
        Vector3 offset = -tf.localPosition;
        offset = -_paotoOffset;
        for (int i = 0; i < _weaponList.Count; i++)
        {
            if (_weaponList[i] == null)
            {
                continue;
            }
            int[] parms = _tankConfig.cannonID[i];
            _weaponList[i].cannonModel.transform.parent = tf.parent;
            _weaponList[i].cannonModel.gameObject.SetActive(true);
            setGunBarrelPosAndAngle(_weaponList[i].cannonModel.transform, tCfg, parms, offset);
        }
    }
    /// <summary>
    /// Uses parmas[1] as a one-based slot into posconfig.paos and parmas[2] as the yaw. Example:
    /// {5, 2, 90} takes paos[1].pos plus offset and yaw 90. Rows with fewer than three values are
    /// left untouched; a slot past the end of paos keeps the position but still sets the yaw.
    /// </summary>
    public static void setGunBarrelPosAndAngle(Transform weaponTf, TankskinPosConfig posconfig, int[] parmas, Vector3 offset)
    {
        if (parmas.Length < 3)
        {
            return;
        }
        if (parmas[1] - 1 < posconfig.paos.Length)
        {
            float[] pos = posconfig.paos[parmas[1] - 1].pos; //不同paota对应不同炮口
            weaponTf.localPosition = new Vector3(pos[0], pos[1], pos[2]) + offset;
        }
        weaponTf.localEulerAngles = new Vector3(0f, parmas[2], 0f);
    }
    /// <summary>
    /// Triggers the cannon's shoot animation, turret recoil with the cannon's power, sound and
    /// muzzle effect; dead tanks and cannons without an animator do nothing.
    /// </summary>
    public void playCannonFir(int gunBarreDir)
    {
        if (!_isAlive)
        {
            return;
        }
        GameActorTankCannon cannon = getCannon(gunBarreDir);
        if (cannon != null && cannon.cannonModel != null && cannon.cannonModel.animator != null)
        {
            cannon.cannonModel.animator.SetTrigger("isShoot");
            if (_paoTaModel != null)
            {
                _paoTaModel.animator.SetInteger("spower", cannon.cannonConfig.aniSPower);
                _paoTaModel.animator.SetTrigger("isShoot");
            }
            cannon.shootSound(_playerInfo.isMeOrWatch);
            cannon.playFirEff();
        }
    }
    /// <summary>
    /// Linear search on the barrel slot; the first cannon with that slot wins, and null is returned
    /// when none matches.
    /// </summary>
    public GameActorTankCannon getCannon(int gunBarreDir)
    {
        for (int i = 0; i < _weaponList.Count; i++)
        {
            if (_weaponList[i].gunBarrelAngle == gunBarreDir)
            {
                return _weaponList[i];
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Skill ids of 0 mean no skill in that slot. Only the local player's tank may drive the skill
    /// UI.
    /// </summary>
    private void initSkill()
    {
        bool canChangeUI = _playerInfo.isMe;
        if (_skillController != null)
        {
            _skillController.destroy();
        }
        _skillController = null;
        if (_tankConfig.tankSkill != 0)
        {
            SkillConfig cfg = GameData.itn.cfg.getSkillConfigByidDic(_tankConfig.tankSkill);
            if (cfg != null)
            {
                _skillController = new GameActorTankSkillController(this, 1, cfg);
                _skillController.canChangeUI = canChangeUI;
            }
        }
        if (_tankConfig.tankSkill2 != 0)
        {
            SkillConfig cfg2 = GameData.itn.cfg.getSkillConfigByidDic(_tankConfig.tankSkill2);
            if (cfg2 != null)
            {
                _skillController2 = new GameActorTankSkillController(this, 2, cfg2);
                _skillController2.canChangeUI = canChangeUI;
                _skillController2.updateSkillBtn2();
            }
        }
    }
    private GameObjVisualLoadSimple _skillDirEff;
    /// <summary>
    /// Same create-once-then-toggle pattern as showShootDirection, with the skill direction effect.
    /// </summary>
    public void showSkillDirection(bool show, Vector3 euler, Vector3 scale)
    {
        if (_skillDirEff == null)
        {
            _skillDirEff = new GameObjVisualLoadSimple("skill_dir_4", _mTransform);
        }
        _skillDirEff.effObjActive = show;
        if (show)
        {
            _skillDirEff.effEuler = euler;
            _skillDirEff.effLocalScale = scale;
        }
    }

    /// <summary>
    /// True if either skill currently locks the tank, which stops updateRotation from turning the
    /// body.
    /// </summary>
    public bool isSkillLock()
    {
        return (_skillController != null && _skillController.isLockTank()) || (_skillController2 != null && _skillController2.isLockTank());
    }
    public bool isGunAlwaysEuler = true;
    public Vector3 gunAlwayEuler = Vector3.zero;
    protected Vector3 _gunAlawyEulerCur = Vector3.zero;

    /// <summary>
    /// Shoot state 3 stops the body from turning toward the last point of the move path; states 2
    /// and 3 also stop the turret from turning toward gunAlwayEuler.
    /// </summary>
    private void updateRotation()
    {
        if (_playerInfo.shootState != 3)
        {
            if (_moveLogicByTime.moveDataList.Count > 0)
            {
                if (!isSkillLock())
                {
                    rotateToPos(_moveLogicByTime.moveDataList[_moveLogicByTime.moveDataList.Count - 1].pos, false);
                }
            }
        }
        if (isGunAlwaysEuler)
        {
            if (_playerInfo.shootState != 3 && _playerInfo.shootState != 2)
            {
                if (_paoTaModel != null)
                {
                    // Negative angles are moved into 0..360 before stepping. Example: -30 becomes
                    // 330, and with speed 600 and a 0.02 s frame the turret moves up to 12 degrees
                    // toward the target.
                    float sy = _gunAlawyEulerCur.y;
                    if (sy < 0)
                    {
                        sy = sy + 360f;
                    }
                    sy = Mathf.MoveTowardsAngle(sy, gunAlwayEuler.y, _gunRotateSpeed * Time.deltaTime);
                    _gunAlawyEulerCur.y = sy;
                    _paoTaModel.transform.eulerAngles = _gunAlawyEulerCur;
                }
            }
        }
    }

    /// <summary>
    /// With rotateNow the tank faces pos at once, yaw only. Otherwise it turns at most speed times
    /// deltaTime degrees toward pos and returns true once the remaining angle is under 3 degrees or
    /// within one step. A speed of 0 or less returns true without turning.
    /// </summary>
    public virtual bool rotateToPos(Vector3 pos, bool rotateNow)
    {
        float speed = _moveRotateSpeed;
        if (rotateNow)
        {
            _mTransform.LookAt(pos);
            _mTransform.eulerAngles = new Vector3(0, _mTransform.eulerAngles.y, 0);
        }
        else
        {
            if (speed <= 0f)
            {
                return true;
            }
            Vector3 beginDir = _mTransform.eulerAngles;
            _mTransform.LookAt(pos);
            Vector3 endEuler = _mTransform.eulerAngles;
            float amoute = speed * Time.deltaTime;
            // The difference is wrapped into -180..180 to turn the short way. Example: from 350 to
            // 10 gives -340, which becomes +20.
            float diff = endEuler.y - beginDir.y;
            diff %= 360;
            if (diff > 180)
            {
                diff -= 360;
            }
            else if (diff < -180)
            {
                diff += 360;
            }
            if (Mathf.Abs(diff) < 3 || amoute >= Mathf.Abs(diff))
            {
                _mTransform.eulerAngles = new Vector3(beginDir.x, endEuler.y, beginDir.z);
                return true;
            }
            // Continuing the example, speed 600 at 0.016 s gives 9.6 degrees, so the yaw moves
            // from 350 to 359.6 and false is returned.
            float direc = diff > 0 ? (beginDir.y + amoute) : (beginDir.y - amoute);
            _mTransform.eulerAngles = new Vector3(beginDir.x, direc, beginDir.z);
            return false;
        }

        return false;
    }
    private static UnityEngine.Rect __nameLabelScreenRect = new Rect();
    private static bool __nameLabelScreenRectSeted = false;
    public Vector2 _expOffset = new Vector2(0f, 100f);
    public Vector2 _expOffsetTower = new Vector2(-60f, 100f);
    private Transform _toTipParent;
    /// <summary>
    /// Projects the tank onto the screen. Inside a rect 60 pixels wider and taller than the screen,
    /// the bar is placed above it in UI coordinates with the offset for its tank type; outside it
    /// is hidden.
    /// </summary>
    protected void updateLifeBarPos()
    {
        if (!__nameLabelScreenRectSeted)
        {
            __nameLabelScreenRect.width = Screen.width + 60;
            __nameLabelScreenRect.height = Screen.height + 60;
            __nameLabelScreenRect.xMin = 0;
            __nameLabelScreenRect.yMin = 0;
        }
        if (_expParent != null && DungeonSceneMan.instance.worldCamera != null)
        {
            Vector2 p = _gameCamera.WorldToScreenPoint(_mTransform.position);
            if (__nameLabelScreenRect.Contains(p))
            {
                // Converts screen pixels to the bar parent's local space so the offset adds in UI
                // units.
                p = NGUIMath.ScreenToParentPixels(p, _toTipParent);
                if (_tankConfig.tankType == 0)
                {
                    _expParent.localPosition = p + _expOffset;
                }
                else
                {
                    _expParent.localPosition = p + _expOffsetTower;
                }
                setUITipActive(true);
            }
            else
            {
                setUITipActive(false);
            }
        }
    }
    /// <summary>
    /// The bar shows only when asked to, the tank is alive and the tank is not hidden, so callers
    /// need not repeat those checks.
    /// </summary>
    protected void setUITipActive(bool value)
    {
        if (_expParentGobj != null)
        {
            _expParentGobj.SetActive(value && _isAlive && !_hide);
        }
    }
    /// <summary>
    /// Either skill controller may be absent when the tank config lacks that skill.
    /// </summary>
    public void updateId()
    {
        // Syncs the id, skill UI rights, energy bar visibility, name outline color and HP color
        // with the current info.
        _id = _playerInfo.oid;
        if (_skillController != null)
        {
            _skillController.canChangeUI = _playerInfo.isMe;
        }
        if (_skillController2 != null)
        {
            _skillController2.canChangeUI = _playerInfo.isMe;
        }
        if (_eneBar != null && _eneBar != null)
        {
            _eneBar.gameObject.SetActive(_playerInfo.isMe);
        }
        if (_nameLbl)
        {
            Color teamMeColor = UIUtil.calColor6((uint)0x56FF);
            Color teamEnemyColor = UIUtil.calColor6((uint)0xD82200);
            _nameLbl.effectColor = _playerInfo.isMeTeam ? teamMeColor : teamEnemyColor;
        }
        // 0 for the local team, 1 for enemies, and 2 when this is the local player's or watched
        // tank, which overrides the team choice.
        int hpType = _playerInfo.isMeTeam ? 0 : 1;
        if (_playerInfo.isMeOrWatch)
        {
            hpType = 2;
        }
        this.setHPColor(hpType);
    }

    /// <summary>
    /// Takes a bar object from the fight UI once and caches its parts. When the HP bar setting is
    /// off nothing is created and all these fields stay null, so every update method skips its
    /// work.
    /// </summary>
    public void addExpObj()
    {
        // Nothing else in this class sets up bar fields, so with the setting off the tank runs
        // with no floating UI at all.
        if (!GameSetting.instance.effect_hp_bar)
        {
            return;
        }
        if (_expParent == null)
        {
            _expParent = _fightUI.fightHpBar.addExpGameobj().transform;
            _expParent.gameObject.SetActive(_mTransform.gameObject.activeSelf);
            _expParentGobj = _expParent.gameObject;
            _toTipParent = _expParent.parent;
        }
        _expParent.name = "exp" + _playerInfo.uid;
        _expBar = _expParent.Find("exp").GetComponent<TweenProgressBar>();
        _expBar = TransformUtil.getComponentAddIfNone<TweenProgressBar>(_expParent.Find("exp").gameObject, true);
        _expBar.duration = 0.3f;

        _regionMes = _expParent.Find("actorRegion").GetComponent<UILabel>();
        _regionSprite = _regionMes.transform.Find("Sprite").GetComponent<UISprite>();
        _expLv = _expParent.Find("expLabel").GetComponent<UILabel>();
        _hpBar = TransformUtil.getComponentAddIfNone<TweenProgressBar>(_expParent.Find("hpBar").gameObject, true);
        _hpBar.duration = 0.3f;
        _faceIcon = _expParent.Find("faceIcon").GetComponent<UISprite>();
        _hpSprite = _hpBar.transform.Find("fg").GetComponent<UISprite>();
        // Only the first bar ever built records the base width; later tanks scale from that value.
        if (hpBarBeginWidth <= 0)
        {
            hpBarBeginWidth = _hpSprite.width;
        }
        _eneBar = TransformUtil.getComponentAddIfNone<TweenProgressBar>(_expParent.Find("eneryBar").gameObject, true);
        _eneBar.duration = 0.3f;
        // Energy is shown only for the local player's own tank.
        _eneBar.gameObject.SetActive(_playerInfo.isMe);
        _energySprite = _eneBar.transform.Find("fg").GetComponent<UISprite>();
        _motionIconParent = _expParent.Find("motionIconParent");
        _motionIconParent.gameObject.SetActive(false);

        _nameLbl = _expParent.Find("actorName").GetComponent<UILabel>();
        _barBg = TransformUtil.tryGetCompoent<UISprite>(_expParent, "barBg");
        bool isWeapon = _tankConfig.tankType != 0;

        _regionMes.gameObject.SetActive(!isWeapon);
    }
    /// <summary>
    /// Writes the name label only when forced or when the name changed.
    /// </summary>
    public void updatePlayerName(bool freshForce)
    {
        if (_nameLbl != null)
        {
            if (freshForce || _uName != _playerInfo.uName)
            {
                _uName = _playerInfo.uName;
                string showName = _playerInfo.uName;
                _nameLbl.text = showName;
            }
        }
    }

    public void updateFaceIcon(bool freshForce)
    {
        if (_faceIcon != null)
        {
            if (freshForce || _faceUrl != _playerInfo.faceUrl)
            {
                _faceUrl = _playerInfo.faceUrl;
                // An empty face URL gets a random value from 1 to 5 (the int overload excludes 6).
                // It is written back to the info so later refreshes keep the same icon.
                if (string.IsNullOrEmpty(_faceUrl))
                {
                    _faceUrl = UnityEngine.Random.Range(1, 6).ToString();
                    _playerInfo.faceUrl = _faceUrl;
                }
                IconMananger.instance.updatePlayerFaceIcon(_faceIcon, _faceUrl, true);
            }
        }
    }

    /// <summary>
    /// Energy maps to 0.0005 per point. Example: 1000 gives 0.5; 2000 or more would fill the bar
    /// and is held at 0.99 instead. The tween runs from the bar's current value.
    /// </summary>
    public void updateEnergy(bool freshForce)
    {
        if (_eneBar != null && _playerInfo.isMe)
        {
            if (freshForce || _energy != _playerInfo.energy)
            {
                _energy = _playerInfo.energy;
                float v = _energy * 0.0005f;
                if (v >= 1f)
                {
                    v = 0.99f;
                }
                _eneBar.from = _eneBar.progressBar.value;
                _eneBar.to = v;
                _eneBar.resetToPlay();
            }
        }
    }

    /// <summary>
    /// The bar width follows max HP: base width times hp_max divided by 10000. Example: base 100
    /// and hp_max 15000 give 150; hp_max 4000 gives 40, clamped up to 60. The background gets 4
    /// pixels more, the energy bar matches, and the layout is refreshed.
    /// </summary>
    public void updateHpMax(bool freshForce)
    {
        if (_hpSprite == null)
        {
            return;
        }
        if (freshForce || _hpMax != _playerInfo.hp_max)
        {
            _hpMax = _playerInfo.hp_max;
            int newWidth = (hpBarBeginWidth * _hpMax) / 10000;
            // The comparison uses the unclamped width, so a value outside 60..200 is re-clamped
            // and reapplied on each change of hp_max.
            if (newWidth != _hpSprite.width)
            {
                newWidth = Mathf.Clamp(newWidth, 60, 200);
                _hpSprite.width = newWidth;
                if (_barBg)
                {
                    _barBg.width = newWidth + 4;
                }
                _energySprite.width = newWidth;
                refreshUITipPos();
            }
        }
    }

    /// <summary>
    /// Tweens the HP bar to hp divided by _hpMax and plays the HP effect when HP went up. Example:
    /// hp 500 of 1000 gives 0.5; a full bar is shown as 0.99.
    /// </summary>
    public void updateHp(bool freshForce)
    {
        if (_hpBar == null)
        {
            return;
        }
        if (freshForce || _hp != _playerInfo.hp)
        {
            // Any rise in HP compared to the cached value shows the gain effect.
            if ((_playerInfo.hp - _hp) > 0.01)
            {
                showhpEffect(true, this.transform.eulerAngles, Vector3.one);
            }
            _hp = _playerInfo.hp;
            float v = (float)_hp / (float)_hpMax;
            if (v >= 1f)
            {
                v = 0.99f;
            }
            _hpBar.from = _hpBar.progressBar.value;
            _hpBar.to = v;
            _hpBar.resetToPlay();
        }
    }

    /// <summary>
    /// Types 0, 1 and 2 each set a fixed color; any other value uses the type 2 color.
    /// </summary>
    private void setHPColor(int type)
    {
        if (_hpSprite != null)
        {
            switch (type)
            {
                case 0:
                    _hpSprite.color = new Color(42f / 255f, 143f / 255f, 240f / 255f);
                    break;
                case 1:
                    _hpSprite.color = new Color(210f / 255f, 18f / 255f, 18f / 255f);
                    break;
                case 2:
                    _hpSprite.color = new Color(30f / 255f, 217f / 255f, 166f / 255f);
                    break;
                default:
                    _hpSprite.color = new Color(30f / 255f, 217f / 255f, 166f / 255f);
                    break;
            }
        }

    }

    /// <summary>
    /// Compact mode hides face icon, exp bar and level, leaving the HP bar; the first three must
    /// exist once _expParent exists.
    /// </summary>
    public void setHpBarOnlyStyle(bool isOnlyBar)
    {
        if (_expParent != null)
        {
            _faceIcon.gameObject.SetActive(!isOnlyBar);
            _expBar.gameObject.SetActive(!isOnlyBar);
            _expLv.gameObject.SetActive(!isOnlyBar);
        }
    }

    /// <summary>
    /// Updates the level label and tweens the exp bar. At or above the max level the bar fills to
    /// 1; a level with no config leaves the bar unchanged.
    /// </summary>
    public void updateExp(bool freshForce)
    {
        if (_expParent == null || _expBar == null)
        {
            return;
        }
        if (freshForce || _lv != _playerInfo.lv || _exp != _playerInfo.exp)
        {
            _lv = _playerInfo.lv;
            _exp = _playerInfo.exp;
            if (_expLv != null)
            {
                _expLv.text = _lv.ToString();
            }
            WarfareLvUpConfig lvUpCfg = GameData.itn.cfg.getWarfareLvUp(_lv);
            if (lvUpCfg == null)
            {
                return;
            }
            if (_lv >= GameData.itn.cfg.warfareLvUpMaxLv)
            {
                if (_expBar != null)
                {
                    _expBar.from = _expBar.progressBar.value;
                    _expBar.to = 1f;
                    _expBar.resetToPlay();
                }
            }
            else
            {
                if (_expBar != null)
                {
                    // Example: exp 30 of 100 gives 0.3; if the bar currently shows 0.8 the target
                    // becomes 1.3001, which keeps the target above the current value after a
                    // level-up.
                    float newv = (float)_exp / (float)lvUpCfg.lvupExp;
                    if (newv < _expBar.progressBar.value)
                    {
                        newv = newv + 1.0001f;
                    }

                    _expBar.from = _expBar.progressBar.value;
                    _expBar.to = newv;
                    _expBar.resetToPlay();
                }
            }
        }
    }
    /// <summary>
    /// Updates the region label and sizes its backing sprite to the text width plus 4;
    /// UpdateNGUIText recomputes the width before it is read.
    /// </summary>
    public void updateRegion(bool freshForce)
    {
        if (_regionMes != null)
        {
            if (freshForce || _region != _playerInfo.region)
            {
                _region = _playerInfo.region;
                _regionMes.text = string.Format("{0}", _region);
                _regionMes.UpdateNGUIText();
                if (_regionSprite)
                {
                    _regionSprite.transform.localPosition = new Vector3(-2, 1, 0);
                    _regionSprite.width = _regionMes.width + 4;
                }
            }
        }
    }
    /// <summary>
    /// Shows a chat motion icon. id is one-based into the chat UI's motion items. Any old icon is
    /// cleared, and the timer is removed and re-added so the icon disappears three seconds after
    /// the latest call.
    /// </summary>
    public void showMotion(int id)
    {
        if (_motionIconParent != null)
        {
            TransformUtil.destroyAllChild(_motionIconParent);
            _motionIconParent.gameObject.SetActive(true);
            GameObject prefab = DungeonSceneMan.instance.fightUI.chatUI._motionUI._mItems[id - 1].btn.gameObject;
            GameObject iconGO = NGUITools.AddChild(_motionIconParent.gameObject, prefab);
            iconGO.SetActive(true);
            TimerUtil.instance.unregistRepeatFunc(unShowMotionDelay);
            TimerUtil.instance.registRepeatFunc(unShowMotionDelay, 3f, 1);
        }
    }
    private void unShowMotionDelay()
    {
        if (_motionIconParent != null)
        {
            TransformUtil.destroyAllChild(_motionIconParent);
        }
    }

    /// <summary>
    /// Lays out the bar's parts relative to the HP bar's local position; the level label sits past
    /// the HP bar's current width, so this must run after width changes.
    /// </summary>
    private void refreshUITipPos()
    {
        if (_expParent != null)
        {
            float actorNameLblSpriteStart = _hpSprite.width;
            Vector3 hpBarStart = _hpBar.transform.localPosition;
            if (_faceIcon && _faceIcon.isActiveAndEnabled)
            {
                _faceIcon.transform.localPosition = hpBarStart + new Vector3(6, 1, 0);
            }
            if (_expBar && _expBar.isActiveAndEnabled)
            {
                _expBar.transform.localPosition = hpBarStart + new Vector3(18, 1);
            }
            if (_expLv && _expLv.isActiveAndEnabled)
            {
                _expLv.transform.localPosition = hpBarStart + new Vector3(actorNameLblSpriteStart + 38, 0);
            }
            if (_regionMes && _regionMes.isActiveAndEnabled)
            {
                _regionMes.transform.localPosition = hpBarStart + new Vector3(28f, 18f);
            }
            // For tankType 0 the name follows the region label's width; other types place it 4
            // pixels right of the region label's position, since their region label is hidden.
            if (_nameLbl && _nameLbl.isActiveAndEnabled)
            {
                if (_tankConfig.tankType == 0)
                {
                    _nameLbl.transform.localPosition = _regionMes.transform.localPosition + new Vector3(_regionMes.width + 4, -7);
                }
                else
                {
                    _nameLbl.transform.localPosition = _regionMes.transform.localPosition + new Vector3(4, -7);
                }
            }
            _regionMes.UpdateNGUIText();
            if (_regionSprite && _regionSprite.isActiveAndEnabled)
            {
                _regionSprite.transform.localPosition = new Vector3(-2, 1, 0);
                _regionSprite.width = _regionMes.width + 4;
            }
        }
    }

    /// <summary>
    /// Only the local or watched tank, or the player that killed the local player, sets the world
    /// camera size, to sight_range divided by 250. Example: 2500 gives 10.
    /// </summary>
    public void updateCameraSize()
    {
        if (_playerInfo.isMeOrWatch || TeamDungeonController.instance.killMePlayerOId == _playerInfo.oid)
        {
            DungeonSceneMan.instance.setWorldCameraSize(_playerInfo.sight_range / 250f);
        }
    }
}
