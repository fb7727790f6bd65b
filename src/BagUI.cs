/*
 * Drives a bag window with five pages of owned goods plus a crafting panel and an element detail
 * popup, all wired through the shared MvcEventDispatcher. A tab click or an external updateByModle
 * call sets _curIndex and calls updateBag, which fills pooled BagItem cells from BagManager lists.
 * Page 4 also shows MakeSystemUI, which reads element counts from BoxSystemManager and draws
 * recipe slots and element grids. The nested item classes do not call BagUI directly: they
 * dispatch string events ("maeksytem_open_elementUI", "makesystem_udpate_curSkin",
 * "makesytem_to_skin"), and listeners registered in initComponent and MakeSystemUI.initEvent
 * redraw the matching panel. Each listener casts the event payload to int, so dispatchers must
 * send a boxed int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
/// <summary>
/// 背包系统的UI
/// </summary>
public class BagUI : WindowBase
{
    //-------------1.物品ui相关--------------//
    private List<UIButton> _btnLst = new List<UIButton>();
    /// <summary>
    /// Toggles are indexed by page number minus one, so this list must hold at least five entries
    /// in the same order as _btnLst for updateBag to highlight the right tab.
    /// </summary>
    private List<UIToggle> _toggleLst = new List<UIToggle>();
    private UIGrid _goodsgGrid;
    private GameObject _goodsPre;
    private UIButton _zuanshiInfoBtn;
    private UIButton _goGetBtn;
    private UILabel _diamondCount;
    /// <summary>
    /// Current page number, 1 to 5; 4 is the crafting page, and OnDisable resets it to 1 so each
    /// reopen starts on the first page.
    /// </summary>
    private int _curIndex = 1;
    /// <summary>
    /// Pool of grid cells reused across page switches; updateBag grows it through
    /// UIUtil.CreateItemByCount and then writes one Goods per cell.
    /// </summary>
    private List<BagItem> itemLst = new List<BagItem>();
    //--------------2.01.制作系统相关--------//
    private MakeSystemUI _makeSystemUI;

    //--------------3.神秘盒子相关-------------------//
    private ElementMessageUI _elementMessageUI;

    public override void initComponent()
    {
        base.initComponent();

        // The tab buttons and toggles come from the same parent, so a button's index in _btnLst is
        // the key btnHandler switches on.
        _btnLst = TransformUtil.getComponentsInChildrenAndSelfRevert<UIButton>(_transform.Find("top/togGrid"));
        _toggleLst = TransformUtil.getComponentsInChildrenAndSelfRevert<UIToggle>(_transform.Find("top/togGrid"));

        // Every tab shares btnHandler, which tells them apart through UIButton.current.
        for (int i = 0; i < _btnLst.Count; i++)
        {
            EventDelegate.Add(_btnLst[i].onClick, new EventDelegate.Callback(btnHandler));
        }

        _goodsgGrid = _transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        // The cell template is moved out of the grid and hidden so grid repositioning ignores it
        // while it stays available to clone.
        _goodsPre = _transform.Find("Scroll View/Grid/goodsPre").gameObject;
        _goodsPre.transform.parent = this._transform;
        _goodsPre.SetActive(false);
        _diamondCount = _transform.Find("zhuanshiShuliang").GetComponent<UILabel>();
        _zuanshiInfoBtn = _transform.Find("zhuanshiBtn").GetComponent<UIButton>();
        _goGetBtn = _transform.Find("goGetBtn").GetComponent<UIButton>();
        // Hidden until updateBag finds an empty page that offers a way to get goods.
        _goGetBtn.gameObject.SetActive(false);
        // Also routed to btnHandler; its index in _btnLst is -1, so no switch case matches and the
        // click does nothing there.
        EventDelegate.Add(_zuanshiInfoBtn.onClick, new EventDelegate.Callback(btnHandler));
        EventDelegate.Add(_goGetBtn.onClick, new EventDelegate.Callback(btnHandler));
        // GetSkinUI dispatches this event with page 3 after a crafted skin is taken to equipping.
        MvcEventDispatcher.instance.addEventListener("makesytem_to_skin", this.openMakeSkin);
        //--------------2.01.制作系统相关--------//
        _makeSystemUI = new MakeSystemUI();
        // The crafting panel lives under this window and starts hidden; updateBag shows it only on
        // page 4.
        _makeSystemUI.initTransform(this._transform.Find("baoxiangPanel"));
        _makeSystemUI.SetActive(false);

        //--------------3.神秘盒子相关--------//
        _elementMessageUI = new ElementMessageUI();
        _elementMessageUI.initTransform(base.transform.Find("elementMessageModel"));
        _elementMessageUI.SetActive(false);
        // Fired by BagItem, CompoundElementItem and ElementItem icon clicks with an element id
        // payload.
        MvcEventDispatcher.instance.addEventListener("maeksytem_open_elementUI", openElementMessageUI);
    }

    private void btnHandler()
    {
        // The go-get button acts on whichever page is current when its empty-page label was set.
        if (UIButton.current == _goGetBtn)
        {
            //前往获取菜单
            switch (_curIndex)
            {
                case 1:
                    //黑麦商城
                    UIManager.instance.loadWindow("pre_ui_store_ui", _curIndex);
                    closeWin();
                    break;
                case 2:
                    //最终龙卷商城
                    UIManager.instance.loadWindow("pre_ui_store_ui", _curIndex);
                    closeWin();
                    break;
                case 3:
                    //制作系统的蛋
                    this._curIndex = 4;
                    this.updateBag(_curIndex);
                    break;
                // On the crafting page the go-get button does nothing.
                case 4:
                    //制作系统的元素
                    break;
            }
            return;
        }

        // The tab index maps to page index + 1, except index 3, which goes through openBoxPage so
        // the element list is also requested.
        switch (_btnLst.IndexOf(UIButton.current))
        {
            case 0:
                this._curIndex = 1;
                updateBag(this._curIndex);
                break;
            case 1:
                this._curIndex = 2;
                updateBag(this._curIndex);
                break;
            case 2:
                this._curIndex = 3;
                updateBag(this._curIndex);
                break;
            case 3:
                //--------------2.01.制作系统相关--------//
                openBoxPage();
                break;
            case 4:
                this._curIndex = 5;
                updateBag(this._curIndex);
                break;
        }
    }

    /// <summary>
    /// Lets other code drive the window: an int 1 redraws the current page and an int 4 opens the
    /// crafting page; any other value or non-int data is ignored.
    /// </summary>
    public override void updateByModle(object initData)
    {
        if (initData is int)
        {
            int tp = (int)initData;
            switch (tp)
            {
                case 1:
                    this.updateBag(_curIndex);
                    break;
                case 4:
                    this.openBoxPage();
                    break;
            }
        }
    }

    private void openBoxPage()
    {
        // The element list is requested from the server before the panel is drawn, so the first
        // draw uses the element counts already held locally; the reply's chain draws it again.
        _curIndex = 4;
        BoxSystemManager.instance.sendGetItemProto();
        this._makeSystemUI.SetActive(true);
        this.updateBag(this._curIndex);
    }
    /// <summary>
    /// 选择更新的背包类型
    /// </summary>
    /// <param name="type"></param>
    public void updateBag(int type)
    {
        // Refreshes the diamond label, crafting panel, toggle state and goods grid for the given
        // page; the type decides which goods are listed while _curIndex alone decides whether the
        // crafting panel shows.
        this.updateDiamond();
        //材料合成打开
        this._makeSystemUI.SetActive(this._curIndex == 4);
        if (_curIndex == 4) {
            _makeSystemUI.updateByData(null);
            // Keeps the fourth tab highlighted while the crafting panel is open.
            this._toggleLst[3].value = true;
            
        }

        //更新toggle选择
        this._toggleLst[type - 1].value = true;
        // Selects the page's toggle first; a type outside 1 to 5 indexes past the toggle list.
        List<Goods> needUpdateLst = null;
        // Page 5 lists goods outside the skin types; pages 1 to 4 pass the page number as the skin
        // type.
        if (type == 5)
        {
            needUpdateLst = BagManager.instance.getOtherGoods();
        }
        else
        {
            needUpdateLst = BagManager.instance.getDataBySkinType(type);
        }

        // Cleared on every redraw so a button shown for an earlier empty page does not stay
        // visible.
        this._goGetBtn.gameObject.SetActive(false);

        // For an empty or null list only pages 1 to 3 show the go-get button; the labels are
        // written in every empty case.
        if (needUpdateLst == null || needUpdateLst.Count <= 0)
        {
            string btnMessage = string.Empty;
            string conMessge = string.Empty;
            switch (type)
            {
                case 1:
                    _goGetBtn.gameObject.SetActive(true);
                    btnMessage = "商城购买";
                    conMessge = GameData.itn.cfg.getLanguageTip(329);
                    break;
                case 2:
                    _goGetBtn.gameObject.SetActive(true);
                    btnMessage = "商城购买";
                    conMessge = GameData.itn.cfg.getLanguageTip(330);
                    break;
                case 3:
                    _goGetBtn.gameObject.SetActive(true);
                    btnMessage = "背包合成";
                    conMessge = GameData.itn.cfg.getLanguageTip(331);
                    break;
                // The crafting page leaves both labels empty and the button hidden.
                case 4:
                    btnMessage = string.Empty;
                    break;
                // Page 5 gets a button message but leaves the content message empty, and the
                // button stays hidden.
                default:
                    btnMessage = "没有该类型物品，请前往商城购买";
                    break;
            }


            // Both labels are children of the go-get button, so they hide together with it.
            _goGetBtn.transform.Find("message").GetComponent<UILabel>().text = btnMessage;
            _goGetBtn.transform.Find("contentMessage").GetComponent<UILabel>().text = conMessge;
        }

        if (needUpdateLst != null)
        {
            // Cells are pooled: the helper is handed the required count, the pool, the grid and
            // the template, and the loop below then indexes the pool up to that count.
            UIUtil.CreateItemByCount<BagItem>(needUpdateLst.Count, itemLst, this._goodsgGrid.gameObject, _goodsPre);
            for (int i = 0; i < needUpdateLst.Count; i++)
            {
                itemLst[i].update(needUpdateLst[i]);
                // The handler is reassigned on every redraw, so recycled cells always call back
                // into this window.
                itemLst[i].equipOnclick = bagItemEquipOnclick;
            }
        }
        //更新grid
        _goodsgGrid.repositionNow = true;
    }


    /// <summary>
    /// Flag 9 goods close the bag and open the role information window with "guidChangeName" as its
    /// data; all other goods are equipped through BagManager.
    /// </summary>
    private void bagItemEquipOnclick(BagItem item)
    {
        //姓名卡
        if (item.goods.flag == 9)
        {
            closeWin();
            UIManager.instance.loadWindow("pre_ui_role_information", "guidChangeName", null, null, true, true);
        }
        else
            BagManager.instance.equipBag(item.goods);
    }

    public void updateDiamond()
    {
        // Shows the store manager's diamond count as plain text.
        _diamondCount.text = GameData.itn.mp.storeManager.diamondCount + "";
    }

    private void openElementMessageUI(EventBase param)
    {
        // The payload must be a boxed int element id, otherwise the cast throws.
        int elementID = (int)(param as EventSimpleParam).objParams;
        ItemElementConfig config = GameData.itn.cfg.getItemElementConfigByid(elementID);
        // An id with no config leaves the popup closed.
        if (config == null)
        {
            return;
        }
        _elementMessageUI.SetActive(true);
        _elementMessageUI.update(config);
    }

    private void openMakeSkin(EventBase param)
    {
        // Jumps to the page number in the payload; GetSkinUI sends 3.
        _curIndex = (int)(param as EventSimpleParam).objParams;
        updateBag(_curIndex);
    }

    /// <summary>
    /// Runs whenever the window becomes active and sends message 501 with a fresh
    /// Proto_MSG_SKIN_GET_LIST.
    /// </summary>
    private void OnEnable()
    {
        NetManager.instance.sendProto(501u, new Proto_MSG_SKIN_GET_LIST(), true);
    }

    /// <summary>
    /// Resetting the page and destroying the crafting panel's element cells makes the next opening
    /// rebuild them from current data.
    /// </summary>
    private void OnDisable()
    {
        _curIndex = 1;
        _makeSystemUI.clear();
    }


    /// <summary>
    /// 背包里格子
    /// </summary>
    public class BagItem : UIItemBase
    {
        /// <summary>
        /// Signature of the equip callback, which receives the clicked cell so the handler can read
        /// its goods.
        /// </summary>
        public delegate void BagItemDelegate(BagItem item);
        /// <summary>
        /// 物品信息
        /// </summary>
        public Goods goods;
        //-------ui组件------//
        private UILabel _goodsName;
        private UIButton _iconBtn;
        private UILabel _residueTimeLable;
        private UIButton _equipBtn;
        private UIButton _unEquipBtn;
        private UILabel _equiBtnMessage;
        private UILabel _goodsCount;

        /// <summary>
        /// Set by BagUI.updateBag; equip does nothing while it is null.
        /// </summary>
        public BagItemDelegate equipOnclick;

        protected override void initUI()
        {
            base.initUI();
            _goodsName = transform.Find("nameLabel").GetComponent<UILabel>();
            _iconBtn = transform.Find("iconBtn").GetComponent<UIButton>();
            _residueTimeLable = transform.Find("residueTime").GetComponent<UILabel>();
            _equipBtn = transform.Find("optBtn/equip").GetComponent<UIButton>();
            _unEquipBtn = transform.Find("optBtn/unEquip").GetComponent<UIButton>();
            _equiBtnMessage = _equipBtn.transform.Find("mes").GetComponent<UILabel>();
            _goodsCount = transform.Find("goodsCount").GetComponent<UILabel>();
        }

        protected override void initEvent()
        {
            base.initEvent();

            // The equip button defers to equipOnclick, while unequip goes straight to BagManager.
            EventDelegate.Add(this._equipBtn.onClick, equip);
            EventDelegate.Add(this._unEquipBtn.onClick, unEquip);
            EventDelegate.Add(this._iconBtn.onClick, showGoodsMessage);
        }

        private void showGoodsMessage()
        {
            // Only flag 9 goods open the element popup; other icons ignore clicks.
            if (this.goods.flag == 9)
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("maeksytem_open_elementUI", this.goods.id));
            }
        }

        private void equip()
        {
            if (equipOnclick != null)
            {
                equipOnclick(this);
            }
        }

        private void unEquip()
        {
            BagManager.instance.unEquipBag(this.goods);
        }

        /// <summary>
        /// 更新自己
        /// </summary>
        /// <param name="goods"></param>
        public void update(Goods goods)
        {
            this.goods = goods;
            // Equip shows only for curState 0 and unequip only for curState 1, so any other state
            // hides both buttons.
            this._equipBtn.gameObject.SetActive(goods.curState == 0);

            // Flag 9 goods get a different button text and show their stack count; others hide the
            // count.
            _equiBtnMessage.text = goods.flag == 9 ? "使用" : "装备";
            //如果是元素，就显示数量
            _goodsCount.gameObject.SetActive(goods.flag == 9);
            _goodsCount.text = goods.count + "";

            this._unEquipBtn.gameObject.SetActive(goods.curState == 1);

            // residueTime is split into days and hours by 24, so a value of 50 shows 2 days 2
            // hours; isForever overrides it with a permanent label.
            if (goods.curState == 0)
            {
                //未使用的时间
                int day = goods.residueTime / 24;
                int hour = goods.residueTime % 24;

                if (goods.isForever)
                {
                    _residueTimeLable.text = "永久使用";
                }
                else
                {
                    _residueTimeLable.text = string.Format("剩余{0}天{1}时", day, hour);
                }
            }
            else
            {
                //使用中的时间
                int day = goods.residueTime / 24;
                int hour = goods.residueTime % 24;
                // The in-use state formats the remaining time the same way as the unused state.
                if (goods.isForever)
                {
                    _residueTimeLable.text = "永久使用";
                }
                else
                {
                    _residueTimeLable.text = string.Format("剩余{0}天{1}时", day, hour);
                }
            }
            // The icon name is set as the button's normal sprite, so hover and press states follow
            // the button's own settings.
            _iconBtn.normalSprite = goods.iconName;
            _goodsName.text = goods.name;
        }
    }

    /// <summary>
    /// 制作系统UI
    /// </summary>
    public class MakeSystemUI : UIItemBase
    {
        /// <summary>
        /// Child popups for choosing a skin and for showing a newly crafted one, both hidden until
        /// triggered.
        /// </summary>
        private ChoiceSkinUI _choiceSkinUI;
        private GetSkinUI _getSkinUI;
        /// <summary>
        /// Selected skin id, 0 meaning none; it is mirrored in PlayerPrefs under "makeSysteSkinID"
        /// so the choice survives restarts.
        /// </summary>
        private int _curSkinID;
        private UIButton _compoundBtn;
        private UIButton _notCompounBtn;
        private UIButton _choiceSkinBtn;
        private GameObject _skinHandler;
        private UISprite _skinIcon;
        private UILabel _skinName;

        /// <summary>
        /// Fixed recipe slots found by name prefix; compoundCost must not have more entries than
        /// there are slots.
        /// </summary>
        private Transform[] _compoundElements;
        private List<CompoundElementItem> _compoundItemLst = new List<CompoundElementItem>();

        private GameObject _elementParentBase;
        private GameObject _elementParentSpecial;
        private GameObject _elementItem;
        /// <summary>
        /// Pooled cells for the base and special element grids, destroyed in clear when the bag
        /// closes.
        /// </summary>
        private List<ElementItem> _elementBaseLst = new List<ElementItem>();
        private List<ElementItem> _elementSpecialLst = new List<ElementItem>();
        private UIButton _helpBtn;

        protected override void initUI()
        {
            base.initUI();

            _compoundBtn = transform.Find("panelFirst/compoundModel/compounBtn").GetComponent<UIButton>();
            _notCompounBtn = transform.Find("panelFirst/compoundModel/notCompounBtn").GetComponent<UIButton>();
            _choiceSkinBtn = transform.Find("panelFirst/compoundModel/choiceSkinBtn").GetComponent<UIButton>();

            // Both popups are built once here and only toggled afterwards.
            _choiceSkinUI = new ChoiceSkinUI();
            _choiceSkinUI.initTransform(transform.Find("panelSecond/choiceSkinModel"));
            _choiceSkinUI.SetActive(false);

            _getSkinUI = new GetSkinUI();
            _getSkinUI.initTransform(transform.Find("panelSecond/getSkinModel"));
            _getSkinUI.SetActive(false);

            // Each slot must contain a "content" child, which updateCompoundModel and
            // setCompoundModelActive toggle.
            this._compoundElements = TransformUtil.getChildComponentByPreName<Transform>(transform.Find("panelFirst/compoundModel"), "compoundElement");

            _skinHandler = transform.Find("panelFirst/compoundModel/choiceSkinBtn/skin").gameObject;
            _skinIcon = transform.Find("panelFirst/compoundModel/choiceSkinBtn/skin/skinIcon").GetComponent<UISprite>();
            _skinName = transform.Find("panelFirst/compoundModel/choiceSkinBtn/skin/skinName").GetComponent<UILabel>();

            _elementItem = transform.Find("panelFirst/elementModel/Scroll ViewBase/item").gameObject;
            _elementParentBase = transform.Find("panelFirst/elementModel/Scroll ViewBase/baseElement").gameObject;
            _elementParentSpecial = transform.Find("panelFirst/elementModel/Scroll ViewSpecial/specialElement").gameObject;

            // The shared element template is hidden so only its clones show in the two grids.
            _elementItem.SetActive(false);

            _helpBtn = transform.Find("panelFirst/helpBtn").GetComponent<UIButton>();
        }

        protected override void initEvent()
        {
            base.initEvent();

            // Listeners: a skin chosen in ChoiceSkinUI, a newly crafted skin, and a refreshed
            // element list; the last one redraws the whole panel.
            MvcEventDispatcher.instance.addEventListener("makesystem_udpate_curSkin", changeSkin);
            MvcEventDispatcher.instance.addEventListener("makesystem_add_skin", openGetSkinUI);
            MvcEventDispatcher.instance.addEventListener("makesystem_udpate_normal_box_list", updateByData);

            EventDelegate.Add(_compoundBtn.onClick, btnHandler);
            EventDelegate.Add(_choiceSkinBtn.onClick, btnHandler);
            EventDelegate.Add(_helpBtn.onClick, btnHandler);
        }

        private void openGetSkinUI(EventBase param) {
            // The payload must be a boxed int skin id; an unknown id shows nothing.
            int skinID = (int)(param as EventSimpleParam).objParams;
            SkinConfig skinConfig = GameData.itn.cfg.getSkinConfigByid(skinID);
            if (skinConfig != null) {
                this._getSkinUI.SetActive(true);
                this._getSkinUI.update(skinConfig);
            }
        }

        private void changeSkin(EventBase param)
        {
            // Closes the chooser, then saves and draws the chosen recipe.
            _choiceSkinUI.SetActive(false);
            _curSkinID = (int)(param as EventSimpleParam).objParams;
            PlayerPrefs.SetInt("makeSysteSkinID", _curSkinID);
            updateCompoundModel();
        }

        /// <summary>
        /// Destroys the element grid cells and empties the pools so the next updateElementModel
        /// recreates them; the recipe slot wrappers are only forgotten, since their transforms
        /// belong to the panel.
        /// </summary>
        public void clear()
        {
            for (int i = 0; i < this._elementBaseLst.Count; i++)
            {
                GameObject.Destroy(this._elementBaseLst[i].gameObject);
            }
            _elementBaseLst.Clear();

            for (int i = 0; i < this._elementSpecialLst.Count; i++)
            {
                GameObject.Destroy(this._elementSpecialLst[i].gameObject);
            }
            _elementSpecialLst.Clear();

            this._getSkinUI.clear();
            this._choiceSkinUI.clear();
            this._compoundItemLst.Clear();
        }


        /// <summary>
        /// 画面总更新
        /// </summary>
        /// <param name="param"></param>
        public void updateByData(EventBase param)
        {
            //更新合成部分
            this.updateCompoundModel();
            //更新元素部分
            this.updateElementModel();
        }

        //-----------制作系统合成部分--------------//
        private void updateCompoundModel()
        {
            // The panel always re-reads the saved skin id, so a value stored by changeSkin shows
            // on every later redraw.
            _curSkinID = PlayerPrefs.GetInt("makeSysteSkinID", 0);
            _skinHandler.SetActive(_curSkinID != 0);

            // With a skin chosen, the recipe slots show its cost and the make or cannot-make
            // button; with none, the slots and both buttons are hidden.
            if (_curSkinID != 0)
            {
                SkinConfig skinConfig = GameData.itn.cfg.getSkinConfigByid(_curSkinID);
                if (skinConfig == null)
                {
                    MyLog.LogWarning("skinconfig not find");
                    return;
                }
                // Each cost entry is read with index 1 as the element id and index 2 as the
                // required count.
                if (skinConfig != null)
                {
                    _skinIcon.spriteName = skinConfig.iconName;
                    _skinName.text = skinConfig.goodsName;
                    // Slot wrappers are created on the first draw after a clear and reused after
                    // that.
                    if (_compoundItemLst.Count <= 0)
                    {
                        for (int i = 0; i < this._compoundElements.Length; i++)
                        {
                            CompoundElementItem item = new CompoundElementItem();
                            item.initTransform(this._compoundElements[i]);
                            _compoundItemLst.Add(item);
                        }
                    }

                    // Cost entries fill slots in order, so entry i always lands in slot i.
                    for (int i = 0; i < skinConfig.compoundCost.Length; i++)
                    {
                        _compoundItemLst[i].update(skinConfig.compoundCost[i][1], skinConfig.compoundCost[i][2]);
                    }

                    //show 合成部分
                    setCompoundModelActive(true);
                    // All slots are shown first, then those past the recipe's entry count are
                    // hidden again; reversing this order would leave every slot visible.
                    for (int i = skinConfig.compoundCost.Length; i < this._compoundElements.Length; i++)
                    {
                        this._compoundElements[i].Find("content").gameObject.SetActive(false);
                    }
                    // Exactly one of the two buttons shows, according to whether every required
                    // element is owned.
                    bool canConPond = chekcCanCompound(skinConfig);
                    this._compoundBtn.gameObject.SetActive(canConPond);
                    this._notCompounBtn.gameObject.SetActive(!canConPond);
                }
            }
            else
            {
                // With no skin chosen, neither button nor any slot content shows.
                _compoundBtn.gameObject.SetActive(false);
                _notCompounBtn.gameObject.SetActive(false);
                setCompoundModelActive(false);
            }
        }

        /// <summary>
        /// 是否显示元素信息
        /// </summary>
        /// <param name="act"></param>
        private void setCompoundModelActive(bool act)
        {
            // Toggles only the "content" child so the slot frames stay visible.
            for (int i = 0; i < this._compoundElements.Length; i++)
            {
                this._compoundElements[i].Find("content").gameObject.SetActive(act);
            }
        }

        /// <summary>
        /// 更新美化部分的图标和数量和文字
        /// </summary>
        private void updateCompoundModelElement(Transform trs, int elementID, int count)
        {
            // Counts are read from BoxSystemManager, and a missing element counts as zero.
            ItemElementConfig iConfig = GameData.itn.cfg.getItemElementConfigByid(elementID);
            Element element = BoxSystemManager.instance.getElementByID(elementID);
            int userCount = element == null ? 0 : element.count;
            // Here the first tag is used only when the owned count is strictly above the required
            // count, so owning exactly the amount uses the second tag.
            bool isEnough = userCount > count;
            string messageString = string.Empty;
            if (isEnough)
            {
                messageString = "[19C853FF]{0}[-]/[19C853FF]{1}[-]";
            }
            else
            {
                messageString = "[F36161FF]{0}[-]/[19C853FF]{1}[-]";
            }
            trs.Find("content/icon").GetComponent<UISprite>().spriteName = iConfig.iconName;
            trs.Find("content/message").GetComponent<UILabel>().text = string.Format(messageString, userCount, count);
        }

        /// <summary>
        /// 检查是否能制作
        /// </summary>
        /// <param name="config"></param>
        private bool chekcCanCompound(SkinConfig config)
        {
            if (config == null)
            {
                return false;
            }
            // Each entry's owned count is capped at its need before summing, so surplus of one
            // element cannot cover a shortage of another: needs 3 and 2 with 5 and 1 owned give 3
            // + 1 = 4 of 5, and the result is false.
            int needCount = 0;
            int haveCount = 0;
            for (int i = 0; i < config.compoundCost.Length; i++)
            {
                needCount += config.compoundCost[i][2];
                Element element = BoxSystemManager.instance.getElementByID(config.compoundCost[i][1]);
                if (element != null)
                {
                    haveCount += element.count > config.compoundCost[i][2] ? config.compoundCost[i][2] : element.count;
                }
            }

            // A recipe with no entries gives 0 >= 0, so it counts as craftable.
            return haveCount >= needCount;
        }

        //-----------制作系统元素部分--------------//
        private void updateElementModel()
        {
            //更新基础元素部分
            List<Element> baseElement = BoxSystemManager.instance.getElementsByType(9);
            if (baseElement != null)
            {
                // The base grid is six columns wide and always gets one spare row beyond the
                // filled ones, with at least four rows: 13 elements give 13 / 6 + 1 = 3 rows,
                // raised to 4, so 24 cells; 30 elements give 6 rows, so 36 cells.
                int column = 6;
                int row = baseElement.Count / column + 1;
                int needCount = column * Mathf.Max(row, 4);
                UIUtil.CreateItemByCount<ElementItem>(needCount, _elementBaseLst, this._elementParentBase, _elementItem);
                for (int i = 0; i < baseElement.Count; i++)
                {
                    _elementBaseLst[i].update(baseElement[i]);
                }

                // Cells past the owned elements are blanked so the grid keeps its fixed shape.
                for (int i = baseElement.Count; i < needCount; i++)
                {
                    _elementBaseLst[i].update(null);
                }
            }
            else
            {
                // Without data the base grid still shows four empty rows of six.
                int needCount = 24;
                UIUtil.CreateItemByCount<ElementItem>(needCount, _elementBaseLst, this._elementParentBase, _elementItem);
                for (int i = 0; i < needCount; i++)
                {
                    _elementBaseLst[i].update(null);
                }
            }
            this._elementParentBase.GetComponent<UIGrid>().repositionNow = true;

            //更新神秘部分
            List<Element> specialElement = BoxSystemManager.instance.getElementsByType(2);
            // The special grid has no padding: it gets exactly one cell per element, and nothing
            // is drawn when the list is null.
            if (specialElement != null)
            {
                // Special cells reuse the same template as the base cells but go into their own
                // pool.
                UIUtil.CreateItemByCount<ElementItem>(specialElement.Count, _elementSpecialLst, this._elementParentSpecial, _elementItem);
                for (int i = 0; i < specialElement.Count; i++)
                {
                    _elementSpecialLst[i].update(specialElement[i]);
                }
            }

            this._elementParentSpecial.GetComponent<UIGrid>().repositionNow = true;
        }

        private void btnHandler()
        {
            // Crafting sends the currently selected skin id; the result comes back through the
            // "makesystem_add_skin" and element list events.
            if (this._compoundBtn == UIButton.current)
            {
                //点击制作一个吉祥物
                BoxSystemManager.instance.sendMakeSkin(this._curSkinID);
            }
            else if (this._choiceSkinBtn == UIButton.current)
            {
                //打开美容的部分
                this._choiceSkinUI.SetActive(true);
                // The chooser rebuilds its list on every opening, so its progress bars reflect
                // current element counts.
                this._choiceSkinUI.updateUI();
            }
            else if (this._helpBtn == UIButton.current)
            {
                // The help text comes from common config 77 and is shown in a left-aligned tip
                // frame.
                ToolTipManager.instance.showGameTipFrameNoReturn(GameData.itn.cfg.getCommonConfig(77).p4, UIWidget.Pivot.Left, "知道了");
            }
        }

        private bool checkCanCompoun() {
            
            return true;
        }

        /// <summary>
        /// 创建一个吉祥物需要的物品
        /// </summary>
        public class CompoundElementItem : UIItemBase
        {
            private UIButton _iconBtn;
            private UILabel _message;
            /// <summary>
            /// Kept from the last update so an icon click can report which element the slot holds.
            /// </summary>
            private ItemElementConfig _config;
            protected override void initUI()
            {
                base.initUI();
                _iconBtn = transform.Find("content/iconBtn").GetComponent<UIButton>();
                _message = transform.Find("content/message").GetComponent<UILabel>();
            }

            protected override void initEvent()
            {
                base.initEvent();
                EventDelegate.Add(_iconBtn.onClick, openElementMessageUI);
            }

            /// <summary>
            /// 根据所需物品的id，和数量来跟新
            /// </summary>
            /// <param name="itemElementID"></param>
            /// <param name="needCount"></param>
            public void update(int itemElementID, int needCount)
            {
                // A missing element counts as zero; the config must exist, since its icon is read
                // without a null check.
                this._config = GameData.itn.cfg.getItemElementConfigByid(itemElementID);
                Element element = BoxSystemManager.instance.getElementByID(itemElementID);
                int userCount = element == null ? 0 : element.count;
                // Here owning exactly the required count already selects the first colour tag.
                bool isEnough = userCount >= needCount;
                string messageString = string.Empty;
                if (isEnough)
                {
                    messageString = "[19C853FF]{0}[-][434D68FF]/{1}[-]";
                }
                else
                {
                    messageString = "[F36161FF]{0}[-][434D68FF]/{1}[-]";
                }
                _iconBtn.normalSprite = _config.iconName;
                _message.text = string.Format(messageString, userCount, needCount);
            }

            private void openElementMessageUI()
            {
                // Sends the element id from the slot's config to BagUI's popup listener.
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("maeksytem_open_elementUI", _config.id));
            }
        }

        /// <summary>
        /// 制作系统的元素
        /// </summary>
        public class ElementItem : UIItemBase
        {
            private UIButton _iconBtn;
            private UILabel _name;
            private UILabel _count;
            /// <summary>
            /// Null while the cell is a blank slot; openElementMessageUI checks it.
            /// </summary>
            private Element _data;
            protected override void initUI()
            {
                base.initUI();
                _iconBtn = transform.Find("iconBtn").GetComponent<UIButton>();
                _name = transform.Find("name").GetComponent<UILabel>();
                _count = transform.Find("count").GetComponent<UILabel>();
            }
            protected override void initEvent()
            {
                base.initEvent();
                EventDelegate.Add(_iconBtn.onClick, openElementMessageUI);
            }
            public void update(Element data)
            {
                // A null element turns a cell into an empty slot by hiding its sprite and clearing
                // the text and _data.
                if (data != null)
                {
                    // Enabling the sprite undoes any earlier blanking, since cells are pooled and
                    // reused.
                    _data = data;
                    this._iconBtn.GetComponent<UISprite>().enabled = true;
                    _iconBtn.normalSprite = data.goods.iconName;
                    _name.text = data.goods.name;
                    _count.text = data.count + "";
                }
                else
                {
                    _data = null;
                    _iconBtn.GetComponent<UISprite>().enabled = false;
                    _name.text = string.Empty;
                    _count.text = string.Empty;
                }
            }

            private void openElementMessageUI()
            {
                // A blank slot has no element, so nothing is opened.
                if (_data == null)
                {
                    return;
                }
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("maeksytem_open_elementUI", _data.goods.id));
            }
        }

        /// <summary>
        /// 选择美颜
        /// </summary>
        public class ChoiceSkinUI : UIItemBase
        {
            private GameObject _parent;
            private GameObject _item;
            private UIButton _closeBtn;
            private List<ChoiceSkinUIItem> _lst = new List<ChoiceSkinUIItem>();
            /// <summary>
            /// Pool of chooser rows filled by updateUI.
            /// </summary>
            private List<ChoiceSkinUIItem> itemLst = new List<ChoiceSkinUIItem>();

            protected override void initUI()
            {
                base.initUI();
                _parent = transform.Find("Scroll View/Grid").gameObject;
                _item = transform.Find("Scroll View/Grid/item").gameObject;

                // The row template is taken out of the grid and hidden so only its clones are laid
                // out.
                _item.transform.parent = this.transform;
                _item.SetActive(false);

                _closeBtn = transform.Find("closetBtn").GetComponent<UIButton>();
            }

            protected override void initEvent()
            {
                base.initEvent();
                EventDelegate.Add(_closeBtn.onClick, closeThisUI);
            }

            private void closeThisUI()
            {
                this.SetActive(false);
            }

            public void updateUI()
            {
                // Lists every skin config of type 3 and fills one row per config; a null list
                // leaves the existing rows unchanged.
                List<SkinConfig> config = GameData.itn.cfg.getSkinConfigSByType(3);
                if (config != null) {
                    UIUtil.CreateItemByCount<ChoiceSkinUIItem>(config.Count, itemLst, _parent, _item);
                    for (int i = 0; i < config.Count; i++) {
                        itemLst[i].update(config[i]);
                    }
                }
                this._parent.GetComponent<UIGrid>().repositionNow = true;
            }

            public void clear()
            {
                // Destroys the rows held in _lst and empties that list.
                for (int i = 0; i < this._lst.Count; i++)
                {
                    GameObject.Destroy(this._lst[i].transform.gameObject);
                }

                _lst.Clear();
            }

            public class ChoiceSkinUIItem : UIItemBase
            {
                private UIProgressBar _bar;
                private UIButton _choiceBtn;
                private UISprite _icon;
                private SkinConfig _config;
                private UILabel _name;
                private UILabel _massege;

                protected override void initUI()
                {
                    base.initUI();
                    _bar = transform.Find("bar").GetComponent<UIProgressBar>();
                    _choiceBtn = transform.Find("choiceBtn").GetComponent<UIButton>();
                    _icon = transform.Find("icon").GetComponent<UISprite>();
                    _name = transform.Find("name").GetComponent<UILabel>();
                    _massege = transform.Find("message").GetComponent<UILabel>();
                }

                protected override void initEvent()
                {
                    base.initEvent();
                    EventDelegate.Add(_choiceBtn.onClick, choiceSkin);
                }

                private void choiceSkin()
                {
                    // Picking a row sends its skin id to MakeSystemUI.changeSkin, which closes
                    // this chooser.
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("makesystem_udpate_curSkin", this._config.id));
                }

                public void update(SkinConfig config)
                {
                    _config = config;
                    _icon.spriteName = config.iconName;

                    // Progress uses the same capped sum as chekcCanCompound, so the bar fills only
                    // from elements that count toward the recipe.
                    int needCount = 0;
                    int haveCount = 0;
                    for (int i = 0; i < config.compoundCost.Length; i++)
                    {
                        needCount += config.compoundCost[i][2];
                        Element element = BoxSystemManager.instance.getElementByID(config.compoundCost[i][1]);
                        if (element != null)
                        {
                            haveCount += element.count > config.compoundCost[i][2] ? config.compoundCost[i][2] : element.count;
                        }
                    }

                    _name.text = config.goodsName;

                    // Owning 4 of 5 capped units gives a bar value of 0.8 and the text "4/5".
                    _bar.value = (float)haveCount / (float)needCount;
                    _massege.text = string.Format("{0}/{1}", haveCount, needCount);
                }
            }
        }

        /// <summary>
        /// Popup for a freshly crafted skin: shows its name and icon, plays a particle effect and a
        /// sound, and on closing asks the server again for the skin list.
        /// </summary>
        public class GetSkinUI : UIItemBase
        {
            private UILabel _message;
            private UILabel _name;
            private UISprite _icon;
            private UIButton _closeBtn;
            private UIButton _goEquipBtn;
            private GameObject _effect;
            private Transform _effectParent;
            private ParticleSystem _particle;
            protected override void initUI()
            {
                base.initUI();
                _message = transform.Find("skin/message").GetComponent<UILabel>();
                _name = transform.Find("skin/name").GetComponent<UILabel>();
                _icon = transform.Find("skin/icon").GetComponent<UISprite>();
                _closeBtn = transform.Find("closeBtn").GetComponent<UIButton>();
                _goEquipBtn = transform.Find("goEquipBtn").GetComponent<UIButton>();
                _effectParent = transform.Find("effectParent");
                // Starts hidden even before its owner's own SetActive call.
                this.SetActive(false);
            }

            protected override void initEvent()
            {
                base.initEvent();
                EventDelegate.Add(_closeBtn.onClick, btnhandler);
                EventDelegate.Add(_goEquipBtn.onClick, btnhandler);
            }

            /// <summary>
            /// Both buttons send message 501 with a fresh skin list request and close the popup;
            /// only the go-equip button also jumps the bag to page 3.
            /// </summary>
            private void btnhandler() {
                if (UIButton.current == _closeBtn)
                {
                    NetManager.instance.sendProto(501u, new Proto_MSG_SKIN_GET_LIST(), true);
                    this.SetActive(false);
                }
                else {
                    NetManager.instance.sendProto(501u, new Proto_MSG_SKIN_GET_LIST(), true);
                    this.SetActive(false);
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("makesytem_to_skin", 3));
                }
            }
            /// <summary>
            /// 一定要在更新数据过后执行，否则不会执行播放粒子动画
            /// </summary>
            /// <param name="skinConig"></param>
            public void update(SkinConfig skinConig)
            {
                _name.text = skinConig.goodsName;
                _icon.spriteName = skinConig.iconName;

                // The effect is loaded once and kept: the first update plays it from the load
                // callback, later updates replay the cached particle system.
                if (_effect == null)
                {
                    ResManager.instance.load("Suihua_UI", loadEffectFinishi);
                }
                else {
                    if (_particle != null)
                    {
                        _particle.Play();
                    }
                }

                SoundController.instance.playUI("sound_gift");
            }

            private void loadEffectFinishi(object asset, object param) {
                GameObject res = asset as GameObject;
                // Guarding on a null _effect stops a second load reply from creating a second
                // effect.
                if (res != null && _effect == null) {
                    _effect = GameObject.Instantiate(res) as GameObject;
                    _effect.transform.parent = _effectParent;
                    _effect.transform.localEulerAngles = Vector3.zero;
                    _effect.transform.localPosition = Vector3.zero;
                    _effect.transform.localScale = Vector3.one;
                    // Searches the whole effect parent, so it picks up the first ParticleSystem
                    // under it, not necessarily one inside the new instance.
                    _particle = _effectParent.GetComponentInChildren<ParticleSystem>();
                    if (_particle != null)
                    {
                        _particle.Play();
                    }
                }

            }

            public void clear() {
                if (this._effect != null)
                {
                    // The effect is destroyed after a 0.1 second delay.
                    GameObject.Destroy(this._effect,0.1f);
                }
            }

        }
    }

    /// <summary>
    /// 元素的具体信息的ui
    /// </summary>
    public class ElementMessageUI : UIItemBase
    {
        private UISprite _icon;
        private UILabel _name;
        private UILabel _message;
        private UILabel _messageGet;
        private UIButton _closeBtn;

        protected override void initUI()
        {
            base.initUI();
            _icon = transform.Find("ion").GetComponent<UISprite>();
            _name = transform.Find("name").GetComponent<UILabel>();
            _message = transform.Find("message").GetComponent<UILabel>();
            _messageGet = transform.Find("messageGet").GetComponent<UILabel>();
            _closeBtn = transform.Find("closetBtn").GetComponent<UIButton>();
        }

        protected override void initEvent()
        {
            base.initEvent();
            EventDelegate.Add(_closeBtn.onClick, closetThisUI);
        }

        private void closetThisUI()
        {
            this.SetActive(false);
        }

        /// <summary>
        /// Fills the popup's icon, name, description and source text from the element config; BagUI
        /// checks the config for null before calling this.
        /// </summary>
        public void update(ItemElementConfig config)
        {
            this._icon.spriteName = config.iconName;
            this._name.text = config.elementName;
            this._message.text = config.des;
            this._messageGet.text = config.messageGet;
        }

        public void clear()
        {
        }
    }
}
