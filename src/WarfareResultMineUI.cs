/*
 * Shows the player's own post-battle results: current-round and record stats, tank and cannon
 * figures, achievement progress and an animated rank experience bar. initComponent looks up the
 * widgets, reads the starting score from TeamDungeonController's old player data and subscribes
 * three update handlers. updateByModle resets the continue delay, sends requests 101 and 164 with
 * the player id, and fills the achievement rows. The handlers fill the name and icon and the
 * battle stats, and start the experience tween, which Update plays while also timing the continue
 * button. Continue closes every window and loads the next result window.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

// 战况 个人信息界面
public class WarfareResultMineUI : WindowBase
{
    private Transform _left;
    private GameObject _achievement;
    private UIProgressBar _myExpBar;
    private UILabel _myExpLabel;
    private Transform _right;
    private Transform _myInfo;
    private Transform _mvp;
    private UILabel _myLevel;
    private UILabel _mvpCount;
    private UILabel _tankShootRange;
    private UILabel _tankDam;
    private UISprite _myIcon;
    private UILabel _myName;
    private UILabel _tankName;
    private UISprite _tankIcon;
    private UIButton _continueWidget;
    private Transform _warfareInfo;
    private UILabel _scoreCurRound;
    private UILabel _scoreRecord;
    private UILabel _maxKillCurRound;
    private UILabel _multiKillCurRound;
    private UILabel _multiKillRecord;
    private UILabel _maxKillRecord;
    private UILabel _expUp;
    private Transform[] _achieveItemsTransform;

    public class InitData
    {
        public TankConfig tankConfig;
        public Richer role;
        public AchievementConfig achievement;

        public InitData(TankConfig tankConfig, Richer role, AchievementConfig achievement)
        {
            this.tankConfig = tankConfig;
            this.role = role;
            this.achievement = achievement;
        }
    }

    /// <summary>
    /// Wraps one achievement row, found by its child names, and fills it from an AchievementTask.
    /// </summary>
    public class AchievementItem
    {
        private Transform _transform;
        private UILabel _name;
        private UISlider _bar;
        private UILabel _barLabel;
        private GameObject _finishTip;

        public AchievementItem(Transform ts)
        {
            _transform = ts;
            _name = _transform.FindChild("name").GetComponent<UILabel>();
            _bar = _transform.FindChild("bar").GetComponent<UISlider>();
            _barLabel = _bar.transform.FindChild("label").GetComponent<UILabel>();
            _finishTip = _transform.Find("tip").gameObject;
        }
        public void updateByData(AchievementTask task)
        {
            var config = GameData.itn.cfg.getAchievementConfigByid(task.taskId);
            _name.text = config.name;
            _bar.value = task.progressPercentage;
            // The label shows progress over the config total (for example 3/10), while the slider
            // uses the task's own progressPercentage; the finish tip shows only when state equals
            // 1.
            _barLabel.text = string.Format("{0}/{1}", task.process, config.totalAmount);
            _finishTip.SetActive(task.state == 1);
        }
    }

    // 控制继续按钮的显示
    private const float CONTINUE_TIME = 3f;
    // 记录当前时间
    private float _time;

    /// <summary>
    /// _oldExp is the tween's start score, read once in initComponent; _newExp and the rank bounds
    /// come from startExpBarTweening.
    /// </summary>
    private float _oldExp;
    private float _newExp;
    private List<AchievementItem> _achievementItems = new List<AchievementItem>();
    /// <summary>
    /// Starting at float.MaxValue keeps Update's tween condition false until startExpBarTweening
    /// sets a real start time.
    /// </summary>
    private float _tweenTimeStart = float.MaxValue;
    private int _expMinPoint;
    private int _expMaxPoint;


    private float _expbarTweenDuration = 2f;

    public WarfareResultMineUI()
    {
    }


    public override void initComponent()
    {

        // left
        base.initComponent();
        _left = _transform.Find("left");
        _right = _transform.Find("right");

        _achievement = _left.Find("achievement").gameObject;
        _achieveItemsTransform = TransformUtil.getChildsByPreName(_achievement.transform, "item");
        _myInfo = _right.Find("myInfo");
        _myIcon = _myInfo.Find("icon").GetComponent<UISprite>();
        _myName = _myInfo.Find("name").GetComponent<UILabel>();
        _myExpBar = _myInfo.Find("bar").GetComponent<UIProgressBar>();
        _myExpLabel = _myExpBar.transform.Find("label").GetComponent<UILabel>();
        _myLevel = _myInfo.transform.Find("level").GetComponent<UILabel>();
        _expUp = _myInfo.transform.Find("delta").GetComponent<UILabel>();

        _mvp = _myInfo.Find("mvp");
        _mvpCount = _mvp.Find("mvpCount").GetComponent<UILabel>();

        _tankIcon = _transform.Find("right/tank/icon").GetComponent<UISprite>();
        _tankName = _transform.Find("right/tank/name").GetComponent<UILabel>();
        _tankShootRange = _transform.Find("right/tank/shecheng").GetComponent<UILabel>();
        _tankDam = _transform.Find("right/tank/shanghai").GetComponent<UILabel>();

        _warfareInfo = _transform.Find("left/warfareInfo");
        _scoreCurRound = _warfareInfo.Find("score/curRound").GetComponent<UILabel>();
        _scoreRecord = _warfareInfo.Find("score/record").GetComponent<UILabel>();
        _maxKillCurRound = _warfareInfo.Find("maxKill/curRound").GetComponent<UILabel>();
        _maxKillRecord = _warfareInfo.Find("maxKill/record").GetComponent<UILabel>();
        _multiKillCurRound = _warfareInfo.Find("multiKill/curRound").GetComponent<UILabel>();
        _multiKillRecord = _warfareInfo.Find("multiKill/record").GetComponent<UILabel>();
        _continueWidget = _transform.FindChild("continueWidget").GetComponent<UIButton>();
        _continueWidget.onClick.Add(new EventDelegate(onContinueClick));
        _continueWidget.enabled = false;

        _oldExp = TeamDungeonController.instance.oldPlayerData.role.score;

        // Each handler runs when its named update fires; they are registered once here, not on
        // each open.
        addUpdateEvent("player_base_info", updatePlayerInfo);
        addUpdateEvent("update_player_record", updateWarfareInfo);
        addUpdateEvent("update_mianui_role_info", updateExp);
    }

    void Update()
    {
        _time += Time.deltaTime;
        // _time is reset to 0 in each updateByModle, so the continue button stays disabled for 3
        // seconds after every open.
        if (_time >= CONTINUE_TIME)
        {
            _continueWidget.enabled = true;
        }

        // The tween runs only between _tweenTimeStart and start plus duration; outside that span
        // nothing here changes the bar or its labels.
        if (Time.time > _tweenTimeStart && Time.time < _tweenTimeStart + _expbarTweenDuration)
        {
            var duration = _expbarTweenDuration;
            var t = Time.time - _tweenTimeStart;
            // Ease-out curve 1 - (1 - t/d)^2, fast at first and slowing to a stop. With d = 2 and
            // t = 1, the factor is 1 - 0.25 = 0.75.
            float factor = 1 - (1 - t / duration) * (1 - t / duration);

            // Both scores become fractions of the current rank's span. For example, min 100, max
            // 300, old 150 and new 250 give 0.25 and 0.75; at factor 0.75 the bar sits at 0.625
            // and the delta label reads +75.
            float oldP = (float)(_oldExp - _expMinPoint) / (_expMaxPoint - _expMinPoint);
            var newP = (float)(_newExp - _expMinPoint) / (_expMaxPoint - _expMinPoint);
            _myExpBar.value = Mathf.Lerp(oldP, newP, factor);
            _expUp.text = string.Format("+{0:0}", Mathf.Lerp(0, _newExp - _oldExp, factor));
            var exp = Mathf.Lerp(_oldExp, _newExp, factor);
            _myExpLabel.text = string.Format("{0:0}/{1:0}", exp, _expMaxPoint - _expMinPoint);
        }
    }

    public override void updateByModle(object initData)
    {
        // The continue timer and button are reset first, so each opening restarts the delay;
        // request 164 is sent both before and after the achievement rows are built.
        _time = 0;
        _continueWidget.enabled = false;
        int uid = GameData.itn.mp.id;

        NetManager.instance.sendProtoParams(
            101,
            uid);
        NetManager.instance.sendProtoParams(
            164,
            uid);

        updateAchievement();
        NetManager.instance.sendProtoParams(164, uid);
    }


    private void startExpBarTweening(float duration)
    {
        // Time.time is captured so Update measures progress from this call. The rank bounds come
        // from the config matching the new score, so both the old and new values are scaled
        // against that rank's range.
        _tweenTimeStart = Time.time;
        _expbarTweenDuration = duration;
        _newExp = GameData.itn.mp.role.score;
        var config = GameData.itn.cfg.getMilitaryRankConfigByScore(GameData.itn.mp.role.score);
        _expMinPoint = config.minPoints;
        _expMaxPoint = config.maxPoints;
    }

    public override void close()
    {
        base.close();
        // Row wrappers are dropped on close; updateAchievement creates fresh ones on the next
        // open.
        _achievementItems.Clear();
    }

    private void onContinueClick()
    {
        UIManager.instance.closeAllWindow();
        UIManager.instance.loadWindow("pre_ui_warfare_result", null, null, null, true, true, 0.5f, 3);
    }

    private void updatePlayerInfo(EventBase e)
    {
        EventSimpleParam ep = e as EventSimpleParam;
        // Other event types or payloads are ignored, leaving the previous name and icon in place.
        if (ep != null)
        {
            Proto_MSG_PLAYER_BASE_INFO playerInfo = ep.objParams as Proto_MSG_PLAYER_BASE_INFO;
            if (playerInfo != null)
            {
                _myName.text = playerInfo.name;
                IconMananger.instance.updateRoleIcon(_myIcon,
                    playerInfo.face_url,
                    (int)playerInfo.picture_id);
            }
        }
    }

    private void updateExp(EventBase e)
    {
        // Each update event restarts the 2-second tween from the fixed _oldExp toward the current
        // score, so repeated events replay the whole animation.
        startExpBarTweening(2f);
        IconMananger.instance.updateRoleLv(_myLevel,
            GameData.itn.mp.role.score);
    }

    private void updateAchievement()
    {
        _achievementItems.Clear();
        var tasks = GameData.itn.mp.achievementManager;
        var sortedList = tasks.getSortedListInWarfare();
        // The warfare-sorted list must hold at least as many tasks as there are item slots, or
        // GetRange throws; tasks beyond the slot count are not shown.
        var cutted = sortedList.GetRange(0, _achieveItemsTransform.Length);
        for(var i = 0; i < _achieveItemsTransform.Length; ++i)
        {
            // A new wrapper is built for each slot on every call, which is why the list is cleared
            // first.
            AchievementItem item = new AchievementItem(_achieveItemsTransform[i]);
            item.updateByData(cutted[i]);
            _achievementItems.Add(item);
        }
    }

    private void updateWarfareInfo(object msg)
    {
        int uid = GameData.itn.mp.id;
        var raw = msg as EventSimpleParam;
        // Record fields are set only when the payload is a Proto_MSG_PLAYER_BATTLE_INFO, but the
        // current-round part below runs either way.
        if (raw != null)
        {
            var info = raw.objParams as Proto_MSG_PLAYER_BATTLE_INFO;
            if (info != null)
            {
                _multiKillRecord.text = info.once_multi_kill.ToString();
                _maxKillRecord.text = info.once_kill.ToString();
                _scoreRecord.text = info.once_score.ToString();
                _mvpCount.text = info.all_mvp.ToString();
            }
        }
        var result = TeamDungeonProtoHandler.resultStatic;
        var self = result.count;
        // Scans the static battle result for the entry whose id matches this player; the round
        // stats, tank name and cannon figures come from that entry.
        foreach (var el in self)
        {
            if (el.id == uid)
            {
                TankConfig tank = GameData.itn.cfg.getTankConfigByID(el.tank_id);
                // The damage and range shown are those of the first cannon listed for the round's
                // tank.
                int cannonId = tank.cannonID[0][0];
                CannonConfig cannon = GameData.itn.cfg.getCannonConfig(cannonId);
                _scoreCurRound.text = el.score.ToString();
                _multiKillCurRound.text = el.multi_kill.ToString();
                _maxKillCurRound.text = el.kill.ToString();
                _tankName.text = tank.name;
                var info = TeamDungeonController.instance.getPlayerInfoByUid(uid);
                // The icon uses the tank from the dungeon controller's player info, falling back
                // to tank id 1 when there is none, and is skipped if that id has no config; this
                // tank can differ from the one whose name is shown.
                var tankId = 1;
                if (info != null)
                {
                    tankId = info.tankId;
                }
                var lasttank = GameData.itn.cfg.getTankConfigByID(tankId);
                if (lasttank != null)
                {
                    IconMananger.instance.updateTankIcon(_tankIcon, lasttank);
                }
                _tankDam.text = cannon.attDmg.ToString();
                _tankShootRange.text = cannon.shootRange.ToString();
            }
        }
    }

}
