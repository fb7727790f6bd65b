/*
 * Builds and runs the in-battle HUD. Awake calls init, which finds child objects, creates the
 * joysticks and constructs the helper panels that Update ticks every frame, so init must finish
 * before any other member is used. OnEnable and OnDisable reset the relive and last-seconds
 * widgets and start or stop a repeating ping/fps refresh through TimerUtil. updateUIActive
 * switches between normal play and watch mode, read from TeamDungeonController, by hiding widgets
 * and moving shared ones between the warfare and watch containers. The relive and match countdowns
 * draw their digits with the numstr sprite names.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightUI : MonoBehaviour
{
    //UI obj
    public FightUICenterTipManager centerMsgManager;
    public FightUIProtyGrowUI protyGrowUI;
    public FightUIWatchUI fightUiWatchUi;
    public FightUIQuickSignle signalUI;
    public FightMiniMap miniMap;
    FightUIKillInfoUI _killInfoUI;
    GameObject _warfareUIObj;
    public FightUIChatUI chatUI;
    public FightHeadIconUI headIconUI;
    public FightUIActorHpBar fightHpBar;

    //按键
    Joystick _dirJoystick;
    Joystick _shootJoystick;
    public GameObject shootJoyObj;
    UISprite _weaponJoyStickSprite;
    public Joystick _skillJoyStick1, _skillJoyStick2;
    UISprite _skill1Shield;
    GameObject SkillEnergyBar;
    //复活UI
    GameObject _reliveObj;
    GameObject _reliveCountDown;
    UISprite[] _reliveCountDdownTime;
    double reliveCountDownEndTime;
    private FightUIRankUI fightUiRankUi;

    //ping
    UILabel _pingMes;
    UILabel _fpsMes;
    UISprite _lastTimeLabel;
    GameObject _lastTimeHandler;
    TweenScale _lastTimeTween;

    //剩余时间
    UILabel _warfareTimeLabel;
    private float _updateEndTime;
    private float _lastRemainTime;
    private int _remainTime;
    private double _endTime;
    private GameObject _fightEndUIHandler;

    private FightUITopTipUI _fightUITopTip;
    private GameObject _ChatMoveTextItem;
    private ChatTextMoveManager chatTextMoveManager;

    /// <summary>
    /// Sprite names for the digits 0 to 9, filled in init; index i gives the sprite for digit i.
    /// </summary>
    private string[] numstr = new string[10];

    void init()
    {
        // _warfareUIObj must be found first because initRankUI, initRelive, initPingFpsMes,
        // initChatMove and initFightEndUI all look up children under it.
        _warfareUIObj = transform.Find("WarfareUI").gameObject;
        initJoystick();
        initSkillBtn();
        initRankUI();
        initPingFpsMes();
        initRelive();
        initChatMove();
        initTopTip();
        initFightEndUI();
        chatUI = new FightUIChatUI();
        chatUI.initTransform(transform);
        protyGrowUI = new FightUIProtyGrowUI(transform.Find("pre_ui_fight_ui_upObj"));
        centerMsgManager = new FightUICenterTipManager(transform.Find("centerTip"));
        signalUI = new FightUIQuickSignle(transform.Find("quickSignalUI"));
        _killInfoUI = new FightUIKillInfoUI(transform.Find("killTipPre"));
        miniMap = new FightMiniMap(_warfareUIObj.transform.Find("Map"));
        // Makes sure a WatchUI child exists before FindChild looks it up on the next line.
        UIUtil.findOrAddUIResObj(this.gameObject, "pre_ui_fight_ui_watchui", "WatchUI");
        fightUiWatchUi = new FightUIWatchUI(transform.FindChild("WatchUI"));
        headIconUI = new FightHeadIconUI(transform.Find("HeadObj"));
        fightHpBar = new FightUIActorHpBar(transform.Find("hpObj"));
        for (int i = 0; i < 10; i++)
        {
            numstr[i] = "pic_daojishi" + i;
        }
    }

    public void clean()
    {
        miniMap.clean();
        chatTextMoveManager.clean();
        fightUiRankUi.clear();
        cleanTopTip();
        fightHpBar.cleanHpBarLyaer();
        // Clears the kill and watch targets and leaves watch mode, so the next battle starts in
        // normal play.
        TeamDungeonController.instance.killMePlayerOId = 0;
        TeamDungeonController.instance.watchPlayerOID = 0;
        TeamDungeonController.instance.isWatchMode = false;
        // Empties the camp-concern and team chat lists kept for the player.
        GameData.itn.mp.playChatMan.getPlayerChatDataByUserID((int)PlayerChatManager.PlayerChatType.CampConcern, false).Clear();
        GameData.itn.mp.playChatMan.getPlayerChatDataByUserID((int)PlayerChatManager.PlayerChatType.Team, false).Clear();

        headIconUI.Clear();
    }

    public void updateByModel()
    {
        updateUIActive();
        signalUI.updateByModle();
        openNoviceTeaching();
        miniMap.initMapData();
        chatUI.updateByModel();
        _fightUITopTip.updateByModle();
    }
    void resetData()
    {
        setReliveVisible(false);
        _lastTimeHandler.gameObject.SetActive(false);
        protyGrowUI.resetUI();
        // Cancels any pending delayed relive display, so a callback scheduled before the reset
        // cannot reopen the relive panel.
        TimerUtil.instance.unregistRepeatFunc(setReliveVisibleDelay);
    }
    public void updateUIActive()
    {
        bool isFreeMode = DungeonSceneMan.instance.isBattleFreeType;
        bool isWatchMode = TeamDungeonController.instance.isWatchMode;
        bool isHumanMode = DungeonSceneMan.instance.isTeam5V5Type;
        
        // The rank list shows only in free battle mode; skill button 1 and the fight-end panel
        // always start hidden here.
        fightUiRankUi.SetActive(isFreeMode);
        _warfareTimeLabel.gameObject.SetActive(true);
        _skillJoyStick1.gameObject.SetActive(false);
        _fightEndUIHandler.SetActive(false);
        miniMap.gameobject.SetActive(true);

        // The movement and shoot sticks appear only when the player is not watching and joystick
        // control mode is on.
        _dirJoystick.gameObject.SetActive(!isWatchMode && UIUtil.isJoyStickMode());
        shootJoyObj.gameObject.SetActive(!isWatchMode && UIUtil.isJoyStickMode());
        fightUiWatchUi.gameObject.SetActive(isWatchMode);
        _warfareUIObj.SetActive(!isWatchMode);
        chatUI.updateUIActive();
        headIconUI.ShowOrHide(isHumanMode);

        // The warfare container is hidden in watch mode, so the minimap, rank list, timers,
        // fight-end panel and head icons move under the watch UI to stay visible. The else branch
        // moves them back and resets the watch view.
        if (isWatchMode)
        {
            fightUiWatchUi.updateView();
            miniMap.gameobject.transform.parent = fightUiWatchUi.gameObject.transform;
            fightUiRankUi.transform.parent = fightUiWatchUi.gameObject.transform;
            _warfareTimeLabel.transform.parent = fightUiWatchUi.gameObject.transform;
            _lastTimeHandler.transform.parent = fightUiWatchUi.gameObject.transform;
            _fightEndUIHandler.transform.parent = fightUiWatchUi.gameObject.transform;
            headIconUI.mTransform.parent = fightUiWatchUi.gameObject.transform;

            _skillJoyStick2.gameObject.SetActive(false);

            _skill1Shield.gameObject.SetActive(false);
            SkillEnergyBar.SetActive(false);
        }
        else
        {
            miniMap.gameobject.transform.parent = _warfareUIObj.gameObject.transform;
            fightUiRankUi.transform.parent = _warfareUIObj.gameObject.transform;
            _warfareTimeLabel.transform.parent = _warfareUIObj.gameObject.transform;
            _lastTimeHandler.transform.parent = _warfareUIObj.gameObject.transform;
            fightUiWatchUi.resetView();
            fightUiWatchUi.watchUIClean();
            _fightEndUIHandler.transform.parent = _warfareUIObj.gameObject.transform;
            headIconUI.mTransform.parent = _warfareUIObj.gameObject.transform;
        }
    }
    void Awake()
    {
        init();
    }

    void Update()
    {
        signalUI.frameUpdate();
        // updateTime does its work at most every half second; the other ticks run every frame in
        // this order.
        updateTime();
        fightUiRankUi.update();
        miniMap.onTick();
        updateCountDown();
        fightUiWatchUi.update();
        chatTextMoveManager.onTick1();
    }

    void OnEnable()
    {
        resetData();
        TimerUtil.instance.registRepeatFunc(updatePingMes, 1);
    }

    void OnDisable()
    {
        resetData();
        // Resets the stored shoot touch position to InputManager.NoneTouchPos while the HUD is
        // disabled.
        InputManager.curShootTouchPos = InputManager.NoneTouchPos;
        TimerUtil.instance.unregistRepeatFunc(updatePingMes);
    }
    public Joystick dirJoystick
    {
        get
        {
            return _dirJoystick;
        }
    }
    public Joystick shootJoystick
    {
        get
        {
            return _shootJoystick;
        }
    }

    void initJoystick()
    {
        // creatMono runs on each stick object before its Joystick component is looked up and
        // initialised.
        transform.Find("joyPanel/dirJoyStick").GetComponent<ParamMono>().creatMono();
        _dirJoystick = UIUtil.getComponentByPath<Joystick>(transform, "joyPanel/dirJoyStick");
        _dirJoystick.Init();
        transform.Find("joyPanel/shootJoyObj/shootJoyStick").GetComponent<ParamMono>().creatMono();
        shootJoyObj = transform.Find("joyPanel/shootJoyObj").gameObject;
        _shootJoystick = UIUtil.getComponentByPath<Joystick>(transform, "joyPanel/shootJoyObj/shootJoyStick");
        _shootJoystick.Init();
        _weaponJoyStickSprite = _shootJoystick.transform.Find("bg").GetComponent<UISprite>();
    }

    void initSkillBtn()
    {
        Transform skillBtnTran = transform.Find("skillBtn1");
        skillBtnTran.GetComponent<ParamMono>().creatMono();
        _skillJoyStick1 = skillBtnTran.GetComponent<Joystick>();
        _skillJoyStick1.Init();
        Transform skillBtn2Tran = transform.Find("skillBtn2");
        skillBtn2Tran.GetComponent<ParamMono>().creatMono();
        _skillJoyStick2 = skillBtn2Tran.GetComponent<Joystick>();
        _skillJoyStick2.Init();

        _skill1Shield = transform.Find("skillBtn1Shield").GetComponent<UISprite>();
        _skill1Shield.gameObject.SetActive(true);

        SkillEnergyBar = transform.Find("SkillEnergyBar").gameObject;
    }

    public void changeShieldModel(int state)
    {
        // State 3 hides the shoot and movement sticks; any other state shows them unless the
        // player is in watch mode.
        bool showOtherBtn = state != 3;
        shootJoyObj.gameObject.SetActive(showOtherBtn && !TeamDungeonController.instance.isWatchMode);
        _dirJoystick.gameObject.SetActive(showOtherBtn && !TeamDungeonController.instance.isWatchMode);
    }

    public void updateSkillButtonByCurHeroAction()
    {
        _skillJoyStick1.gameObject.SetActive(false);
    }

    public void startReliveCoundown(uint time)
    {
        // time is taken as milliseconds and kept as an end time in seconds, so 125000 becomes
        // 125.0. updateCountDown compares it against curClientFightPlayTime.
        reliveCountDownEndTime = ((float)time) / 1000;
    }

    void updateCountDown()
    {
        if (reliveCountDownEndTime > TeamDungeonController.instance.curClientFightPlayTime)
        {
            _reliveCountDown.SetActive(true);
            // Whole seconds left, truncated: end 125.0 at play time 112.4 gives 12, shown as digit
            // sprites 1 and 2. Values of 100 or more keep the panel open but leave the digits
            // unchanged.
            int countDownTime = (int)(reliveCountDownEndTime - TeamDungeonController.instance.curClientFightPlayTime);
            if (countDownTime >= 0 && countDownTime < 100)
            {
                // The tens digit is hidden below 10, so 7 shows only the units sprite.
                _reliveCountDdownTime[0].gameObject.SetActive(countDownTime > 9);
                _reliveCountDdownTime[0].spriteName = numstr[countDownTime / 10];
                _reliveCountDdownTime[1].spriteName = numstr[countDownTime % 10];
            }
        }
        else
        {
            _reliveCountDown.SetActive(false);
        }
    }

    void initRelive()
    {
        _reliveObj = _warfareUIObj.transform.Find("reliveObj").gameObject;
        _reliveObj.gameObject.SetActive(false);
        _reliveCountDown = _reliveObj.transform.Find("countDownTimeShow").gameObject;
        _reliveCountDown.SetActive(false);
        // Digit sprites are the children whose names start with time. Index 0 is used as tens and
        // index 1 as units, so at least two must exist.
        _reliveCountDdownTime = TransformUtil.getChildComponentByPreName<UISprite>(_reliveCountDown.transform.Find("time"), "time");
    }

    public void setReliveVisible(bool visible)
    {
        // The relive UI is never shown while the current hero is alive.
        if(visible && DungeonSceneMan.instance.curHeroAction != null && DungeonSceneMan.instance.curHeroAction.isAlive)
        {
            visible = false;
        }
        _reliveObj.SetActive(visible);
        // Skill button 1 and its shield are hidden in every case except relive hidden during watch
        // mode.
        if(visible || !TeamDungeonController.instance.isWatchMode)
        {
            _skillJoyStick1.gameObject.SetActive(false);
            _skill1Shield.gameObject.SetActive(false);
        }

        // The sticks show only when the relive panel is hidden and the player is not watching.
        shootJoyObj.gameObject.SetActive(!visible && !TeamDungeonController.instance.isWatchMode);
        _dirJoystick.gameObject.SetActive(!visible && !TeamDungeonController.instance.isWatchMode);

    }

    /// <summary>
    /// A wrapper with no arguments so it can be scheduled through TimerUtil; resetData unregisters
    /// it.
    /// </summary>
    public void setReliveVisibleDelay()
    {
        setReliveVisible(true);
    }

    public void updateCurDungeonPlayerInfo()
    {
        TeamDungeonPlayerInfo dungeonPlayerInfo = TeamDungeonController.instance.curMePlayerInfo;
        // Nothing is updated until the player's info and tank config exist.
        if (dungeonPlayerInfo == null || dungeonPlayerInfo.tankConfig == null)
        {
            return;
        }

        // The level-up config is chosen by the player's current level.
        WarfareLvUpConfig lvupConfig = GameData.itn.cfg.getWarfareLvUp(dungeonPlayerInfo.lv);
        TankConfig tankConfig = dungeonPlayerInfo.tankConfig;
        protyGrowUI.updateWeapon(tankConfig, lvupConfig);
    }

    void initRankUI()
    {
        UIUtil.findOrAddUIResObj(_warfareUIObj, "pre_ui_fight_ui_rankui", "RankUI");
        fightUiRankUi = new FightUIRankUI(_warfareUIObj.transform.FindChild("RankUI"));
        // Rank updates and player exits both resort the rank list; an exit passes no event.
        MvcEventDispatcher.instance.addEventListener("battle_rnak_info_update",fightUiRankUi.resortRankItems,false);
        MvcEventDispatcher.instance.addEventListener("battle_player_exit", playerExit, false);
    }

    private void playerExit(EventBase eventBase)
    {
        fightUiRankUi.resortRankItems(null);
    }

    void initPingFpsMes()
    {
        _pingMes = UIUtil.getComponentByPath<UILabel>(transform, "rightTop/pingMes");
        _fpsMes = UIUtil.getComponentByPath<UILabel>(transform, "rightTop/fpsMes");
        _lastTimeHandler = _warfareUIObj.transform.Find("LastTime").gameObject;
        _lastTimeLabel = _lastTimeHandler.transform.Find("LastTimeSprite").GetComponent<UISprite>();
        _lastTimeTween = _lastTimeLabel.GetComponent<TweenScale>();
        _lastTimeHandler.gameObject.SetActive(false);
        _lastTimeTween.enabled = false;
        _warfareTimeLabel = transform.Find("rightTop/TimeLabel").GetComponent<UILabel>();

    }

    void updatePingMes()
    {
        int ping = GameData.itn.curPing2;
        // The shown ping is 60% of curPing2: 400 shows as 240ms in green, 900 as 540ms in red, and
        // 0 is also shown in red.
        ping = (int)(ping * 0.6f);
        _pingMes.text = "(" + ping + "ms)";
        _pingMes.color = (ping > 500 || ping == 0) ? Color.red : Color.green;
        _fpsMes.text = "fps:" + TimerUtil.instance.gameFPS;
        _fpsMes.color = TimerUtil.instance.gameFPS < 20 ? Color.red : Color.green;
    }

    //剩余时间
    void updateTime()
    {
        // Runs at most twice a second of Time.time; the next run time is set at the end of each
        // run.
        if (Time.time >= _updateEndTime)
        {
            // The remaining value is endTime minus the server time converted by
            // DateUtil.ConvertDateTimeInt, truncated to int, so refreshTime must pass an end time
            // in that same unit.
            _remainTime = (int)(_endTime - DateUtil.ConvertDateTimeInt(GameData.itn.serverTime));
            // The UI is touched only when the value changes, so the last-seconds sound and digit
            // animation play once per new value.
            if(_remainTime != _lastRemainTime)
            {
                _lastRemainTime = _remainTime;
                // Negative values leave the label and digit as they were.
                if (_remainTime >= 0)
                {
                    _warfareTimeLabel.text = DateUtil.getTimeSpanStr(_remainTime);
                    // Below 10 the big digit numstr[_remainTime] is shown, its scale tween
                    // restarted and a sound played. At 0 the digit is hidden, and in free battle
                    // mode only, fight_time_end_showUI is dispatched, which opens the fight-end
                    // panel through showFightEndUI.
                    if (_remainTime < 10)
                    {
                        _lastTimeHandler.gameObject.SetActive(true);
                        _lastTimeLabel.spriteName = numstr[_remainTime];
                        _lastTimeTween.resetToPlay();
                        _warfareTimeLabel.gameObject.SetActive(true);
                        SoundController.instance.playUI("sound_behit_tank");
                        if (_remainTime == 0)
                        {
                            _lastTimeHandler.SetActive(false);
                            if (DungeonSceneMan.instance.isBattleFreeType)
                            {
                                MvcEventDispatcher.instance.dispatch(new EventBase("fight_time_end_showUI"));
                            }
                        }
                    }
                    else
                    {
                        _lastTimeHandler.gameObject.SetActive(false);
                    }
                }
            }
            _updateEndTime = Time.time + 0.5f;
        }
    }

    /// <summary>
    /// The last value computed by updateTime, so it can lag by up to half a second.
    /// </summary>
    public int remainTime
    {
        get
        {
            return _remainTime;
        }
    }

    public void refreshTime(long endTime)
    {
        _endTime = endTime;
    }

    void initFightEndUI()
    {
        _fightEndUIHandler = _warfareUIObj.transform.Find("fightEnd").gameObject;
        _fightEndUIHandler.SetActive(false);

        MvcEventDispatcher.instance.addEventListener("fight_time_end_showUI", showFightEndUI, false);
    }

    void showFightEndUI(EventBase param)
    {
        _fightEndUIHandler.SetActive(true);
        // Restarts every TweenPosition in the panel, including its own, so the panel animates in
        // each time it opens.
        List<TweenPosition> tweenList = TransformUtil.getComponentsInChildrenAndSelfRevert<TweenPosition>(_fightEndUIHandler.transform); 
        if(tweenList != null)
        {
            for(int i = 0 ; i < tweenList.Count; i++)
            {
                tweenList[i].resetToPlay();
            }
        }
    }

    void initTopTip()
    {
        _fightUITopTip = new FightUITopTipUI();
        _fightUITopTip.initTransform(transform.Find("teamModelPanel"));
        _fightUITopTip.SetActive(false);
    }

    void cleanTopTip()
    {
        _fightUITopTip.SetActive(false);
        _fightUITopTip.resetUI();
    }


    public void updateMiniMapPlayerHeadIcon(TeamDungeonPlayerInfo info)
    {

    }

    void initChatMove()
    {
        _ChatMoveTextItem = _warfareUIObj.transform.FindChild("ChatMoveTextOb/ChatMoveTextItem").gameObject;
        chatTextMoveManager = new ChatTextMoveManager();
        chatTextMoveManager.init(_ChatMoveTextItem);
        // The template item is hidden after it is handed to the chat mover.
        _ChatMoveTextItem.gameObject.SetActive(false);
    }

    public void addWatchChatText(string name,string str)
    {
        if (TeamDungeonController.instance.isWatchMode)
        {
            fightUiWatchUi.showChatMovtText(name, str);
        }
    }

    private void openNoviceTeaching()
    {
        if (!TeamDungeonController.instance.isWatchMode && GuidControl.instance.finishedGuid1)
        {
            // Shown once per account on this device: the flag keyed by GoFight plus the player id
            // is set before the window loads. It runs only outside watch mode, after guide 1 is
            // finished.
            if (PlayerPrefs.GetInt("GoFight" + GameData.itn.mp.id, 0) == 0)
            {
                PlayerPrefs.SetInt("GoFight" + GameData.itn.mp.id, 1);
                UIManager.instance.loadWindow("pre_ui_Novice_teaching",null,null,null,true, true, 0.5f, UILayers.iPhoneCommonUI);
            }
        }
    }
}
