/*
 * Builds and drives the tank factory screen: a tank tree laid out by a CircleView, level toggles,
 * three sub-panels (equip, skin, tail), an unlock panel and a floating button list. initComponent
 * builds one tree item per TankUnlockConfig. updateByModle refreshes the sub-panels, hides the
 * screen, requests the unlock list and sets _isWaitProto; the next update call then shows the
 * screen, binds every item to player data and selects the first tank at level 1. The selection
 * state (_curTreeItem, curLevel, curTank) is shared by tree clicks, level buttons and the panels,
 * and changes are broadcast through MvcEventDispatcher events. Unlocking goes through UnlockPanel,
 * whose request is answered in unlockOk.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;


[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class TankFactoryUI : AutoCreateTankFactoryUI
{
    /// <summary>
    /// Assigned in initComponent, so it refers to the most recently initialized screen.
    /// </summary>
    public static TankFactoryUI instance;


    /// <summary>
    /// Config drawn by the model view; taken from the selected item's data.tankConfigs at index
    /// curLevel - 1, and cleared by close.
    /// </summary>
    public TankConfig curTank;

    private TankFactoryUI.TankTreeItem _curTreeItem;
    private int _curSkinId;

    /// <summary>
    /// 1-based level; selectLevel stores idx + 1, so level button 0 gives curLevel 1.
    /// </summary>
    public int curLevel { get; private set; }

    /// <summary>
    /// Holds one item per TankUnlockConfig in config order, so index i matches configs[i], and
    /// index 0 is the default selection in update.
    /// </summary>
    private List<TankFactoryUI.TankTreeItem> _tankTreeItems = new List<TankTreeItem>();

    public UIButton[] _levelBtns;
    public UIToggle[] _levelTogs;

    private UIButton[] _mainBtns;
    public UIToggle[] _mainTogs;

    /// <summary>
    /// Only valid while a tree item is selected; after close _curTreeItem is null.
    /// </summary>
    public TankUnlockConfig curTreeConfig { get { return _curTreeItem.config; } }

    private TankModelItem _tankModelItem;
    private TweenPosition _gridTP;

    public TankFactoryEquipUI equipUI;
    public TankFactorySkinUI skinUI;
    public TankFactoryTailUI tailUI;
    public TankFactoryUI.BtnLst btnLst;
    public TankFactoryUI.UnlockPanel unlockPanel;

    private CoinDiamondView coinDiamondView;

    /// <summary>
    /// Set by updateByModle and consumed by update, so update's body runs once per updateByModle.
    /// </summary>
    bool _isWaitProto = false;

    //和框架中initComponent一个性质，切界面只调用一次
    public override void initComponent()
    {
        base.initComponent();
        instance = this;
        // The template item is kept hidden; visible items come from CreateItemByCount below.
        _tankTreeItemPre.SetActive(false);
        // Level buttons are found by numbered child names starting at 1 and all share
        // btnClickHandler, which tells them apart through UIButton.current.
        _levelBtns = UIUtil.getButtonsByPreNameFormat(_tankTreeLevelTogGrid.transform, "-levelTog ({0})", 1, new EventDelegate(btnClickHandler));
        _levelTogs = new UIToggle[_levelBtns.Length];
        for (int i = 0; i < _levelBtns.Length; i++)
        {
            _levelTogs[i] = _levelBtns[i].GetComponent<UIToggle>();
        }
        _mainBtns = UIUtil.getButtonsByPreNameFormat(_mainTogGrid.transform, "-mainTog ({0})", 1, new EventDelegate(btnClickHandler));
        _mainTogs = new UIToggle[_mainBtns.Length];
        for (int i = 0; i < _mainBtns.Length; i++)
        {
            _mainTogs[i] = _mainBtns[i].GetComponent<UIToggle>();
        }
        _tankModelItem = UIUtil.createItem<TankModelItem>(_tankModel.transform);

        _gridTP = _tankTreeGrid.GetComponent<TweenPosition>();


    
        TankUnlockConfig[] configs = GameData.itn.cfg.getAllTankUnlockConfigs();

        // Creates exactly configs.Length items, which keeps the index pairing used in the loop
        // below.
        UIUtil.CreateItemByCount<TankTreeItem>(configs.Length, _tankTreeItems, _tankTreeGrid.gameObject, _tankTreeItemPre);

        for (int i = 0; i < configs.Length; i++)
        {
            _tankTreeItems[i].updateByConfig(configs[i]);
        }
        for (int i = 0; i < _tankTreeItems.Count; i++)
        {
            _tankTreeItems[i].onTreeItemClick = onTreeItemClick;
        }

        // The screen stays hidden until update shows it.
        base.gameObject.SetActive(false);

        // Children are added in config order, and reposition runs only after every child and both
        // end points are set.
        CircleView cv = _tankTreeView.gameObject.AddComponent<CircleView>();

        for (int i = 0; i < _tankTreeItems.Count; i++)
        {
            cv.addChild(_tankTreeItems[i].transform);
        }
        cv.topPoint = _tankTreeView.transform.Find("top");
        cv.botPoint = _tankTreeView.transform.Find("bot");
        cv.reposition();


        btnLst = UIUtil.createItem<TankFactoryUI.BtnLst>(transform.Find("btnLst"));

        equipUI = new TankFactoryEquipUI();
        equipUI.initTransform(_equipPanel.transform);

        skinUI = new TankFactorySkinUI();
        skinUI.initTransform(_skinPanel.transform);

        tailUI = new TankFactoryTailUI();
        tailUI.initTransform(_tailPanel.transform);

        unlockPanel = UIUtil.createItem<TankFactoryUI.UnlockPanel>(_unlock.transform);

        coinDiamondView = UIUtil.createItem<CoinDiamondView>(_coinDiamondView.transform);
    }

    //和框架中initComponent一个性质, 界面只调用一次
    public override void initEvent()
    {
        base.initEvent();
        // A click on the background broadcasts the close event so any open button list hides.
        EventDelegate.Add(_bgCollider.onClick, closeButtonList);
        
        // Replies with id 915 are routed to unlockOk, which casts them to the unlock result
        // message.
        NetManager.instance.registProtoCallback(915u, unlockOk);
    }

    /// <summary>
    /// Does nothing unless updateByModle has set the wait flag. Items without data are bound to the
    /// player's tank data by tankTreeId, while bound items are refreshed from the data object they
    /// already hold.
    /// </summary>
    public void update()
    {
        if (!_isWaitProto)
        {
            return;
        }
        _isWaitProto = false;
        base.gameObject.SetActive(true);
        for (int i = 0; i < _tankTreeItems.Count; i++)
        {
            if (_tankTreeItems[i].data == null)
            {
                PlayerTankData data = GameData.itn.mp.tankData.getTankDataById(_tankTreeItems[i].config.tankTreeId);
                _tankTreeItems[i].updateByData(data);
            }
            else
            {
                _tankTreeItems[i].refresh();
            }
        }

        // The default selection is the first tree item at level 1; selectLevel(0) then sets
        // curTank from that item's first config.
        _curTreeItem = _tankTreeItems[0];
        curLevel = 1;
        updateTankModel();

        selectPanel(0);
        selectLevel(0);

        // Replays the click handling for the current item through TimerUtil, which adds the
        // toggle, grid tween and unlock panel update that selectLevel alone does not do.
        TimerUtil.instance.registRepeatFunc(resetChooseItem, 0.3f, 1);
    }

    void resetChooseItem()
    {
        onTreeItemClick(_curTreeItem);
    }

    /// <summary>
    /// Clearing the selection means curTreeConfig and the item-based paths have nothing to use
    /// until update selects again.
    /// </summary>
    public override void close()
    {
        base.closeWin();
        _curTreeItem = null;
        curTank = null;
    }

    /// <summary>
    /// Code 1 refreshes the selected item, hides the unlock panel and requests the unlock list
    /// again; code 2 shows a tooltip; any other code is ignored. It assumes _curTreeItem is still
    /// the item the unlock was sent for.
    /// </summary>
    void unlockOk(ProtoDataClass msg)
    {
        Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET ret = msg as Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET;
        switch (ret.code)
        {
            case 1:
                _curTreeItem.refresh();
                unlockPanel.SetActive(false);
                NetManager.instance.sendProto(917u, new Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST(), true);
                break;
            case 2:
                ToolTipManager.instance.showNormalMes("钻石不足");
                break;
        }
    }

    private void closeButtonList()
    {
        // BtnLst listens for this event and hides itself.
        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    /// <summary>
    /// Keeps the current level when switching tanks: with curLevel 3 the new curTank is
    /// tankConfigs[2]. The item's data must already be bound, which update does.
    /// </summary>
    private void onTreeItemClick(TankTreeItemBase itemBase)
    {
        TankTreeItem item = itemBase as TankTreeItem;
        _curTreeItem = item;
        item.tog.value = true;

        curTank = item.data.tankConfigs[curLevel - 1];
        updateTankModel();
        doGridTween();

        if (unlockPanel != null)
        {
            unlockPanel.update(item);
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("tank_equip_update_pt_view"));
        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    /// <summary>
    /// dy is the vertical world distance from the clicked item to the second level button, and the
    /// grid tweens by dy so the item lines up with that button. For example, a button at y 0.2 and
    /// an item at y -0.5 give dy 0.7, and the grid moves up 0.7.
    /// </summary>
    void doGridTween()
    {
        float dy = _levelBtns[1].transform.position.y - _curTreeItem.transform.position.y;
        _gridTP.from = _gridTP.transform.position;
        _gridTP.to = _gridTP.from + new Vector3(0, dy);
        _gridTP.worldSpace = true;
        _gridTP.resetToPlay();
    }


    /// <summary>
    /// idx 0 shows equip, 1 skin and 2 tail; _mainTogs[idx] must exist.
    /// </summary>
    public void selectPanel(int idx)
    {
        _mainTogs[idx].value = true;
        equipUI.SetActive(idx == 0);
        skinUI.SetActive(idx == 1);
        tailUI.SetActive(idx == 2);
    }

    public override void updateByModle(object initData)
    {
        // The flag is set before the request so that update shows the screen only after this
        // refresh; the screen stays hidden until then.
        _isWaitProto = true;
        base.updateByModle(initData);
        coinDiamondView.updateByModle();
        base.gameObject.SetActive(false);

        equipUI.updateByModle();
        skinUI.updateByModle();
        tailUI.updateByModel();
        NetManager.instance.sendProto(917u, new Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST(), true);
    }

    protected override void btnClickHandler()
    {
        // Both index lookups run for any non-close button, and the button list is closed after
        // every click, the close button included.
        if (UIButton.current == _closeBtn)
        {
            close();
        }
        else
        {
            int idx = CollectionUtil.getIndexOfInArray<UIButton>(_levelBtns, UIButton.current);
            if (idx >= 0)
            {
                selectLevel(idx);
                // Repeats the curTank assignment from selectLevel, which already used the same
                // index.
                curTank = _curTreeItem.data.tankConfigs[idx];
                MvcEventDispatcher.instance.dispatch(new EventBase("tank_equip_update_pt_view"));
            }
            idx = CollectionUtil.getIndexOfInArray<UIButton>(_mainBtns, UIButton.current);
            if (idx >= 0)
            {
                selectPanel(idx);
            }
        }
        closeButtonList();
    }

    //更新坦克模型
    public void updateTankModel()
    {
        int layer = LayerMask.NameToLayer("UI1");
        if (curTank != null)
        {
            // Nothing is drawn while curTank is null, as on a first open before any selection.
            _tankModelItem.update(curTank, skinUI.curSkinId, layer, 3000);
        }
    }

    /// <summary>
    /// idx is 0-based; curTank is only changed when an item is selected, and equipUI receives the
    /// 1-based level.
    /// </summary>
    public void selectLevel(int idx)
    {
        curLevel = idx + 1;
        _levelTogs[idx].value = true;
        if (_curTreeItem != null)
        {
            curTank = _curTreeItem.data.tankConfigs[idx];
        }
        updateTankModel();
        MvcEventDispatcher.instance.dispatch(new EventBase("tank_equip_update_pt_view"));
        //切换换装界面
        if (equipUI != null)
        {
            equipUI.selectLevel(idx + 1);
        }

    }

    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class TankTreeItem : TankTreeItemBase
    {
        /// <summary>
        /// Re-applies updateByData with the item's current data; does nothing for an unbound item.
        /// </summary>
        public void refresh()
        {
            if (data != null)
            {
                updateByData(data);
            }
        }
    }

    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public struct TankTreePt
    {
        public int id;
        public string location;
        public string weaponType;

        public TankTreePt(int id, string localtion, string weaponType)
        {
            this.id = id;
            location = localtion;
            this.weaponType = weaponType;
        }
    }

    /// <summary>
    /// Shows the unlock conditions of a locked tank and sends the unlock request once the player
    /// confirms.
    /// </summary>
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class UnlockPanel : UIItemBase
    {
        private UIButton _unlockTankTreeBtn;
        private GameObject _conditions;
        private UISprite _coinIcon;
        private UISprite _diamondIcon;
        private UISprite _rankIcon;
        private UISprite _levelIcon;
        private UILabel _coinCost;
        private UILabel _diamondCost;
        private UILabel _rankCondition;
        private UILabel _levelCondition;

        private TankUnlockConfig config;

        protected override void autoInitUI()
        {
            base.initUI();

            _unlockTankTreeBtn = transform.Find("_unlockTankTreeBtn").GetComponent<UIButton>();
            _conditions = transform.Find("conditions").gameObject;
            _coinIcon = transform.Find("conditions/coinIcon").GetComponent<UISprite>();
            _diamondIcon = transform.Find("conditions/diamondIcon").GetComponent<UISprite>();
            _rankIcon = transform.Find("conditions/rankIcon").GetComponent<UISprite>();
            _levelIcon = transform.Find("conditions/levelIcon").GetComponent<UISprite>();
            _coinCost = transform.Find("conditions/coinCost").GetComponent<UILabel>();
            _diamondCost = transform.Find("conditions/diamondCost").GetComponent<UILabel>();
            _rankCondition = transform.Find("conditions/rankCondition").GetComponent<UILabel>();
            _levelCondition = transform.Find("conditions/levelCondition").GetComponent<UILabel>();
        }

        protected override void autoInitEvent()
        {
            base.initEvent();

            EventDelegate.Add(this._unlockTankTreeBtn.onClick, this.btnClickHandler);
        }

        protected virtual void btnClickHandler()
        {
            if (UIButton.current == this._unlockTankTreeBtn)
            {
                onUnlockClick();
                return;
            }
        }


        /// <summary>
        /// The panel is visible only for locked tanks. Every condition widget is hidden first, then
        /// each [kind, amount] pair enables its own icon and label and takes the next row.
        /// </summary>
        public void update(TankTreeItem item)
        {
            config = item.config;
            SetActive(!item.data.isUnlocked);

            if (item.data.isUnlocked == false)
            {
                // dmd records whether any condition is a diamond cost; allState turns false as
                // soon as any condition is unmet.
                bool dmd = false;
                bool allState = true;
                TransformUtil.setActives(false, new Component[] { _coinIcon, _diamondIcon, _rankIcon, _levelIcon, _diamondCost, _coinCost, _rankCondition, _levelCondition });
                int[][] cond = config.unlockCondition;
                int row = 0;

                for (int i = 0; i < cond.Length; i++)
                {
                    int conKind = cond[i][0];
                    int conNum = cond[i][1];
                    bool state = false;
                    UILabel conLbl = null;
                    UISprite conIcon = null;

                    //完成进度状态判断开始
                    switch (conKind)
                    {
                        case (int)UnlockConditionType.PLAYER_LEVEL:
                            int playerScore = GameData.itn.mp.role.score;
                            // The player's level is the id of the military rank config that
                            // matches the current score.
                            int playerLevel = GameData.itn.cfg.getMilitaryRankConfigByScore(playerScore).id;
                            TransformUtil.setActives(true, new Component[] {  _levelCondition, _levelIcon });
                            state = playerLevel >= conNum;
                            conLbl = _levelCondition;
                            conIcon = _levelIcon;
                            if(state)
                            {
                                _levelCondition.text = string.Format("已达到{0}级", conNum);
                            }
                            else
                            {
                                _levelCondition.text = conNum + "级解锁";
                            }
                            break;
                        case (int)UnlockConditionType.TANK_RANK:
                            int rankLv = GameData.itn.mp.role.technicalRank;
                            TechnicalRankConfig trr;
                            TransformUtil.setActives(true, new Component[] { _rankIcon, _rankCondition});
                            // conNum is looked up as a technical rank config id, and the condition
                            // is met when the player's technicalRank is at least that config's id.
                            trr = GameData.itn.cfg.getTechnicalRankConfigByid(conNum);
                            _rankCondition.text = trr.name;
                            _rankIcon.spriteName = trr.iconName;
                            state = rankLv >= trr.id;
                            conLbl = _rankCondition;
                            conIcon = _rankIcon;
                            if (state)
                            {
                                _rankCondition.text = string.Format("已达到{0}", trr.name);
                            }
                            else
                            {
                                _rankCondition.text = trr.name + "解锁";
                            }
                            break;
                        case (int)UnlockConditionType.DIAMOND_COST:                    //红钻//
                            dmd = true;
                            int diamonds = GameData.itn.mp.diamond;
                            state = diamonds >= conNum;
                            TransformUtil.setActives(true, new Component[] { _diamondIcon, _diamondCost });
                            _diamondCost.text = conNum.ToString();
                            conLbl = _diamondCost;
                            conIcon = _diamondIcon;
                            break;
                    }

                    // Only the known kinds set a label and icon; an unknown kind gets no row and,
                    // since state stays false, counts as unmet.
                    if (conLbl && conIcon)
                    {
                        // Centers icon plus label on each row: a label 80 wide and an icon 30 wide
                        // give dw 120, so the icon sits at x -60 and the label at -60 + 30 + 10 =
                        // -20; each row is 45 units above the previous one.
                        int dw = conLbl.width + conIcon.width + 10;
                        conLbl.color = state ? Color.green : UIUtil.calColor6(0xFFC62D);
                        conIcon.transform.localPosition = new Vector3(dw * -0.5f, row * 45);
                        conLbl.transform.localPosition = new Vector3(conIcon.transform.localPosition.x + conIcon.width + 10, row * 45);
                        row++;
                    }

                    if (!state)
                    {
                        allState = false;
                    }
                }

                // The unlock button appears only when there is a diamond cost, and it is enabled
                // and shown with the active sprite only when every condition is met.
                _unlockTankTreeBtn.gameObject.SetActive(dmd);

                _unlockTankTreeBtn.normalSprite = allState ? "btn_Style1Yellow" : "btn_Style1Gray";

                _unlockTankTreeBtn.enabled = allState;

                // Without the button, the condition block is moved 32 units down.
                _conditions.transform.localPosition = dmd ? Vector3.zero : new Vector3(0, -32f);

            }
        }

        /// <summary>
        /// Checks the conditions again at click time and does nothing when there are none. Any
        /// unmet condition shows a tooltip and stops the unlock; otherwise a confirmation showing
        /// the diamond cost is opened, and its result goes to sureUnluckTankTree.
        /// </summary>
        public void onUnlockClick()
        {
            int[][] cond = config.unlockCondition;

            if (cond == null || cond.Length == 0)
            {
                return;
            }

            bool allState = true;

            // Holds the diamond cost shown in the confirmation; it stays 0 when there is no
            // diamond condition.
            int diamond = 0;

            for (int i = 0; i < cond.Length; i++)
            {
                int conKind = cond[i][0];
                int conNum = cond[i][1];

                //完成进度状态判断
                switch (conKind)
                {
                    case (int)UnlockConditionType.PLAYER_LEVEL:
                        int playerScore = GameData.itn.mp.role.score;
                        int playerLevel = GameData.itn.cfg.getMilitaryRankConfigByScore(playerScore).id;
                        if (playerLevel < conNum)
                        {
                            allState = false;
                        }
                        if(allState==false)
                        {
                            ToolTipManager.instance.showNormalMes("达到等级自动解锁");
                        }
                        break;
                    case (int)UnlockConditionType.TANK_RANK:
                        int rankLv = GameData.itn.mp.role.technicalRank;
                        // Unlike update, this compares technicalRank directly with conNum.
                        if (rankLv < conNum)
                        {
                            allState = false;
                        }
                        if (allState == false)
                        {
                            ToolTipManager.instance.showNormalMes("达到段位自动解锁");
                        }
                        break;
                    case (int)UnlockConditionType.DIAMOND_COST:                    //红钻//
                        int diamonds = GameData.itn.mp.diamond;
                        diamond = conNum;
                        if (diamonds < conNum)
                        {
                            allState = false;
                        }
                        if (allState == false)
                        {
                            ToolTipManager.instance.showNormalMes("钻石不足");
                        }
                        break;
                }
            }

            if (allState)                //条件允许，解锁转动//                  
            {
                string str = string.Format("确定花费{0}钻石进行解锁吗？", diamond);

                ToolTipManager.instance.showGameTipFrameHaveReturn(str, UIWidget.Pivot.Center, "确定", sureUnluckTankTree);

            }
        }

        /// <summary>
        /// A result of 0 or less is treated as cancel; otherwise the unlock request is sent with id
        /// 914, the tank tree id is stored as curUnlockId, and the reply is handled in unlockOk.
        /// </summary>
        public void sureUnluckTankTree(int res)
        {
            if (res <= 0)
            {
                return;
            }
            NetManager.instance.sendProto(914u, new Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK(config.tankTreeId), true);
            GameData.itn.mp.tankData.curUnlockId = config.tankTreeId;
        }
    }

    /// <summary>
    /// A single button list that is moved under whichever item opens it. It opens on
    /// "button_list_open" with that item as the parameter and closes on "button_list_close"; each
    /// click dispatches an event carrying currentObj and then hides the list.
    /// </summary>
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class BtnLst : UIItemBase
    {

        private UIGrid _grid;
        private UIButton _info;
        private UIButton _upgrade;
        private UIButton _puton;
        private UIButton _putoff;

        /// <summary>
        /// The item the list is attached to, or null while it is hidden.
        /// </summary>
        public UIItemBase currentObj = null;

        /// <summary>
        /// Collected once in initUI and replayed each time the list is shown.
        /// </summary>
        private List<TweenScale> _btnLstTweens;

        protected override void autoInitUI()
        {
            base.initUI();
            _grid = transform.Find("grid").GetComponent<UIGrid>();
            _info = transform.Find("grid/info").GetComponent<UIButton>();
            _upgrade = transform.Find("grid/upgrade").GetComponent<UIButton>();
            _puton = transform.Find("grid/puton").GetComponent<UIButton>();
            _putoff = transform.Find("grid/putoff").GetComponent<UIButton>();
        }

        protected override void autoInitEvent()
        {
            base.initEvent();

            EventDelegate.Add(this._info.onClick, this.btnClickHandler);
            EventDelegate.Add(this._upgrade.onClick, this.btnClickHandler);
            EventDelegate.Add(this._puton.onClick, this.btnClickHandler);
            EventDelegate.Add(this._putoff.onClick, this.btnClickHandler);
        }

        protected virtual void btnClickHandler()
        {
            if (UIButton.current == this._info)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_click_info", currentObj));
            }
            else if (UIButton.current == this._upgrade)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_click_up_grade", currentObj));
            }
            else if (UIButton.current == this._puton)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_click_put_on", currentObj));
            }
            else if (UIButton.current == this._putoff)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_click_put_off", currentObj));
            }
            hideBtnLst();
        }

        protected override void initUI()
        {
            base.initUI();
            TransformUtil.getAllChildComponent<TweenScale>(transform, ref _btnLstTweens);
            SetActive(false);
        }

        protected override void initEvent()
        {
            base.initEvent();
            //（框架）监听打开或者隐藏按钮列表的框架消息
            MvcEventDispatcher.instance.addEventListener("button_list_open", showBtnLst, false);
            MvcEventDispatcher.instance.addEventListener("button_list_close", hideBtnLst, false);
        }

        /// <summary>
        /// Acts as a toggle: opening for the item that already owns the list just hides it, and a
        /// null or non-UIItemBase parameter also just hides it.
        /// </summary>
        private void showBtnLst(EventBase e)
        {
            object portData = (e as EventSimpleParam).objParams;
            UIItemBase curObj = portData as UIItemBase;

            // Compared before hideBtnLst clears currentObj.
            bool wait = currentObj == curObj;

            hideBtnLst();

            if (wait)
            {
                return;
            }

            if (curObj == null)
            {
                return;
            }

            currentObj = curObj;
            // Reparenting before addDepth puts the list's own widgets under currentObj, so they
            // are raised together with the item.
            transform.parent = currentObj.transform;
            transform.localPosition = Vector3.zero;
            updateButtons();
            _grid.repositionNow = true;

            addDepth(true);

            SetActive(true);

            for (int i = 0; i < _btnLstTweens.Count; i++)
            {
                _btnLstTweens[i].resetToPlay();
            }
        }

        /// <summary>
        /// Shifts the depth of every widget under currentObj by 1000, up or down; hideBtnLst undoes
        /// a show, so a depth of 5 becomes 1005 and then goes back to 5.
        /// </summary>
        void addDepth(bool isAdd)
        {
            List<UIWidget> widgets = new List<UIWidget>();
            TransformUtil.getAllChildComponent<UIWidget>(currentObj.transform, ref widgets);
            for (int i = 0; i < widgets.Count; i++)
            {
                widgets[i].depth += 1000 * (isAdd ? 1 : -1);
            }
        }

        /// <summary>
        /// Equip items choose put on or put off from isEquiped and info or upgrade from canUpgrade.
        /// Skins and tails show put on for state 0 and put off for state 1, and a tail without data
        /// counts as state 0. Other item types keep the previous button set.
        /// </summary>
        private void updateButtons()
        {
            if (currentObj is TankEquipItem)
            {
                TankEquipItem equipItem = currentObj as TankEquipItem;
                _puton.gameObject.SetActive(!equipItem.data.isEquiped);
                _putoff.gameObject.SetActive(equipItem.data.isEquiped);
                _info.gameObject.SetActive(!equipItem.data.canUpgrade);
                _upgrade.gameObject.SetActive(equipItem.data.canUpgrade);
            }
            else if (currentObj is TankFactorySkinUI.SkinItem)
            {
                TankFactorySkinUI.SkinItem skinItem = currentObj as TankFactorySkinUI.SkinItem;
                _puton.gameObject.SetActive(skinItem.data.curState == 0);
                _putoff.gameObject.SetActive(skinItem.data.curState == 1);
                _info.gameObject.SetActive(false);
                _upgrade.gameObject.SetActive(false);
            }
            else if (currentObj is TankFactoryTailUI.TailItem)
            {
                TankFactoryTailUI.TailItem TailItem = currentObj as TankFactoryTailUI.TailItem;
                _puton.gameObject.SetActive(TailItem.data == null || TailItem.data.curState == 0);
                _putoff.gameObject.SetActive(TailItem.data != null && TailItem.data.curState == 1);
                _info.gameObject.SetActive(false);
                _upgrade.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The optional parameter lets this method serve both as an event listener and as a direct
        /// call; depth is lowered only while an item is attached.
        /// </summary>
        private void hideBtnLst(EventBase e = null)
        {
            if (currentObj != null)
            {
                addDepth(false);
            }
            currentObj = null;
            SetActive(false);
        }


    }

}
