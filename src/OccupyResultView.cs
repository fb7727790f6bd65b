/*
 * Shows the end-of-fight result window. updateByModle hides both layers, picks a result label,
 * effect and sound from the integer result code, writes the elapsed fight time and starts a
 * ten-step countdown. The effect layer is shown first, and delayFun, registered with TimerUtil,
 * later swaps it for the result view. Update ticks the countdown once per accumulated second and,
 * at zero, closes the window and returns the game to the normal state. The exit button offers an
 * early leave, and follow clicks on mid cells are confirmed through the care_friend_ok event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;
using AutoProtoClass;

public class OccupyResultView : WindowBase {

    private Transform _viewTf;

    private Transform _effectTf;

    private Color _pjColor = new Color(0xb6 / 255.0f, 0xb5 / 255.0f, 0xb5 / 255.0f);
    private Color _slColor = new Color(0xfe / 255.0f, 0xcb / 255.0f, 0x00 / 255.0f);
    private Color _sbColor = new Color(0xeb / 255.0f, 1.9484537f, 0x00 / 255.0f);

    private GameObject _topBottomItem;
    private GameObject _midItem;

    private UIGrid _topgrid;
    private UIGrid _midgrid;
    private UIGrid _bottomgrid;

    private List<TopBottomItem> _topItems;
    private List<MidItem> _midItems;
    private List<TopBottomItem> _bottomItems;

    private GameObject _exitBtn;

    #region ResultLayOut

    private UILabel _resultLab0;
    private UILabel _resultLab1;
    private UILabel _resultLab2;
    private UILabel _timeLab;
    private UILabel _nextTimeLab;

    #endregion

    #region Effect
    private GameObject _pingjuEffect;
    private GameObject _shenliEffect;
    private GameObject _shibaiEffect;
    #endregion

    /// <summary>
    /// Each name serves both as the resource key to load and as the tag passed back to
    /// loadedEffect, which uses it to pick the field to fill.
    /// </summary>
    private string effect_ui_occupy_pingju = "effect_ui_occupy_pingju";
    private string effect_ui_occupy_shenli = "effect_ui_occupy_shenli";
    private string effect_ui_occupy_shibai = "effect_ui_occupy_shibai";

    /// <summary>
    /// Name, rank and icon cell used by the top and bottom grids; setData blanks all three widgets.
    /// </summary>
    private class TopBottomItem
    {
        private UILabel _name;

        private UILabel _rankLab;

        private UISprite _icon;

        private Transform _transfrom;

        public GameObject gameobject;

        /// <summary>
        /// Transform.FindChild returns null for a missing child, so a template without heroName,
        /// RankLabel or HeroIcon makes this constructor throw.
        /// </summary>
        public TopBottomItem(GameObject GO)
        {
            this.gameobject = GO;
            this._transfrom = GO.transform;

            this._name = _transfrom.FindChild("heroName").GetComponent<UILabel>();

            this._rankLab = _transfrom.FindChild("RankLabel").GetComponent<UILabel>();

            this._icon = _transfrom.FindChild("HeroIcon").GetComponent<UISprite>();

        }

        public void setData()
        {
            _name.text = string.Empty;
            _rankLab.text = string.Empty;
            _icon.spriteName = string.Format(string.Empty, 0);
        }
    }

    /// <summary>
    /// Cell in the mid grid with a follow button. The follow request carries _uid, and
    /// setGuanZhuBtnState swaps the button for the YiGuanZhu label once the server confirms.
    /// </summary>
    private class MidItem
    {
        private UISprite _icon;

        private UILabel _name;

        private UILabel _shuChuLab;
        private UILabel _chenShouLab;

        public GameObject gameobject;

        private Transform _transfrom;

        private GameObject _guanZhuBtn;

        private UILabel _yiGuanZhuLab;

        private uint _uid;

        public uint uid { get { return _uid; } }

        public MidItem(GameObject GO)
        {
            this.gameobject = GO;
            this._transfrom = GO.transform;

            this._name = _transfrom.FindChild("heroName").GetComponent<UILabel>();

            this._shuChuLab = _transfrom.FindChild("ShuChuLab").GetComponent<UILabel>();
            this._chenShouLab = _transfrom.FindChild("ChenShouLab").GetComponent<UILabel>();

            this._yiGuanZhuLab = _transfrom.FindChild("YiGuanZhu").GetComponent<UILabel>();
            // The YiGuanZhu label starts hidden and is shown only by setGuanZhuBtnState.
            this._yiGuanZhuLab.enabled = false;

            this._icon = _transfrom.FindChild("heroIcon").GetComponent<UISprite>();

            this._guanZhuBtn = _transfrom.FindChild("GuanZhu").gameObject;

            initEvent();
        }

        private void initEvent()
        {
            UIEventListener.Get(_guanZhuBtn).onClick = onGuanZhuBtnClick;
        }

        private void onGuanZhuBtnClick(GameObject ob)
        {
            // Only sends the request; the button stays until care_friend_ok arrives and
            // refreshViewGuanZhu matches this uid.
            NetManager.instance.sendProto(683, new Proto_MSG_FRIEND_FOLLOW(_uid),true);
        }

        public void setGuanZhuBtnState()
        {
            _guanZhuBtn.SetActive(false);
            _yiGuanZhuLab.enabled = true;
        }
    }

    public OccupyResultView()
    {

    }

    /// <summary>
    /// initEvent and updateByModle use the references that initUI fills, so they fail if it has not
    /// run.
    /// </summary>
    public override void initComponent()
    {
        base.initComponent();
        initUI(_transform);
    }

    public void initUI(Transform tf)
    {
        // The item lists are recreated on each call, which drops any cells tracked before.
        _topItems = new List<TopBottomItem>();
        _midItems = new List<MidItem>();
        _bottomItems = new List<TopBottomItem>();

        _transform = tf;

        _viewTf = _transform.FindChild("View");

        _effectTf = _transform.FindChild("Effect");

        _topBottomItem = _viewTf.FindChild("TopBottomCell").gameObject;
        _midItem = _viewTf.FindChild("MidCell").gameObject;

        _exitBtn = _viewTf.FindChild("CloseBtn").gameObject;

        _topgrid = _viewTf.FindChild("TopScrollView/grid").GetComponent<UIGrid>();
        _midgrid = _viewTf.FindChild("MidScrollView/grid").GetComponent<UIGrid>();
        _bottomgrid = _viewTf.FindChild("BottomScrollView/grid").GetComponent<UIGrid>();

        _resultLab0 = _viewTf.FindChild("ResultLabel0").GetComponent<UILabel>();
        _resultLab1 = _viewTf.FindChild("ResultLabel1").GetComponent<UILabel>();
        _resultLab2 = _viewTf.FindChild("ResultLabel2").GetComponent<UILabel>();

        _timeLab = _viewTf.FindChild("TimeLabel").GetComponent<UILabel>();
        _nextTimeLab = _viewTf.FindChild("NextTimeLabel").GetComponent<UILabel>();

    }

    public override void initEvent()
    {
        // Follow confirmations arrive as a global event rather than through the mid cell, and the
        // close button opens the leave confirmation.
        MvcEventDispatcher.instance.addEventListener("care_friend_ok", refreshGuanZhu, false);

        UIEventListener.Get(_exitBtn).onClick = onExitBtnClick;
    }

    private void refreshGuanZhu(object param)
    { 
        // Expects an EventSimpleParam; messages whose objParams is not a
        // Proto_MSG_FRIEND_FOLLOW_OK are ignored.
        EventSimpleParam esp = param as EventSimpleParam;

        Proto_MSG_FRIEND_FOLLOW_OK messge = esp.objParams as Proto_MSG_FRIEND_FOLLOW_OK;

        if (messge != null)
        {
            refreshViewGuanZhu(messge.uid);
        }
    }

    public override void updateByModle(object initData)
    {
        // Both layers start hidden, so neither shows until setResultEffect turns on the effect
        // layer and delayFun turns on the view.
        _viewTf.gameObject.SetActive(false);
        _effectTf.gameObject.SetActive(false);

        base.updateByModle(initData);
        // initData must be an object[] whose first element converts to int. Codes 0, 1 and 2
        // select a result; any other value shows no label, no effect and no result sound.
        object[] paramList = initData as object[];
        int result = Convert.ToInt32(paramList[0]);

        setResuleLab(result);

        // Ten countdown steps for Update, one per accumulated second of frame time.
        _nextWatchTime = 10;

        // Elapsed time is 900 minus the fight UI's remaining seconds; for example, 300 remaining
        // gives 600, which is passed to getTimeSpanStr.
        int time = 900 - DungeonSceneMan.instance.fightUI.remainTime;

        _timeLab.text = DateUtil.getTimeSpanStr(time, 2);

        setResultEffect(result);
    }

    private void setResultEffect(int result)
    {
        // delayFun is what later hides the effect layer and reveals the result view. It is
        // registered before the effect is chosen, whether or not that effect has finished loading.
        TimerUtil.instance.registRepeatFunc(delayFun, 2.0f, 1);

        string soundName = string.Empty;

        if (result == 0)
        {
            soundName = "sound_zhanbai";
            if (_shenliEffect != null)
            {
                _shenliEffect.gameObject.SetActive(false);
            }
            if (_pingjuEffect != null)
            {
                _pingjuEffect.gameObject.SetActive(false);
            }
            // Effects are loaded on first need and cached in their fields, and later results only
            // toggle the cached objects.
            if (_shibaiEffect == null)
            {
                // The load completes in loadedEffect, which gets the effect name back as its
                // param.
                ResManager.instance.load(effect_ui_occupy_shibai, loadedEffect, effect_ui_occupy_shibai, null, null, true);
            }
            else
            {
                _shibaiEffect.gameObject.SetActive(true);
            }
        }
        else if (result == 1)
        {
            soundName = "sound_shengli";
            if (_shibaiEffect != null)
            {
                _shibaiEffect.gameObject.SetActive(false);
            }
            if (_pingjuEffect != null)
            {
                _pingjuEffect.gameObject.SetActive(false);
            }
            if (_shenliEffect == null)
            {
                ResManager.instance.load(effect_ui_occupy_shenli, loadedEffect, effect_ui_occupy_shenli, null, null, true);
            }
            else
            {
                _shenliEffect.gameObject.SetActive(true);
            }
        }
        else if (result == 2)
        {
            soundName = "sound_pingju";
            if (_shibaiEffect != null)
            {
                _shibaiEffect.gameObject.SetActive(false);
            }
            if (_shenliEffect != null)
            {
                _shenliEffect.gameObject.SetActive(false);
            }
            if (_pingjuEffect == null)
            {
                ResManager.instance.load(effect_ui_occupy_pingju, loadedEffect, effect_ui_occupy_pingju, null, null, true);
            }
            else
            {
                _pingjuEffect.gameObject.SetActive(true);
            }
        }

        // Background music is stopped before the result sound plays. With a result outside 0 to 2,
        // soundName is still empty when it is passed to playUI.
        SoundController.instance.stopBGPlay();

        SoundController.instance.playUI(soundName);

        // The effect layer is shown for every result code, even one that selected no effect.
        _effectTf.gameObject.SetActive(true);
    }

    private void delayFun()
    {
        // Plays the end sound as the effect layer gives way to the result view.
        SoundController.instance.playUI("sound_end");
        _effectTf.gameObject.SetActive(false);
        _viewTf.gameObject.SetActive(true);
    }

    private void loadedEffect(System.Object res, System.Object param)
    {
        // A failed load leaves the field null, so the next result with that code tries the load
        // again.
        if(res == null)
        {
            return;
        }

        GameObject par = res as GameObject;

        string effectName = param as string;

        if(effectName == effect_ui_occupy_shibai)
        {
            // Each instance is parented under the effect layer at its origin with unit scale and
            // shown at once, and it stays cached for later results.
            _shibaiEffect = UnityEngine.Object.Instantiate(par) as GameObject;
            _shibaiEffect.transform.parent = _effectTf;
            _shibaiEffect.transform.localPosition = Vector3.zero;
            _shibaiEffect.transform.localScale = Vector3.one;
            _shibaiEffect.gameObject.SetActive(true);
        }
        else if(effectName == effect_ui_occupy_shenli)
        {
            _shenliEffect = UnityEngine.Object.Instantiate(par) as GameObject;
            _shenliEffect.transform.parent = _effectTf;
            _shenliEffect.transform.localPosition = Vector3.zero;
            _shenliEffect.transform.localScale = Vector3.one;
            _shenliEffect.gameObject.SetActive(true);
        }
        else if(effectName == effect_ui_occupy_pingju)
        {
            _pingjuEffect = UnityEngine.Object.Instantiate(par) as GameObject;
            _pingjuEffect.transform.parent = _effectTf;
            _pingjuEffect.transform.localPosition = Vector3.zero;
            _pingjuEffect.transform.localScale = Vector3.one;
            _pingjuEffect.gameObject.SetActive(true);
        }

    }

    private int _nextWatchTime;

    private float _second;

    private bool _isWatchMode = false;

    /// <summary>
    /// Each time the accumulator reaches one second it is reset to zero rather than reduced by one.
    /// Overshoot past each second is therefore dropped, and the ten steps take slightly over ten
    /// seconds.
    /// </summary>
    void Update()
    {
        if(_nextWatchTime > 0)
        {
            _second += Time.deltaTime;
            if(_second >= 1.0f)
            {
                _second = 0;
                _nextWatchTime--;
                // After each step the label shows the remaining count, from 9 down to 0.
                _nextTimeLab.text = _nextWatchTime.ToString();
                if(_nextWatchTime == 0)
                {
                    // Watch mode is read before the window closes and state is reset, and only a
                    // player not in watch mode gets the team invite view afterwards.
                    _isWatchMode = TeamDungeonController.instance.isWatchMode;

                    closeWin();

                    FightUtil.fightEndBackToNormal();

                    UIUtil.getGameMode().changeState(GAME_STATE.NORMAL);

                    if (!_isWatchMode)
                    {
                        GameData.itn.mp.teamGaemData.inviteViewUI();
                    }

                    _isWatchMode = false;

                }
            }
        }

    }

    /// <summary>
    /// Exactly one label is enabled for results 0, 1 and 2: label 2, 1 and 0 respectively. Any
    /// other value hides all three.
    /// </summary>
    public void setResuleLab(int result)
    {
        _resultLab0.enabled = result == 2;
        _resultLab1.enabled = result == 1;
        _resultLab2.enabled = result == 0;
    }

    public void setPlayTimeLab()
    {
        _timeLab.text = string.Empty;
    }

    public void setNextWatchStartTimeLab()
    {
        _nextTimeLab.text = string.Empty;
    }

    public void refreshTopGrid()
    {
        int startNum = _topItems.Count;
        int endNum = 0;

        if (endNum > startNum)
        {
            for (int i = 0; i < endNum - startNum; i++)
            {
                GameObject GO = NGUITools.AddChild(_topgrid.gameObject, _topBottomItem);
                TopBottomItem nameCell = new TopBottomItem(GO);
                if (GO.GetComponent<Collider>() == null)
                {
                    NGUITools.AddWidgetCollider(GO);
                }
                _topItems.Add(nameCell);
                GO.SetActive(true);
            }
        }

        for (int i = 0; i < _topItems.Count; i++)
        {
            if (i < endNum)
            {
                _topItems[i].gameobject.SetActive(true);
            }
            else
            {
                _topItems[i].gameobject.SetActive(false);
            }
        }

        for (int i = 0; i < endNum; i++)
        {
            _topItems[i].setData();
        }

        _topgrid.repositionNow = true;
    }

    public void refreshBottomGrid()
    {
        int startNum = _bottomItems.Count;
        int endNum = 0;

        if (endNum > startNum)
        {
            for (int i = 0; i < endNum - startNum; i++)
            {
                GameObject GO = NGUITools.AddChild(_bottomgrid.gameObject, _topBottomItem);
                TopBottomItem nameCell = new TopBottomItem(GO);
                if (GO.GetComponent<Collider>() == null)
                {
                    NGUITools.AddWidgetCollider(GO);
                }
                _bottomItems.Add(nameCell);
                GO.SetActive(true);
            }
        }

        for (int i = 0; i < _bottomItems.Count; i++)
        {
            if (i < endNum)
            {
                _bottomItems[i].gameobject.SetActive(true);
            }
            else
            {
                _bottomItems[i].gameobject.SetActive(false);
            }
        }

        for (int i = 0; i < endNum; i++)
        {
            _bottomItems[i].setData();
        }

        _bottomgrid.repositionNow = true;
    }

    /// <summary>
    /// Every mid cell whose uid matches is switched, so duplicate entries for one player all show
    /// as followed.
    /// </summary>
    private void refreshViewGuanZhu(uint uid)
    {
        for (int i = 0; i < _midItems.Count; i++)
        {
            if(_midItems[i].uid == uid)
            {
                _midItems[i].setGuanZhuBtnState();
            }
        }
    }

    /* -------------------------
     * ResultHandlers
     * ------------------------*/

    private void onExitBtnClick(GameObject ob)
    {
        string str = "离开比赛将返回游戏主界面";

        // Buttons 0 and 1 are offered; only 0 leaves, and any other choice does nothing here.
        MessageBoxManager.instance.addMes(str, ExitBtnHandler, null, new int[] { 0, 1 });
    }

    private void ExitBtnHandler(int btn, object param)
    {
        if (btn == 0)
        {
            // Leaving sends Proto_MSG_PVP_CANCEL and then runs the same teardown as the countdown
            // end. It always leaves the team instead of opening the invite view.
            NetManager.instance.sendProto(1804, new Proto_MSG_PVP_CANCEL(),true);

            closeWin();

            FightUtil.fightEndBackToNormal();

            UIUtil.getGameMode().changeState(GAME_STATE.NORMAL);

            GameData.itn.mp.teamGaemData.leaveTeam();
        }
    }
}
