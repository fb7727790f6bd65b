/*
 * Presents the player's newly unlocked tanks one at a time in a popup, with a counter of how many
 * remain and a row of items filled from each unlock config's pts. Each click slides the current
 * card out, swaps in the next config and slides it back in; clicks during that animation are
 * ignored, and the window closes after the last one. The static checkOpen and checkOpen2 decide
 * when the popup may appear, with waitOpen recording a request that had to be postponed.
 */
using System;

public class TankUnlockUI : AutoCreateTankUnlockUI
{
    /// <summary>
    /// Static, and refilled by updateByModle each time the window opens.
    /// </summary>
    static TankUnlockConfig[] configs;
    int curIdx;

    TankFactoryEquipUI.TankPtItem[] ptItems;

    TankUnlockItem item;

    public override void initComponent()
    {
        base.initComponent();

        // Finds the grid's children named tankPt (1), tankPt (2) and so on, starting at 1.
        ptItems = UIUtil.createItemsByPreNameFormat<TankFactoryEquipUI.TankPtItem>(_tankPtGrid.transform, "tankPt ({0})", 1);

        item = UIUtil.createItem<TankUnlockItem>(_tankitem.transform);
        item.onMoveNext = onMoveNext;
        EventDelegate.Add(_clickBtn.onClick, onClick);

    }

    /// <summary>
    /// Runs when the card has moved out and before it moves back in, after onClick has advanced
    /// curIdx, so the items already show the next tank when it appears.
    /// </summary>
    private void onMoveNext()
    {
        for (int i = 0; i < ptItems.Length; i++)
        {
            ptItems[i].update(configs[curIdx].pts[0][i]);
        }
    }

    private void onClick()
    {
        if (item.isPlaying)
        {
            return;
        }
        // With three new tanks the counter opens at 2, then reads 1 and 0 on the next clicks, and
        // a fourth click finds no config and closes the window.
        curIdx++;
        TankUnlockConfig t = curIdx < configs.Length ? configs[curIdx] : null;

        if (t != null)
        {
            item.turnNext(t);
        }
        else
        {
            closeWin();
        }
        _count.text = (configs.Length - curIdx - 1).ToString();
    }

    public override void updateByModle(object initData)
    {
        // Opening the window answers any postponed request, so checkOpen2 stops reopening it.
        waitOpen = false;
        base.updateByModle(initData);

        configs = GameData.itn.mp.tankData.getNewTanks();

        if (configs.Length <= 0)
        {
            closeWin();
            return;
        }

        curIdx = 0;
        item.update(configs[curIdx]);
        _count.text = (configs.Length - 1).ToString();
        _count.gameObject.SetActive(configs.Length > 1);

        for (int i = 0; i < ptItems.Length; i++)
        {
            ptItems[i].update(configs[curIdx].pts[0][i]);
        }

        // Raises each UIPanel in the window by 300 depth so it draws over windows opened before.
        TransformUtil.getAllChildComponentDo<UIPanel>(transform, movePanelToTop, null);
        GameData.itn.mp.tankData.setAllTankReaded();
    }

    private void movePanelToTop(UIPanel panel, System.Object param)
    {
        panel.depth += 300;
    }

    public class TankUnlockItem : UIItemBase
    {
        UILabel _tankName;
        UILabel _weapon;
        UISprite _tankIcon;
        public UIWidget _widget;
        public TankUnlockConfig config;


        TweenPosition _tp;
        TweenAlpha _ta;

        const int moveRange = 300;
        public SimpleDelegate.Action onMoveNext;

        protected override void autoInitUI()
        {
            base.initUI();
            _tankName = transform.Find("tankName").GetComponent<UILabel>();
            _weapon = transform.Find("weapon").GetComponent<UILabel>();
            _tankIcon = transform.Find("tankIcon").GetComponent<UISprite>();
        }

        public bool isPlaying
        {
            get;
            private set;
        }

        protected override void initUI()
        {
            base.initUI();
            _widget = transform.GetComponent<UIWidget>();
            _tp = transform.GetComponent<TweenPosition>();
            _ta = transform.GetComponent<TweenAlpha>();
        }

        public void update(TankUnlockConfig config)
        {
            this.config = config;
            _widget.alpha = 1;
            _tankName.text = config.name;
            _tankIcon.spriteName = config.getTankIcon;
            _weapon.text = config.weaponType;
            // isPlaying stays true until the TimerUtil callback registered here runs
            // moveInFinished; onClick and turnNext ignore input until then.
            isPlaying = true;
            TimerUtil.instance.registRepeatFunc(moveInFinished, 1, 1);
        }

        public void turnNext(TankUnlockConfig next)
        {
            // The config is stored even when the call then returns, so moveOutFinished shows
            // whatever was passed last.
            this.config = next;

            if (next == null)
            {
                return;
            }

            if (isPlaying)
            {
                return;
            }

            moveOut();
        }

        private void moveIn()
        {
            _tp.from = new UnityEngine.Vector3(moveRange, 85); ;
            _tp.to = new UnityEngine.Vector3(0, 85);
            _tp.resetToPlay();

            _widget.alpha = 0;
            _ta.from = 0;
            _ta.to = 1;
            _ta.resetToPlay();

            TimerUtil.instance.registRepeatFunc(moveInFinished, _ta.duration + 1, 1);
        }


        /// <summary>
        /// Slides the card 300 units left while fading it out; when the timer fires,
        /// moveOutFinished refreshes the content, puts the card back at x 300, and moveIn slides it
        /// to the centre while fading in.
        /// </summary>
        private void moveOut()
        {
            isPlaying = true;
            _tp.from = new UnityEngine.Vector3(0, 85); ;
            _tp.to = new UnityEngine.Vector3(-moveRange, 85);
            _tp.resetToPlay();

            _widget.alpha = 1;
            _ta.from = 1;
            _ta.to = 0;
            _ta.resetToPlay();

            TimerUtil.instance.registRepeatFunc(moveOutFinished, _ta.duration, 1);
        }

        private void moveOutFinished()
        {
            if (onMoveNext != null)
            {
                onMoveNext();
            }
            update(config);
            transform.localPosition = new UnityEngine.Vector3(300, 85);
            moveIn();
        }

        private void moveInFinished()
        {
            isPlaying = false;
        }
    }

    static bool waitOpen;

    public static void checkOpen()
    {
        if (waitOpen)
        {
            return;
        }
        var data = GameData.itn.mp.tankData;
        var list = data.getNewTanks();
        if (list.Length <= 0)
        {
            return;
        }
        bool playerLoginDone = !TeamDungeonController.instance.isRuning;
        bool isUINone = UIManager.instance.openList.Count <= 0;
        bool isInTankFactoryUi = TankFactoryUI.instance != null ? TankFactoryUI.instance.gameObject.activeInHierarchy : false;

        // && binds tighter than ||, so the window opens when no team dungeon runs and no window is
        // open, or whenever the tank factory UI is active; otherwise the request waits for
        // checkOpen2.
        if (playerLoginDone && isUINone || isInTankFactoryUi)
        {
            UIManager.instance.loadWindow("pre_ui_tank_unlock_ui", null, null, null, true, true, 0.5f);
        }
        else
        {
            waitOpen = true;
        }
    }

    /// <summary>
    /// Takes an event so it can be registered as a listener. It only acts on a postponed request,
    /// and its first check passes when isFightState(GAME_STATE.NORMAL) is false. A failed check
    /// leaves waitOpen set for the next event.
    /// </summary>
    public static void checkOpen2(EventBase e)
    {
        if (!waitOpen)
        {
            return;
        }
        bool playerLoginDone = !GameModeController.instance.isFightState(GAME_STATE.NORMAL);
        bool isUINone = UIManager.instance.openList.Count <= 0;
        bool isInTankFactoryUi = TankFactoryUI.instance != null ? TankFactoryUI.instance.gameObject.activeInHierarchy : false;

        if (playerLoginDone && isUINone || isInTankFactoryUi)
        {
            UIManager.instance.loadWindow("pre_ui_tank_unlock_ui", null, null, null, true, true, 0.5f);
        }
    }
}
