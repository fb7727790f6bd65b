/*
 * Drives one tank skill slot on the client: it tracks when the slot becomes usable (active) and
 * when it stops, the cast window with its movement lock, and the cooldown since the last request,
 * and it binds the matching fight-UI joystick or button so that a press or drag sends a skill
 * request to the server. The owner calls update every frame, which runs checkActive, checkCast,
 * updateUI and updateGuidLine in that order. castSkill starts a cast, and setActiveDelay schedules
 * the activation windows of slot 1. Effects load asynchronously through ResManager, and each load
 * callback checks _destroyed so that a controller torn down mid-load builds nothing. Shield and
 * button work is gated on canChangeUI, and destroy, which can run more than once, removes the
 * dispatcher listeners added in the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
//角色技能（cannon）数据处理
public class GameActorTankSkillController
{
    private GameActorTank _tank;
    private SkillConfig _config;
    /// <summary>
    /// True while the slot may be used; on slot 1 it is switched by the activation timers in
    /// checkActive, and on slot 2 by updateSkillBtn2.
    /// </summary>
    private bool _isActive;
    /// <summary>
    /// True from castSkill until checkCast sees Time.time pass _castEndTime.
    /// </summary>
    private bool _isCasting;

    //是否可以改变UI
    public bool canChangeUI = false;

    /// <summary>
    /// Values compared against _config.btnType: 1 is a plain button, 2 is a joystick aimed by
    /// direction, 3 is a joystick aimed at a ground position.
    /// </summary>
    private const int BtnTypeClick = 1;
    private const int BtnTypeJKDir = 2;
    private const int BtnTypeJKPos = 3;
    private bool _destroyed = false;

    //对应的技能槽
    public int skillIdx;
    /// <summary>
    /// All four are Time.time values in seconds, and -1 means "not scheduled"; the code tests them
    /// with &gt; 0 or != -1.
    /// </summary>
    private float _activeEndTime = -1f;
    private float _unactiveEndTime = -1f;
    private float _castEndTime = -1f;
    private float _lockEndTime = -1f;

    /// <summary>
    /// Starting far in the past makes calSkillRetainTime negative from the first frame, e.g.
    /// skillCD 5000 at Time.time 0 gives 5 - (0 + 1000) = -995, so the first use is never blocked.
    /// </summary>
    private float _lastSkillTime = -1000;

    //技能施放中
    private GameObject _castSkill;

    private UISprite _shield;
    private UIProgressBar _skillEnergyBar;
    private UILabel _skill2TimeLabel;

    //引导线
    private GameObject _guidLine;
    private bool isStartGuilLine = false;
    public GameActorTankSkillController(GameActorTank tank, int skillidx, SkillConfig config)
    {
        _tank = tank;
        _config = config;
        skillIdx = skillidx;
        // Preloads the cast effect only when it is configured, known to ResManager and not yet
        // loaded, so the first cast does not wait on a fresh load.
        if (!string.IsNullOrEmpty(_config.castEff) && ResManager.instance.getResConfig(_config.castEff) != null && ResManager.instance.getRes(_config.castEff) == null)
        {
            ResManager.instance.load(_config.castEff, null, null, null);
        }

        // Both listeners stay registered until destroy removes them; they only show or hide the
        // joystick for the local player.
        MvcEventDispatcher.instance.addEventListener("kill_info_occupy", onHeroDie);
        MvcEventDispatcher.instance.addEventListener("relive_info_occupy", onHeroRelive);
    }

    public GameActorTank tank { get { return _tank; } }
    public SkillConfig config { get { return _config; } }
    public bool isActive { get { return _isActive;} }
    public bool isCasting { get { return _isCasting; } }

    /// <summary>
    /// Shows the joystick again only for the local player outside watch mode; it uses the cached
    /// field rather than the skillJoystick getter, so nothing happens if the joystick was never
    /// resolved.
    /// </summary>
    private void onHeroRelive(EventBase param)
    {
        Proto_MSG_BATTLE_RELIVE info = (param as EventSimpleParam).objParams as Proto_MSG_BATTLE_RELIVE;
        bool isMe = info.oid == TeamDungeonController.instance.meOID;
        bool isWatch = TeamDungeonController.instance.isWatchMode;
        if (isMe && !isWatch)
        {
            if (_skillJoystick)
            {
                _skillJoystick.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Mirror of onHeroRelive, which hides the local player's joystick on death.
    /// </summary>
    private void onHeroDie(EventBase param)
    {
        Proto_MSG_BATTLE_DIE info = (param as EventSimpleParam).objParams as Proto_MSG_BATTLE_DIE;
        bool isMe = info.id == TeamDungeonController.instance.meOID;
        bool isWatch = TeamDungeonController.instance.isWatchMode;
        if (isMe && !isWatch)
        {
            if (_skillJoystick)
            {
                _skillJoystick.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets _isActive to true first so that setCanCastActive(false) sees a change and runs its full
    /// hide path (effect off, aim visuals hidden, button unbound). A running cast is ended by
    /// moving its end time just before now, so the checkCast call below closes it at once.
    /// </summary>
    public void setHide()
    {
        _activeEndTime = -1;
        _unactiveEndTime = -1;
        _isActive = true;
        setCanCastActive(false);

        if (_isCasting)
        {
            _castEndTime = Time.time - 0.01f; 
        }
        
        checkCast();
        updateGuidLine();
    }
    // 更新
    public void update()
    {
        checkActive();
        checkCast();
        updateUI();
        
        updateGuidLine();
    }

    public void onDestroy()
    {
        destroy();
    }

    /// <summary>
    /// Returns the cast effect to the pool under its pool parent and clears the field, so the
    /// destroy call that follows does not Destroy a pooled object.
    /// </summary>
    public void recycleAndDestroy()
    {
        if (_castSkill != null)
        {
            Transform tf = PoolObjManager.getPoolObjParent("poolparent_skill_cast");
            PoolObjManager.recycleGameObj(_castSkill);
            _castSkill.transform.parent = tf;
            _castSkill = null;
        }
        destroy();
    }

    /// <summary>
    /// Guarded by _destroyed, so a repeated call does nothing; the same flag makes pending load
    /// callbacks return without creating objects.
    /// </summary>
    public void destroy()
    {
        if (_destroyed) return;
        _destroyed = true;
        MvcEventDispatcher.instance.removeEventListener("kill_info_occupy", onHeroDie);
        MvcEventDispatcher.instance.removeEventListener("relive_info_occupy", onHeroRelive);
        // removeBtnEvent returns early when canChangeUI is false, so only the UI-owning controller
        // unbinds and hides the joystick.
        removeBtnEvent();
        if (_castSkill != null)
        {
            UnityEngine.Object.Destroy(_castSkill);
        }

        if (_activeEff != null && _activeEff.gameObject != null)
        {
            UnityEngine.Object.Destroy(_activeEff.gameObject);
        }

        if (_skillDirEffect != null)
        {
            for (int i = 0; i < _skillDirEffect.Count; i++)
            {
                UnityEngine.Object.Destroy(_skillDirEffect[i]);
            }
            _skillDirEffect = null;
        }

        if (_skillRangeEffect != null)
        {
            UnityEngine.Object.Destroy(_skillRangeEffect);
        }

        //引导线销毁
        if (_guidLine != null)
        {
            UnityEngine.Object.Destroy(_guidLine);
        }
    }

    /// <summary>
    /// Saved so that resetCastEff can place the effect later, even when the effect finishes loading
    /// after castSkill returned.
    /// </summary>
    private Vector3 _castPos = Vector3.zero;
    private Vector3 _castEuler = Vector3.zero;
    //施放技能
    public void castSkill(Vector3 sPos,Vector3 sEuler)
    {
        //这里判断是否要隐藏技能
        setActiveDelay(0);

        showSkillDirection(false, _skillDirEffectEuler, _skillDirEffectScale);
        showSkillRangeShow(false);

        _isCasting = true;
        _lockEndTime = Time.time + _config.castStayTime / 1000.0f;
        _castEndTime = Time.time + _config.skillTime / 1000.0f;

        _castPos = sPos;
        _castEuler = sEuler;

        // Direction skills turn the tank body and its gun to the cast angle.
        if (_config.btnType == BtnTypeJKDir)
        {
            _tank.cachTransform.eulerAngles = sEuler;
            _tank.gunAlwayEuler = sEuler;
        }

        updateCastEff();
        //音效
        if (!string.IsNullOrEmpty(_config.castSound))
        {
            // The viewed player's own tank uses playUI; any other tank uses playUI2.
            if (_tank != null && TeamDungeonController.instance.isMeWatchOID(_tank.playerInfo.oid))
            {
                SoundController.instance.playUI(_config.castSound);
            }
            else
            {
                SoundController.instance.playUI2(_config.castSound);
            }
        }
    }
    /// <summary>
    /// An existing effect is re-synced to _isCasting (shown during a cast, hidden after); otherwise
    /// a load is started, and loadedCastEff does the same re-sync.
    /// </summary>
    private void updateCastEff()
    {
        if (_castSkill != null)
        {
            resetCastEff();
        }
        else if (_castSkill == null)
        {
            //load
            if (!string.IsNullOrEmpty(_config.castEff))
            {
                ResManager.instance.load(_config.castEff, loadedCastEff, null);

            }
        }
    }

    private void loadedCastEff(System.Object res, System.Object info)
    {
        if (_destroyed) return;
        if (_tank == null) return;
        GameObject obj = res as GameObject;
        // The _castSkill == null test keeps a second completed load from creating another
        // instance.
        if (obj != null && _castSkill == null)
        {
            _castSkill = PoolObjManager.getGameObj(obj, null);

            TransformUtil.changeUIParent(_castSkill.transform, tank.cachTransform);
            
            resetCastEff();
        }
    }

    /// <summary>
    /// Visibility follows _isCasting, and PosSetTimer children restart on every call. Types 1 and 2
    /// ride on the tank with an identity local transform. Type 3 is detached into world space:
    /// moveType 1 puts it straight at the target, and moveType 2 tweens it from the tank to the
    /// target over moveTime ms.
    /// </summary>
    private void resetCastEff()
    {
        _castSkill.SetActive(_isCasting);
        PosSetTimer[] posSetTimerList = TransformUtil.getComponentsInChild<PosSetTimer>(_castSkill.transform);
        for (int i = 0; i < posSetTimerList.Length; i++)
        {
            posSetTimerList[i].resetToPlay();
        }
        if (_isCasting)
        {
            if (_config.btnType == 1)
            {
                _castSkill.transform.parent = tank.cachTransform;
                _castSkill.transform.localScale = Vector3.one;
                _castSkill.transform.localEulerAngles = Vector3.zero;
            }
            else if (_config.btnType == 2)
            {
                _castSkill.transform.parent = tank.cachTransform;
                _castSkill.transform.localScale = Vector3.one;
                _castSkill.transform.localEulerAngles = Vector3.zero;
            }
            else if (_config.btnType == 3)
            {
                _castSkill.transform.parent = null;
                _castSkill.transform.localEulerAngles = _castEuler;
                if (_config.moveType == 1)
                {
                    _castSkill.transform.position = _castPos;
                }
                else if (_config.moveType == 2)
                {
                    _castSkill.transform.position = tank.cachTransform.position;
                    TweenPosition tp = _castSkill.GetComponent<TweenPosition>();
                    if (tp == null)
                    {
                        tp = _castSkill.AddComponent<TweenPosition>();
                    }
                    tp.from = tank.cachTransform.position;
                    tp.to = _castPos;
                    tp.duration = _config.moveTime / 1000.0f;
                    tp.resetToPlay();
                }
            }
            
        }
    }

    /// <summary>
    /// True only during the lock part of a cast, e.g. a cast at Time.time 10 with castStayTime 500
    /// returns true until 10.5; checkCast resets _lockEndTime to -1 when the cast ends.
    /// </summary>
    public bool isLockTank()
    {
        return _isCasting && _lockEndTime > 0 && Time.time < _lockEndTime;
    }

    //检测施放结束
    private void checkCast()
    {
        if (_isCasting && Time.time > _castEndTime)
        {
            _isCasting = false;
            _lockEndTime = -1;
            updateCastEff();
        }
    }

    //检测激活状态结束
    private void checkActive()
    {
        if(this.skillIdx == 1)
        {
            if (_activeEndTime > 0 && !_isActive && !_isCasting)
            {
                if (Time.time >= _activeEndTime)
                {
                    _activeEndTime = -1;
                    setCanCastActive(true);
                }
            }

            if (_unactiveEndTime > 0 && _isActive && !_isCasting)
            {
                if (Time.time >= _unactiveEndTime)
                {
                    _unactiveEndTime = -1;
                    setCanCastActive(false);
                }
            }
        }

        updateShield();
    }

    private void updateShield()
    {
        if (!canChangeUI) return;

        if (skillIdx == 1)
        {
            updateShield1();
        }
        else
        {
            updateShield2();
        }
        
    }

    /// <summary>
    /// Finds the energy bar, shield sprite and time label beside the slot-1 joystick on first use
    /// and caches them. It then chooses between the energy bar (waiting to activate) and the fill
    /// shield (casting, or counting down to deactivation).
    /// </summary>
    private void updateShield1()
    {
        if (this._shield == null)
        {
            this._skillEnergyBar = skillJoystick.transform.parent.Find("SkillEnergyBar").GetComponent<UIProgressBar>();
            this._shield = skillJoystick.transform.parent.Find("skillBtn1Shield").GetComponent<UISprite>();
            
            this._shield.transform.Find("bg").GetComponent<UISprite>().spriteName = _config.btnIcon;
            this._shield.transform.Find("skillBtnTypeIcon").GetComponent<UISprite>().spriteName = "pic_jineng_type_" + _config.btnType;
            
            if (this._shield == null)
            {
                UnityEngine.Debug.LogError("skill shield sprite not find");
                return;
            }
        }

        if (_skill2TimeLabel == null)
        {
            _skill2TimeLabel = skillJoystick.transform.parent.Find("skillBtn1Shield/timeLabel").GetComponent<UILabel>();

            if (_skill2TimeLabel == null)
            {
                UnityEngine.Debug.LogError("skill shield sprite not find");
                return;
            }
        }

        if (!_tank.isAlive)
        {
            this._shield.gameObject.SetActive(false);
            this._skillEnergyBar.gameObject.SetActive(false);
            return;
        }

        //主副技能都不可用，就不亮主技能CD
        if (!this._isActive && this._activeEndTime < 0)
        {
            this._skillEnergyBar.gameObject.SetActive(false);
            this._shield.gameObject.SetActive(false);
            return;
        }

        bool showShield = false;
        float value = 1;
        // During a cast the shield is fully filled.
        if (this.isCasting)
        {
            value = 1;
            showShield = true;
        }
        else if (!this._isActive)
        {
            showShield = true;
            if (this._activeEndTime!=-1)
            {
                value = (this._activeEndTime - Time.time)/ _config.activeDelay*1000;
                setSkillEnergyBarValue(value);
            }
            else
            {
                value = 1;
                setSkillEnergyBarValue(value);
            }
            return;
        }
        else
        {
            // Counting down to deactivation, the fill rises toward 1, e.g. unActiveDelay 4000 with
            // 1 s left gives 1 - 1/4 = 0.75, and the label below shows (1 - 0.75) * 4 = 1.0
            // seconds.
            if (this._unactiveEndTime != -1)
            {
                value = 1 - (this._unactiveEndTime - Time.time) / (this._config.unActiveDelay / 1000.0f);
                showShield = true;
            }
            else
            {
                showShield = false;
            }
        }

        this._shield.gameObject.SetActive(showShield);
        if (showShield)
        {
            this._shield.fillAmount = value;
            if(this._unactiveEndTime!=-1&& this._isActive)
            {
                _skill2TimeLabel.text = string.Format("{0:f1}", (1 - value) * this._config.unActiveDelay / 1000.0f);
                this._skill2TimeLabel.gameObject.SetActive(true);
            }
            else
            {
                this._skill2TimeLabel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cooldown shield for the second slot, found inside its joystick on first use. The fill is the
    /// remaining fraction of skillCD, e.g. skillCD 8000 with 2 s since the last request gives time
    /// 6, value 0.75 and label "6.0".
    /// </summary>
    private void updateShield2()
    {
        if (this._shield == null)
        {
            this._shield = skillJoystick.transform.Find("skillBtn2Shield").GetComponent<UISprite>();
            if (this._shield == null)
            {
                UnityEngine.Debug.LogError("skill shield sprite not find");
                return;
            }
        }

        if (_skill2TimeLabel == null)
        {
            _skill2TimeLabel = this._shield.transform.Find("timeLabel").GetComponent<UILabel>();
        
            if(_skill2TimeLabel == null)
            {
                UnityEngine.Debug.LogError("skill shield sprite not find");
                return;
            }
        }

        if (!_tank.isAlive)
        {
            this._shield.gameObject.SetActive(false);
            return;
        }

        bool showShield = false;
        float value = 1;

        float cdTime = this._config.skillCD / 1000.0f;
        float time = calSkillRetainTime();
        // Zero or less means the cooldown is over, so the shield is hidden.
        if (time <= 0)
        {
            value = 0;
            showShield = false;
        }
        else
        {
            showShield = true;
            value = time / cdTime;
        }

        this._shield.gameObject.SetActive(showShield);
        if (showShield)
        {
            this._shield.fillAmount = value;
            _skill2TimeLabel.text = string.Format("{0:f1}", time);
        }
    }

    /// <summary>
    /// 计算技能冷却剩余时间
    /// </summary>
    /// <returns></returns>
    private float calSkillRetainTime()
    {
        // Seconds of cooldown left, measured from the _lastSkillTime that sendSkillProto stamps; a
        // positive value blocks sending.
        return _config.skillCD/1000.0f - (Time.time - _lastSkillTime);
    }

    /// <summary>
    /// 设置能量条值
    /// </summary>
    /// <param name="value"></param>
    private void setSkillEnergyBarValue(float value)
    {
        showSkillBar(true);
        _skillEnergyBar.value = (1 - value);
    }

    /// <summary>
    /// 显示能量条
    /// </summary>
    /// <param name="value"></param>
    private void showSkillBar(bool value)
    {
        _skillEnergyBar.gameObject.SetActive(value);
        _shield.gameObject.SetActive(!value);
    }

    #region 引导线
    //处理引导线
    private void updateGuidLine()
    {
        if (!isCasting)
        {
            if (_guidLine != null)
            {
                _guidLine.SetActive(false);
            }
            return;
        }
        
        if(_config.btnType != 3)
        {
            return;
        }

        if(_guidLine == null)
        {
            if (!string.IsNullOrEmpty(_config.castEff))
            {
                ResManager.instance.load("skill_dir_7", loadSKillGuidLine);
            }
        }
        //引导线位置
        if(tank == null || _castSkill == null || _guidLine == null)
        {
            return;
        }

        // Only x and z count, e.g. an effect 3 units off in x and 4 in z gives a z scale of 5.
        Vector2 v = new Vector2(_castSkill.transform.position.x - this.tank.transform.position.x, _castSkill.transform.position.z - this.tank.transform.position.z);
        _guidLine.transform.LookAt(_castSkill.transform);
        _guidLine.transform.localPosition = tank.cachTransform.position;
        float dis = v.magnitude;
        _guidLine.transform.localScale = new Vector3(_guidLine.transform.localScale.x, _guidLine.transform.localScale.y, dis);
        _guidLine.SetActive(true);
    }

    /// <summary>
    /// Checks _guidLine again because several loads requested on earlier frames can complete, and
    /// only the first one is kept.
    /// </summary>
    private void loadSKillGuidLine(System.Object res, System.Object param)
    {
        if (_destroyed) return;
        GameObject obj = res as GameObject;
        if (obj!=null)
        {
            if (_guidLine == null)
            {
                _guidLine = GameObject.Instantiate(obj);
                _guidLine.transform.localPosition = tank.cachTransform.position;
            }
        }
        else
        {
            MyLog.LogWarning("load skill guidLine fail");
        }
    }
    #endregion


    // <summary>
    /// 技能激活延迟时间
    /// </summary>
    /// <param name="t"></param>
    public void setActiveDelay(float t)
    {
        if(skillIdx == 1)   //只有主技能有主副技能激活间隔
        {
            if (t < 0)
            {
                if (_unactiveEndTime <= 0 && !_isCasting)
                {
                    _activeEndTime = -1;
                    _unactiveEndTime = Time.time + (_config.unActiveDelay) / 1000f;
                }
            }
            else if (t == 0)
            {
                _activeEndTime = -1;
                _unactiveEndTime = -1;
                setCanCastActive(false);
            }
            else
            {
                if (_activeEndTime <= 0 && !_isCasting)
                {
                    _unactiveEndTime = -1;
                    _activeEndTime = Time.time + (_config.activeDelay) / 1000f;
                }
            }
        }
        
    }

    
    private Joystick _skillJoystick;
    /// <summary>
    /// Acts only on a real change, so repeated calls with the same value do nothing. It toggles the
    /// active effect, and on the UI-owning controller it hides aim visuals when deactivating and
    /// rebinds or unbinds the button.
    /// </summary>
    private void setCanCastActive(bool at)
    {
        if (_isActive != at)
        {
            _isActive = at;
            updateActiveEff();
            if (canChangeUI)
            {
                if (!_isActive)
                {
                    showSkillDirection(false, _skillDirEffectEuler, _skillDirEffectScale);
                    showSkillRangeShow(false);
                }
                updateSkillBtn();
            }
        }
    }
    private GameObjVirsualLoad _activeEff;
    /// <summary>
    /// The effect is created and parented to the tank on the first activation, if one is
    /// configured, and is only toggled after that.
    /// </summary>
    private void updateActiveEff()
    {
        if (_activeEff != null)
        {
            _activeEff.gameObject.SetActive(_isActive);
        }
        else if (_isActive && !string.IsNullOrEmpty(_config.activeEff))
        {
            _activeEff = new GameObjVirsualLoad(_config.activeEff);
            _activeEff.loadObj(_config.activeEff);

            _activeEff.transform.parent = tank.cachTransform;
            _activeEff.transform.localScale = Vector3.one;
            _activeEff.transform.localPosition = Vector3.zero;
            _activeEff.transform.localEulerAngles = Vector3.zero;
            _activeEff.gameObject.SetActive(_isActive);
        }
    }

    /// <summary>
    /// Previews the aim while the joystick is held. Type 2 rotates the direction indicator to the
    /// camera-relative stick angle; type 3 moves a marker to a ground point and shows the range
    /// circle.
    /// </summary>
    private void updateUI()
    {
        if (!canChangeUI) return;

        if (tank == null) return;
        if (skillJoystick != null)
        {
            if (_skillJoystick.IsHolding)
            {
                if(_config.btnType == BtnTypeJKDir)
                {
                    if(_skillJoystick.thumb!=null)
                    _skillJoystick.thumb.gameObject.SetActive(true);
                    Vector2 xy = _skillJoystick.JoystickAxis;
                    float euler = TeamDungeonController.instance.calEulerByJoyHVRelativeToGameCamera(xy.x, xy.y);
                    showSkillDirection(true, new Vector3(0, euler, 0), new Vector3(1,1,1));
                }
                else if (_config.btnType == BtnTypeJKPos)
                {
                    if (_skillJoystick.thumb != null)
                        _skillJoystick.thumb.gameObject.SetActive(true);
                    Vector2 xy = _skillJoystick.JoystickAxis;
                    float euler = TeamDungeonController.instance.calEulerByJoyHVRelativeToGameCamera(xy.x, xy.y);
                    
                    float len = xy.magnitude;
                    Vector3 pos = tank.cachTransform.position;
                    pos.y += 0.1f;
                    // 0.017453292 converts degrees to radians; the offset is the stick length
                    // times useRange/1000 along the angle, e.g. an angle of 90, a length of 0.5
                    // and useRange 6000 move x by 3.
                    pos.x += Mathf.Sin(euler * 0.017453292f) * len * this._config.useRange / 1000f;
                    pos.z += Mathf.Cos(euler * 0.017453292f) * len * this._config.useRange / 1000f;
                    showSkillDirection(true,pos);
                    showSkillRangeShow(true);
                }
            }
            else
            {
                if (_skillJoystick.thumb != null)
                    _skillJoystick.thumb.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Slot 2 is switched on here directly, without setCanCastActive, so its active effect is not
    /// toggled.
    /// </summary>
    public void updateSkillBtn2()
    {
        if(skillIdx == 2)
        {
            _isActive = true;
            updateSkillBtn();
        }
    }

    /// <summary>
    /// Resolved lazily from the fight UI, the first joystick for slot 1 and the second for any
    /// other slot, then cached.
    /// </summary>
    public Joystick skillJoystick
    {
        get
        {
            if (_skillJoystick == null)
            {
                if (skillIdx == 1)
                {
                    _skillJoystick = DungeonSceneMan.instance.fightUI._skillJoyStick1;
                }
                else
                {
                    _skillJoystick = DungeonSceneMan.instance.fightUI._skillJoyStick2;
                }
            }
            return _skillJoystick;
        }
    }

    /// <summary>
    /// When active, it shows the joystick, sets the icons and binds input by type. A click type
    /// disables the joystick so it acts as a plain button. Joystick types listen for drag end,
    /// using the arrow for direction and the thumb for position. When inactive, it unbinds.
    /// </summary>
    private void updateSkillBtn()
    {
        if (!canChangeUI) return;

        Joystick joy = skillJoystick;
        if (_isActive)
        {
            joy.gameObject.SetActive(true);
            if (_skillEnergyBar != null)
            {
                _skillEnergyBar.gameObject.SetActive(false);
            }
            joy.transform.Find("bg").GetComponent<UISprite>().spriteName = _config.btnIcon;
            joy.transform.Find("skillBtnTypeIcon").GetComponent<UISprite>().spriteName = "pic_jineng_type_" + _config.btnType;

            GameObject thumbObj = joy.transform.Find("thumb").gameObject;
            GameObject arrowObj = joy.transform.Find("arrow").gameObject;
            thumbObj.SetActive(false);
            arrowObj.SetActive(false);
            if (_config.btnType == BtnTypeClick)
            {
                EventDelegate.Add(joy.GetComponent<UIButton>().onClick, skillBtnClick);
                joy.enabled = false;
                joy.IsForBid = true;
            }
            else if (_config.btnType == BtnTypeJKDir || _config.btnType == BtnTypeJKPos)
            {
                // The event is static and shared by every controller, so skillJoyEnd filters on
                // its own joystick.
                Joystick.On_JoystickMoveEnd += skillJoyEnd;
                joy.enabled = true;
                joy.IsForBid = false;
                if (_config.btnType == BtnTypeJKDir)
                {
                    joy.thumb = null;
                    joy.arrow = arrowObj.GetComponent<UISprite>();
                    if (skillIdx==1)
                    {
                        arrowObj.SetActive(true);
                    }
                }
                if (_config.btnType == BtnTypeJKPos)
                {
                    joy.arrow = null;
                    joy.thumb = thumbObj.GetComponent<UISprite>();
                    thumbObj.SetActive(true);
                }
                // Resets the aim point to the tank, so releasing without a drag-preview frame aims
                // at the tank's own position.
                _skillDirEffectPos = tank.cachTransform.position;
            }
        }
        else
        {
            removeBtnEvent();
        }
    }

    /// <summary>
    /// Removes the click and drag-end handlers and hides the joystick.
    /// </summary>
    private void removeBtnEvent()
    {
        if (!canChangeUI) return;

        Joystick joy = skillJoystick;
        if (joy != null)
        {
            EventDelegate.Remove(joy.GetComponent<UIButton>().onClick, skillBtnClick);
            Joystick.On_JoystickMoveEnd -= skillJoyEnd;
            joy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clicks on skillType 2 configs are ignored. Slot 1 removes its own click handler so that one
    /// activation allows one click; updateSkillBtn adds it again on the next activation.
    /// </summary>
    private void skillBtnClick()
    {
        if(_config.skillType == 2)
        {
            return;
        }

        if(skillIdx == 1)
        {
            EventDelegate.Remove(UIButton.current.onClick, skillBtnClick);
        }
        sendSkillProto();
    }

    /// <summary>
    /// Slot 1 unsubscribes after one release, like skillBtnClick; the aim visuals are hidden before
    /// the request is sent.
    /// </summary>
    private void skillJoyEnd(Joystick joy)
    {
        if (joy == skillJoystick)
        {
            if(skillIdx == 1)
            {
                Joystick.On_JoystickMoveEnd -= skillJoyEnd;
            }
            showSkillRangeShow(false);
            showSkillDirection(false,_skillDirEffectEuler, _skillDirEffectScale);
            sendSkillProto();
        }
    }

    /// <summary>
    /// While cooling down it shows a tooltip and sends nothing. Each branch stamps _lastSkillTime
    /// and sends the config id, 1, an angle truncated to int, and two position values. Click uses
    /// the tank's yaw; direction uses the stick angle; position sends the angle from the tank to
    /// the aimed point plus that point converted to server coordinates.
    /// </summary>
    private void sendSkillProto()
    {
        if (calSkillRetainTime() > 0)
        {
            ToolTipManager.instance.showNormalMes("技能冷却中");
            return;
        }

        if (_config.btnType == BtnTypeClick)
        {
            float tankEuler = tank.cachTransform.eulerAngles.y;
            tankEuler = TransformUtil.clam360(tankEuler);
            _lastSkillTime = Time.time;
            TeamDungeonController.instance.sendSkillProto(_config.id, 1, (int)tankEuler,0,0);
        }
        else if (_config.btnType == BtnTypeJKDir)
        {
            Vector2 xy = _skillJoystick.JoystickAxis;
            float euler = TeamDungeonController.instance.calEulerByJoyHVRelativeToGameCamera(xy.x, xy.y);
            _lastSkillTime = Time.time;
            TeamDungeonController.instance.sendSkillProto(_config.id, 1, (int)euler, 0, 0);
        }
        else if (_config.btnType == BtnTypeJKPos)
        {
            Vector3 offsetPos = _skillDirEffectPos - tank.cachTransform.position;
            float euler = TransformUtil.calEulerByXY(offsetPos.x, offsetPos.z);
            euler = TransformUtil.clam360(euler);

            int ss = (int)euler;
            Vector2 v = MapProtoHandler.calSvrPosByWorldPos(_skillDirEffectPos);
            _lastSkillTime = Time.time;
            TeamDungeonController.instance.sendSkillProto(_config.id, 1, ss, (int)v.x, (int)v.y);
        }
    }

    /// <summary>
    /// Kept so that updateSkillDirEffect can apply the last requested state after an asynchronous
    /// load completes.
    /// </summary>
    private bool _skillDirEffectShow = false;
    private Vector3 _skillDirEffectEuler = Vector3.zero;
    private Vector3 _skillDirEffectPos = Vector3.zero;
    private Vector3 _skillDirEffectScale = Vector3.one;


    /// <summary>
    /// When showing with fewer instances than cannonID entries, it requests the direction effect;
    /// otherwise it applies the stored state at once.
    /// </summary>
    public void showSkillDirection(bool show, Vector3 euler,Vector3 scale)
    {
        _skillDirEffectShow = show;
        _skillDirEffectEuler = euler;
        _skillDirEffectScale = scale;
        if (_skillDirEffectShow && (_skillDirEffect == null || _skillDirEffect.Count < _config.cannonID.Length))
        {
            if (!_skillDirEffectCalledLoad)
            {
                _skillDirEffectCalledLoad = true;
                if (!string.IsNullOrEmpty(_config.dirEff))
                {
                    ResManager.instance.load(_config.dirEff, loadedSkillDir, null);
                }
            }
        }
        else
        {
            updateSkillDirEffect();
        }
    }

    /// <summary>
    /// Position-aim variant: it only needs one instance, so any existing instance skips the load.
    /// </summary>
    public void showSkillDirection(bool show, Vector3 pos)
    {
        _skillDirEffectShow = show;
        _skillDirEffectPos = pos;
        if (_skillDirEffectShow && (_skillDirEffect == null || _skillDirEffect.Count <= 0))
        {
            if (!_skillDirEffectCalledLoad)
            {
                _skillDirEffectCalledLoad = true;
                if (!string.IsNullOrEmpty(_config.dirEff))
                {
                    ResManager.instance.load(_config.dirEff, loadedSkillDir, null);
                }
            }
        }
        else
        {
            updateSkillDirEffect();
        }
    }

    /// <summary>
    /// Set before the load is requested and never reset, so each controller requests dirEff at most
    /// once.
    /// </summary>
    private bool _skillDirEffectCalledLoad = false;
    private GameObject _skillRangeEffect;
    GameObject _skillDirEffectParent;
    List<GameObject> _skillDirEffect;
    /// <summary>
    /// Replaces any previous instances under a holder parented to the tank. It makes one copy for
    /// each cannonID entry, turned by that entry's first value as yaw, or a single copy when there
    /// are no entries, then applies the stored show state.
    /// </summary>
    private void loadedSkillDir(System.Object res, System.Object info)
    {
        if (_destroyed) return;
        GameObject obj = res as GameObject;
        if(_skillDirEffect != null)
        {
            for (int i = 0; i < _skillDirEffect.Count; i++)
            {
                UnityEngine.Object.DestroyObject(_skillDirEffect[i]);
            }
        }
        
        _skillDirEffect = new List<GameObject>();
        if (_skillDirEffectParent == null)
        {
            _skillDirEffectParent = new GameObject("skill_dir_effect_parent");
            _skillDirEffectParent.transform.parent = tank.cachTransform;
            _skillDirEffectParent.transform.localPosition = Vector3.zero;
        }
        if (obj != null)
        {
            if (_config.cannonID.Length <= 0)
            {
                obj = GameObject.Instantiate(obj);
                
                obj.transform.parent = _skillDirEffectParent.transform;
                obj.transform.localPosition = new Vector3(0, 0.1f, 0);
                _skillDirEffect.Add(obj);
            }
            else
            {
                for (int i = 0; i < _config.cannonID.Length; i++)
                {
                    obj = GameObject.Instantiate(obj);
                    obj.transform.parent = _skillDirEffectParent.transform;
                    obj.transform.localEulerAngles = new Vector3(0, _config.cannonID[i][0], 0);
                    obj.transform.localPosition = new Vector3(0, 0.1f, 0);
                    _skillDirEffect.Add(obj);
                }
            }
        }
        updateSkillDirEffect();
    }
    /// <summary>
    /// Visibility follows the stored flag. Type 2 sets the holder's world rotation and scale, and
    /// type 3 moves it to the aimed world point.
    /// </summary>
    private void updateSkillDirEffect()
    {
        if(_skillDirEffectParent != null)
        {
            _skillDirEffectParent.SetActive(_skillDirEffectShow);
            if (_skillDirEffectShow)
            {
                if (_config.btnType == BtnTypeJKDir)
                {
                    _skillDirEffectParent.transform.eulerAngles = _skillDirEffectEuler;
                    _skillDirEffectParent.transform.localScale = _skillDirEffectScale;
                }
                else if (_config.btnType == BtnTypeJKPos)
                {
                    _skillDirEffectParent.transform.position = _skillDirEffectPos;
                }
            }
        }
    }
    /// <summary>
    /// Before the effect exists, the requested visibility is passed as the load parameter so the
    /// loaded instance starts in that state; after that the call only toggles it.
    /// </summary>
    private void showSkillRangeShow(bool show)
    {
        if (_skillRangeEffect == null)
        {
            if (!string.IsNullOrEmpty("skill_range"))
            {
                ResManager.instance.load("skill_range", loadedSkillRangeEffect, show);
            }
        }
        else
        {
            _skillRangeEffect.SetActive(show);
        }
    }

    private void loadedSkillRangeEffect(System.Object res, System.Object param)
    {
        if (_destroyed) return;
        GameObject obj = res as GameObject;
        if (obj == null)
        {
            MyLog.LogWarning("load skillRangeEffect fail");
            return;
        }
        if (_skillRangeEffect == null)
        {
            _skillRangeEffect = GameObject.Instantiate(obj);
            _skillRangeEffect.transform.parent = tank.cachTransform;
            // useRange is in thousandths of a unit, e.g. 6000 scales the circle to 6 on x and z.
            _skillRangeEffect.transform.localScale = new Vector3(this._config.useRange/1000f, 1, this._config.useRange/1000f);
            _skillRangeEffect.transform.localPosition = new Vector3(0, 2f,0);
            _skillRangeEffect.SetActive((bool)param);
        }
    }
}
