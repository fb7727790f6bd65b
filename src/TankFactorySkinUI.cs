/*
 * Lists the tank skins of one type in a grid and lets the player equip, unequip or craft them.
 * Owned skins, sorted by state, fill the first grid slots, and skins found only in config fill the
 * rest. Clicking a slot records it as curSkinItem and refreshes the tank model. Owned skins then
 * open a shared button list, and the others open SkinCompoundUI with their material costs. Put-on,
 * put-off, list refresh and new-skin events arrive through MvcEventDispatcher and are passed on to
 * BagManager or to the nested panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
[XLua.Hotfix]
public class TankFactorySkinUI : UIItemBase
{

    /// <summary>
    /// Falls back to the role's current tank skin when no slot is selected.
    /// </summary>
    public int curSkinId{ get{return curSkinItem==null?GameData.itn.mp.role.curTankSkin:curSkinItem.config.tankId;}}

    public SkinItem curSkinItem;

    private SkinCompoundUI _compoundUI;
    private GetSkinUI _getSkinUI;

    private UIGrid _skinGrid;
    private GameObject _skinItemPre;
    private GameObject _skinCompound;

    private List<SkinItem> _skinItems = new List<SkinItem>();

    protected override void initUI()
    {
        base.initUI();
        _skinGrid = transform.Find("`skinView/skinGrid").GetComponent<UIGrid>();
        _skinItemPre = transform.Find("`skinView/skinGrid/_skinItemPre").gameObject;
        _skinCompound = transform.Find("_skinCompound").gameObject;
        // The template is hidden; it is the prefab passed in when the grid slots are built.
        _skinItemPre.gameObject.SetActive(false); 
    }

    protected override void doAfterInit()
    {
        base.doAfterInit();
        // Slots are built before the nested panels are created on their child transforms.
        initSkinItems();
        _compoundUI = UIUtil.createItem<SkinCompoundUI>(_skinCompound.transform);
        _getSkinUI =UIUtil.createItem<GetSkinUI>( transform.Find("_getSkinModel"));
    }

    protected override void initEvent()
    {
        base.initEvent();
        // Listeners are added once and stay registered; the put-on and put-off handlers below
        // ignore events while this panel is inactive.
        MvcEventDispatcher.instance.addEventListener("makesystem_add_skin", openGetSkinUI, false);

        MvcEventDispatcher.instance.addEventListener("button_list_click_put_on", puton, false);

        MvcEventDispatcher.instance.addEventListener("button_list_click_put_off", putoff, false);
        
        MvcEventDispatcher.instance.addEventListener("factory_update_skin_list", refreshItems, false);
        MvcEventDispatcher.instance.addEventListener("button_list_close",closeCompoundUI, false);
    }

    void closeCompoundUI(EventBase e)
    {
        _compoundUI.SetActive(false);
    }

    void putoff(EventBase e)
    {
        // The put-off event is shared, so it is acted on only when this panel is active in the
        // hierarchy and the payload is a SkinItem.
        if (gameObject.activeInHierarchy == false)
            return;
        System.Object param = ((EventSimpleParam)e).objParams;
        if (param is SkinItem)
        {
            SkinItem tempItem = param as SkinItem;
            BagManager.instance.unEquipBag(tempItem.data);
        }
    }

    void puton(EventBase e)
    {
        if (gameObject.activeInHierarchy == false)
            return;
        System.Object param = ((EventSimpleParam)e).objParams;
        if (param is SkinItem)
        {
            SkinItem tempItem = param as SkinItem;
            BagManager.instance.equipBag(tempItem.data);
        }
    }

    void openGetSkinUI(EventBase param)
    {
        // The payload must be a boxed int skin id; an id without a config is ignored.
        int skinId = (int)((EventSimpleParam)param).objParams;
        SkinConfig config = GameData.itn.cfg.getSkinConfigByid(skinId);
        if (config != null)
        {
            _getSkinUI.SetActive(true);
            _getSkinUI.update(config);
        }
    }
    private void initSkinItems()
    {
        // Owned skins are sorted by curState in descending order; one slot is created for each
        // config of this type.
        List<Goods> willShowSkins = BagManager.instance.getDataBySkinType(3);
        willShowSkins.Sort(comparision);
        List<SkinConfig> configS = GameData.itn.cfg.getSkinConfigSByType(3);
        //总数：有的皮肤 + 没有的皮肤
        UIUtil.CreateItemByCount(configS.Count, _skinItems, _skinGrid.gameObject, _skinItemPre.gameObject);

        // Owned skins take the first slots and their configs are removed from the list, so the
        // unowned rest follows them; e.g. 5 configs with 2 owned give owned slots 0-1 and unowned
        // slots 2-4. This relies on each owned skin's config being in the type list.
        for (int i = 0; i < willShowSkins.Count; i++)
        {
            SkinConfig config = GameData.itn.cfg.getCheshenSkinConfigById(willShowSkins[i].id);
            _skinItems[i].update(config, willShowSkins[i]);
            _skinItems[i].onSkinItemClick = onSkinItemClick;
            configS.Remove(config);
        }
        for (int i = 0; i < configS.Count; i++)
        {
            _skinItems[i + willShowSkins.Count].update(configS[i], null);
            _skinItems[i + willShowSkins.Count].onSkinItemClick = onSkinItemClick;
        }
        _skinGrid.Reposition();
    }

    public void updateByModle()
    {
        // Clears the selection so that curSkinId falls back to the role's skin, then refreshes the
        // slots and hides the craft panel.
        curSkinItem = null;
        refreshItems(null);
        _skinCompound.SetActive(false);
    }

    public void refreshItems(EventBase e)
    {
        // Uses the same layout as initSkinItems but reuses the existing slots and keeps their
        // click handlers; no slots are created, so the config count must not have grown since
        // then.
        List<Goods> willShowSkins = BagManager.instance.getDataBySkinType(3);
        willShowSkins.Sort(comparision);
        List<SkinConfig> configS = GameData.itn.cfg.getSkinConfigSByType(3);

        for (int i = 0; i < willShowSkins.Count; i++)
        {
            SkinConfig config = GameData.itn.cfg.getCheshenSkinConfigById(willShowSkins[i].id);
            _skinItems[i].update(config, willShowSkins[i]);
            configS.Remove(config);
        }
        for (int i = 0; i < configS.Count; i++)
        {
            _skinItems[i + willShowSkins.Count].update(configS[i], null);
        }

        // Closing the button list after each refresh drops any put-on/off menu built from the old
        // slot state.
        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    void onSkinItemClick(SkinItem item)
    {
        curSkinItem = item;
        // Owned skins with curState 0 or 1 open the shared put-on/off button list for this item;
        // unowned skins and those with curState -1 close that list and show the craft panel
        // instead.
        bool showTankPartSkinUI = item.data == null ? false : item.data.curState == 0 || item.data.curState == 1;
        TankFactoryUI.instance.updateTankModel();
        _compoundUI.SetActive(!showTankPartSkinUI);
        if (showTankPartSkinUI)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_open", item));
        }
        else
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
            _compoundUI.update(item);
        }
    }

    int comparision(Goods a ,Goods b)
    {
        // Negating the compare sorts curState in descending order, e.g. 1 comes before 0 and 0
        // before -1.
        return -a.curState.CompareTo(b.curState);
    }

    [XLua.Hotfix]
    public class SkinItem : UIItemBase
    {
        /// <summary>
        /// Set by the owning panel; clicks are dropped while it is null.
        /// </summary>
        public OnSkinItemClick onSkinItemClick;
        public delegate void OnSkinItemClick(SkinItem item);

        public SkinConfig config;
        public Goods data;

        private GameObject _bg;
        private UISprite _part0;
        private UISprite _part1;
        private UISprite _icon;
        private UILabel _name;
        private UISprite _lock;
        private UIButton _btn;
        private GameObject _shield;
        private UILabel _using;

        protected override void autoInitUI()
        {
            base.initUI();
            _bg = transform.Find("bg").gameObject;
            _part0 = transform.Find("bg/part0").GetComponent<UISprite>();
            _part1 = transform.Find("bg/part1").GetComponent<UISprite>();
            _icon = transform.Find("icon").GetComponent<UISprite>();
            _name = transform.Find("name").GetComponent<UILabel>();
            _lock = transform.Find("lock").GetComponent<UISprite>();
            _btn = transform.Find("btn").GetComponent<UIButton>();
            _shield = transform.Find("_shield").gameObject;
            _using = transform.Find("using").GetComponent<UILabel>();
        }

        protected override void autoInitEvent()
        {
            base.initEvent();
            EventDelegate.Add(_btn.onClick, btnClickHandler);
        }

        protected virtual void btnClickHandler()
        {
            if (UIButton.current == _btn && onSkinItemClick != null)
            {
                onSkinItemClick(this);
            }
        }
        /// <summary>
        /// data如果是null代表配置中有，bag中没有的 主皮肤
        /// </summary>
        /// <param name="skinConfig"></param>
        /// <param name="data"></param>
        public void update(SkinConfig skinConfig, Goods data)
        {
            // Config and data are stored even when config is null, but the visuals then keep their
            // previous content.
            this.config = skinConfig;
            this.data = data;

            if (config == null)
            {
                return;
            }

            TransformUtil.setActives(true, _icon,_name);
            _icon.spriteName = config.iconName;
            _name.text = config.goodsName;

            bool canCompound = BagManager.instance.chekcSkinCanCompound(skinConfig);
            bool showOrNot = data == null ? false : (data.curState != -1);
            // Lock state is 0 for an owned skin whose curState is not -1; otherwise it is 2 if the
            // skin can be crafted and 1 if it cannot.
            int state;
            if ( data != null)
            {
                state = data.curState == -1 ? (canCompound ? 2 : 1) : 0;
            }
            else
                state = canCompound ? 2 : 1;

            // The using label appears only for curState 1; the shield covers unowned skins and
            // those with curState -1.
            _using.gameObject.SetActive(data != null && data.curState == 1);
            _shield.gameObject.SetActive(showOrNot==false);
            IconMananger.instance.updateLockIcon(_lock, state);
        }
    }

    [XLua.Hotfix]
    public class SkinCompoundUI : UIItemBase
    {
        public SkinConfig skinConfig;
        CompoundElementItem[] _items;
        UIButton _compoundBtn;

        protected override void autoInitUI()
        {
            base.initUI();
            _compoundBtn = transform.Find("compoundBtn").GetComponent<UIButton>();
            _items =UIUtil.createItemsByPreNameFormat<CompoundElementItem>(transform, "-material ({0})", 1);
        }

        protected override void autoInitEvent()
        {
            base.initEvent();
            EventDelegate.Add(_compoundBtn.onClick,btnClickHandler);
        }

        protected override void initUI()
        {
            base.initUI();
            // The craft panel starts hidden and is shown by update.
            SetActive(false);
        }

        protected virtual void btnClickHandler()
        {
            if (UIButton.current == _compoundBtn)
            {
                // Sends the craft request with the stored config's id; skinConfig is null until
                // update has run.
                NetManager.instance.sendProto(557, new Proto_MSG_MAKE_MAKE_SKIN(skinConfig.id), true);
            }
        }
        protected override void initEvent()
        {
            base.initEvent();
            // Hides itself when a new skin is reported, the same event that opens the get-skin
            // panel.
            MvcEventDispatcher.instance.addEventListener("makesystem_add_skin", hideCompoundUI, false);
        }
        void hideCompoundUI(EventBase param)
        {
            SetActive(false);
        }
        public void update(SkinItem item)
        {
            SetActive(true);
            skinConfig = item.config;
            if (skinConfig != null)
            {
                // Each compoundCost row holds the material element id at index 1 and the needed
                // count at index 2; _items needs at least as many slots as there are rows.
                for (int i = 0; i < skinConfig.compoundCost.Length; i++)
                {
                    _items[i].update(skinConfig.compoundCost[i][1], skinConfig.compoundCost[i][2]);
                }
                SetActive(true);
                bool canCompound = BagManager.instance.chekcSkinCanCompound(skinConfig);
                _compoundBtn.normalSprite = canCompound ? "btn_Style1Yellow" : "btn_Style1Gray";
                // When crafting is not possible, the button gets the gray sprite and is disabled.
                _compoundBtn.enabled = canCompound ? true : false;
            }
        }

        class CompoundElementItem : UIItemBase
        {
            public SimpleDelegate.Action<CompoundElementItem> onCompoundItemClick;

            ItemElementConfig _config;
            UISprite _bg1;
            UISprite _bg2;
            UISprite _icon;
            UILabel _name;
            UILabel _count;
            UIButton _btn;

            protected override void autoInitUI()
            {
                base.initUI();
                _bg1 = transform.Find("`bg/bg1").GetComponent<UISprite>();
                _bg2 = transform.Find("`bg/bg2").GetComponent<UISprite>();
                _icon = transform.Find("icon").GetComponent<UISprite>();
                _name = transform.Find("name").GetComponent<UILabel>();
                _count = transform.Find("count").GetComponent<UILabel>();
                _btn = transform.Find("btn").GetComponent<UIButton>();
            }

            protected override void autoInitEvent()
            {
                base.initEvent();
                EventDelegate.Add(_btn.onClick, btnClickHandler);
            }

            protected virtual void btnClickHandler()
            {
                if (UIButton.current == _btn && onCompoundItemClick != null)
                {
                    onCompoundItemClick.Invoke(this);
                }
            }

            public void update(int itemElementID, int needCount)
            {
                _config = GameData.itn.cfg.getItemElementConfigByid(itemElementID);
                Element elementByID = BoxSystemManager.instance.getElementByID(itemElementID);
                // A missing element counts as zero held; e.g. 3 held against 5 needed shows "3 /
                // 5" with red backgrounds and red text.
                int haveCount = elementByID != null ? elementByID.count : 0;
                bool enoughOrNot = haveCount >= needCount;
                string f = "{0} / {1}";
                _bg1.color = enoughOrNot? Color.white : Color.red;
                _bg2.color = enoughOrNot ? Color.white : Color.red;
                _icon.spriteName = _config.iconName;
                _count.text = string.Format(f, haveCount, needCount) ;
                _count.color = enoughOrNot ? UIUtil.calColor6(0xfabf32) : Color.red;
                _name.text = _config.elementName;
            }
        }
    }
}
