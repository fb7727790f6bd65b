/*
 * Runs a shop window. initComponent calls initUI, which finds the child widgets by path and stores
 * them. initEvent then hooks up the buttons and the toggles, so it depends on those fields being
 * set first. setActiveAndUpdateView shows the window, writes the diamond count and lays out the
 * goods grid. Each grid cell is a goodItem that passes its icon click to goodItemClick, which
 * fills the GoodItemDetail panel and shows it. Choosing the skin tab shows a second row of
 * sub-toggles.
 */
using System.Collections.Generic;
using UnityEngine;
using static SimpleDelegate;

public class MainUIMallView :WindowBase {

    private GameObject _closeBtn;
    private GameObject _jewelAddBtn;
    private GameObject _tipsBtn;
    private UILabel _jewelNumLab;
    private UIGrid _grid;
    private UIToggle _chooseToggle;
    private UIToggle _gunToggle;
    private UIToggle _skinToggle;
    
    /// <summary>
    /// This is the row holding the four sub-toggles. onToggleClick shows it only while the skin tab
    /// is selected.
    /// </summary>
    private GameObject _subToggleObj;
    private UIToggle _subAllToggle;
    private UIToggle _subManToggle;
    private UIToggle _subYuJieToggle;
    private UIToggle _subLuoLiToggle;
    
    /// <summary>
    /// This is the template cell. refreshGoodShow clones it under the grid, once for each extra
    /// cell it needs.
    /// </summary>
    private GameObject _goodItem;
    /// <summary>
    /// This is the root of the window. The close button turns it off and setActiveAndUpdateView
    /// turns it back on.
    /// </summary>
    private GameObject _gameObject;
    /// <summary>
    /// This is the pool of cell wrappers. The shown code only adds to it; refreshGoodShow hides the
    /// surplus cells rather than removing them.
    /// </summary>
    private List<goodItem> _goodItems;
    private GameObject _goodItemDetailObj;
    private GoodItemDetail _goodItemDetail;
    /// <summary>
    /// Its parent object is the tip panel, which both tip handlers use to show and hide it.
    /// </summary>
    private GameObject _closeTipBtn;
    
    public MainUIMallView()
    {
        
    }
    
    // Use this for initialization
    public override void initComponent () 
	{
        // The base setup runs first, and initUI is then handed _transform.
        base.initComponent();
        initUI(_transform);
	}
    
    public void initUI(Transform tf)
    {
        // The pool is created here, so refreshGoodShow and goodItemClick must not run before
        // initUI.
        _goodItems = new List<goodItem>();
        _goodItemDetailObj = tf.FindChild("ItemDetail").gameObject;
        // The detail wrapper wires its own close and buy buttons in its constructor.
        _goodItemDetail = new GoodItemDetail(_goodItemDetailObj.transform);

        _gameObject = tf.gameObject;
        _closeBtn = tf.FindChild("closeBtn").gameObject;
        _jewelAddBtn = tf.FindChild("Right/JewelObj/BuyBtn").gameObject;
        _tipsBtn = tf.FindChild("Right/TipBtn").gameObject;
        _jewelNumLab = tf.FindChild("Right/JewelObj/JewelNum").GetComponent<UILabel>();
        
        _chooseToggle = tf.FindChild("Left/ToggleList/Grid/ChooseToggle").GetComponent<UIToggle>();
        _gunToggle = tf.FindChild("Left/ToggleList/Grid/GunToggle").GetComponent<UIToggle>();
        _skinToggle = tf.FindChild("Left/ToggleList/Grid/SkinToggle").GetComponent<UIToggle>();
        _grid = tf.FindChild("Right/ScrollView/GoodList").GetComponent<UIGrid>();
        _goodItem = tf.FindChild("Right/GoodItem").gameObject;
        
		// The sub-toggles are found relative to this row, not relative to the window root.
		_subToggleObj = tf.FindChild("Right/ToggleList/Grid").gameObject;
		_subAllToggle = _subToggleObj.transform.FindChild("AllToggle").GetComponent<UIToggle>();
		_subManToggle = _subToggleObj.transform.FindChild("ManToggle").GetComponent<UIToggle>();
		_subYuJieToggle = _subToggleObj.transform.FindChild("YuJieToggle").GetComponent<UIToggle>();
		_subLuoLiToggle	= _subToggleObj.transform.FindChild("LuoLiToggle").GetComponent<UIToggle>();        
        
        _closeTipBtn = tf.FindChild("Right/Tip/CloseTip").gameObject;
    }
    
    public override void initEvent()
    {
        // Assigning onClick with "=" replaces any earlier handler. The onChange.Add calls below
        // append, so running initEvent twice would call each toggle handler twice.
        UIEventListener.Get(_closeBtn).onClick = onCloseBtnClick;
        UIEventListener.Get(_jewelAddBtn).onClick = onJewelAddBtnClick;
        UIEventListener.Get(_tipsBtn).onClick = onTipBtnClick;
        UIEventListener.Get(_closeTipBtn).onClick = onCloseTipBtnClick;
        
        // All three tabs share one handler. It reads the values of all the toggles rather than
        // checking which one fired, so the result is the same whichever toggle raised the change.
        _chooseToggle.onChange.Add(new EventDelegate(onToggleClick));
        _gunToggle.onChange.Add(new EventDelegate(onToggleClick));
        _skinToggle.onChange.Add(new EventDelegate(onToggleClick));
        _subAllToggle.onChange.Add(new EventDelegate(onSubToggleClick));
        _subManToggle.onChange.Add(new EventDelegate(onSubToggleClick));
        _subYuJieToggle.onChange.Add(new EventDelegate(onSubToggleClick));
        _subLuoLiToggle.onChange.Add(new EventDelegate(onSubToggleClick));
    }
    
    /// <summary>
    /// It has the same effect as the label update in setActiveAndUpdateView. The optional EventBase
    /// parameter lets it be called directly or used as an event listener.
    /// </summary>
    private void changeGoldUpdate(EventBase e = null)
    {
        // Concatenating with string.Empty turns the diamond number into the label text.
        _jewelNumLab.text = string.Empty + GameData.itn.mp.diamond;
    }
    
    private void onToggleClick()
    {
        // The sub-row is hidden first, so it is visible only when the skin check below turns it
        // back on. The checks run in order and the first selected tab wins.
        _subToggleObj.SetActive(false);
        if( _chooseToggle.value)
        {
            return;
        }
        
        if(_gunToggle.value)
        {
            return;
        }
        
        if (_skinToggle.value)
        {
            _subToggleObj.SetActive(true);
            return;
        }
    }
    
    private void onSubToggleClick()
    {
        if (_subAllToggle.value )
        {
            return;
        }
        if (_subManToggle.value)
        {
            return;
        }
        

        if (_subYuJieToggle.value)
        {
            return;
        }


        if (_subLuoLiToggle.value)
        {
            return;
        }
    }
    
    private void onCloseBtnClick(GameObject obGameObject)
    {
        // Only the root is turned off, so the widgets and the pool survive until the window is
        // shown again.
        _gameObject.SetActive(false);
    }
    
    private void onJewelAddBtnClick(GameObject obGameObject)
    {
        // Opens another window by its prefab name through UIManager. The other arguments are
        // passed through unchanged, and this window stays active.
        UIManager.instance.loadWindow("pre_ui_Charge_ui", 0, null, null, true, true, 0.5f, 3);
    }
    
    private void onTipBtnClick(GameObject obGameObject)
    {
        // The tip panel is reached through the close-tip button's parent, so the same object is
        // shown here and hidden in onCloseTipBtnClick.
        _closeTipBtn.transform.parent.gameObject.SetActive(true);
    }
    
    private void onCloseTipBtnClick(GameObject obGameObject)
    {
        _closeTipBtn.transform.parent.gameObject.SetActive(false);
    }
    
    public void setActiveAndUpdateView()
    {
        
        // The root is turned on before the refresh, so the grid is laid out while it is active.
        _gameObject.SetActive(true);

        _jewelNumLab.text = string.Empty + GameData.itn.mp.diamond;
        refreshGoodShow(); 
    }
    
    /// <summary>
    /// First the pool grows by goodCount minus itemCount, then the first goodCount cells are shown
    /// and the rest hidden, then data is set. For example, with 5 goods and 3 cells, 2 clones are
    /// added. Both counts start at 0 here, so the loops do nothing and only repositionNow is set.
    /// </summary>
    private void refreshGoodShow()
    {
        int goodCount = 0;
        int itemCount = 0;
        if(itemCount < goodCount)
        {
            for(int idx = 0; idx < goodCount - itemCount; idx++)
            {
                // AddChild parents the clone under the grid. The clone is switched on explicitly
                // because it copies the template's active state.
                GameObject goodObj = NGUITools.AddChild(_grid.gameObject, _goodItem);
                goodItem itemTmp = new goodItem(goodObj.transform, goodItemClick);
                _goodItems.Add(itemTmp);
                itemTmp.transform.gameObject.SetActive(true);
            }
        }
        
        for(int i = 0; i< itemCount; i++)
        {
            // Cells past goodCount are hidden, not destroyed, so a later refresh can reuse them.
            if(i < goodCount)
            {
                _goodItems[i].transform.gameObject.SetActive(true);
            }
            else
            {
                _goodItems[i].transform.gameObject.SetActive(false);
            }
        }
        
        for(int idx = 0; idx < goodCount; idx++){
            _goodItems[idx].setData();
        }
        // This asks NGUI's UIGrid to arrange its children again on its next update.
        _grid.repositionNow = true;
    }
    
    private void goodItemClick(goodItem item)
    {
        // The panel is filled before it is activated, so it never appears with stale content.
        _goodItemDetail.setGoodItemDetailData();
        _goodItemDetailObj.SetActive(true);
    }
    
    /// <summary>
    /// Wraps one cloned cell. The callback passed to the constructor becomes the iconClick
    /// subscriber and receives this wrapper when the icon is clicked.
    /// </summary>
    public class goodItem
    {      
        public delegate void onClick(goodItem item);
        private UISprite _goodIcon; //商品图标
        private UILabel _goodName;  //商品名称
        private UILabel _goodPrice; //商品价格
        
        public event onClick iconClick;
        public Transform transform;
        public goodItem(Transform tf, onClick clickEvent)
        {
            transform = tf;
            _goodIcon = tf.FindChild("Icon").GetComponent<UISprite>();
            _goodName = tf.FindChild("GoodName").GetComponent<UILabel>();
            _goodPrice = tf.FindChild("PriceLab").GetComponent<UILabel>();
            // Assigning to the event from inside the class replaces any existing subscribers with
            // this one callback.
            iconClick = clickEvent;
            initEvent();
        }
            
        private void initEvent()
        {
            UIEventListener.Get(_goodIcon.gameObject).onClick = onGoodIconClick;
        }
        
        private void onGoodIconClick(GameObject go)
        {
            // The check covers the case where nothing is subscribed, since raising a null event
            // would throw.
            if(iconClick != null)
            {
                iconClick( this);
            }
        }
        
        public void setData()
        {
        }
        
    }
    
    /// <summary>
    /// Wraps the item detail panel. Its close button hides only this panel and leaves the shop
    /// window open.
    /// </summary>
    public class GoodItemDetail
    {
        private GameObject _closeButton;
        private GameObject _buyButton;
        private UILabel   _goodNameLab;
        private UILabel   _goodDetail;
        private UILabel   _priceLabel;
        private UISprite  _goodIcon;
        private GameObject _gameObject;
        public GoodItemDetail(Transform tf)
        {
            _gameObject = tf.gameObject;
            _closeButton = tf.FindChild("closeBtn").gameObject;
            _buyButton = tf.FindChild("BuyBtn").gameObject;
            _goodNameLab = tf.FindChild("GoodName").GetComponent<UILabel>();
            _goodDetail = tf.FindChild("GoodDetail").GetComponent<UILabel>();
            _priceLabel = tf.FindChild("PriceLab").GetComponent<UILabel>();
            _goodIcon = tf.FindChild("PriceLab").GetComponent<UISprite>();
            
            initEvent();
        }
        
        private void initEvent()
        {
            // Here "+=" is used, so building a second wrapper on the same objects would stack its
            // handlers on top of the first ones.
            UIEventListener.Get(_closeButton).onClick += onCloseButtonClick;
            UIEventListener.Get(_buyButton).onClick += onBuyButtonClick;
        }
        
        private void onCloseButtonClick(GameObject ob)
        {
            _gameObject.SetActive(false);
        }
        
        private void onBuyButtonClick(GameObject ob)
        {
           
        }
        
        public void setGoodItemDetailData()
        {
        }
    }

    
}
