/*
 * Runs the store window: initComponent looks up the NGUI widgets, wires every button to one click
 * handler and listens for the "store_update" and "diamondChange" events. A goods type (2 or 4 from
 * the tabs, or one passed to updateByModle) goes to updateGoods, which asks the store manager for
 * that type's list and draws it into the grid. The grid reuses a pool of GoodsItem rows and clones
 * the hidden prefab only when the list is longer than the pool. A row's buy button opens the info
 * box through a delegate, and the confirm button either sends a purchase proto or shows the
 * reminder box when diamonds are short. GoodsItem fills one row from a GoodsBase, choosing its buy
 * or owned state and its time text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
/**
 * 功能:商城主界面
 * */
 public class StoreUI : WindowBase
{ 

    //页签
    private UIButton _huanyingBtn;
    private UIButton _otherGoodsBtn;
    private UIToggle _huanyingToggle;
    private UIToggle _otherGoodsToggle;

    private UIGrid _goodsgGrid;
    private GameObject _goodsPre;
    private GameObject _reminderBox;
    private GameObject _goodsInfoBox;
    private UIButton _zuanshiInfoBtn;

    private GameObject _boxParent;
    
    //进入背包
    private UIButton _goBoxBtn;

    //信息面板属性
    private UILabel _goodsInfoLabel;
    private UIButton _goodsBuyBtn;
    private UIButton _useBtn;
    /// <summary>
    /// Id of the goods shown in the info box, with 0 meaning none is open. updateGoodsInfoBox sets
    /// it, and the shield button and buyGoods clear it. buyGoods does nothing while it is 0 or
    /// below.
    /// </summary>
    private int _curOpenGoodsId = 0;
    private UIButton _goodsInfoShieldBtn;
    private UISprite _diamondSprit;

     //钻石询问框
    private UIButton _remainderShieldBtn;
    private UIButton _goAchivementUIBtn;
    private UILabel _diamondCount;

    /// <summary>
    /// Type last chosen by a tab or by updateByModle; eventHandler redraws with it when the store
    /// data changes.
    /// </summary>
    private int _curIndex = 2;
    /// <summary>
    /// Type last drawn by updateGoods. A new type that differs from it makes the grid reposition
    /// and the scroll view reset.
    /// </summary>
    private int _curType = 2;

    /// <summary>
    /// Row pool indexed in step with the grid's children. updateGoods reads childCount as the pool
    /// size, so this list and the grid's child count must stay equal.
    /// </summary>
    private List<GoodsItem> _allGoods = new List<GoodsItem>();

    public StoreUI()
    {

    }

    //预留注册事件接口
    public override void initComponent()
    {
        //获取当前界面按钮组件
        base.initComponent();

       
        _huanyingBtn = this._transform.Find("top/togGrid/goodsItem3").GetComponent<UIButton>();
        _huanyingToggle = this._transform.Find("top/togGrid/goodsItem3").GetComponent<UIToggle>();
        _otherGoodsBtn = this._transform.Find("top/togGrid/goodsItem4").GetComponent<UIButton>();
        _otherGoodsToggle = this._transform.Find("top/togGrid/goodsItem4").GetComponent<UIToggle>();
        _goodsgGrid = this._transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        _goodsPre = this._transform.Find("Scroll View/Grid/goodsPre").gameObject;
        // Moving the template out of the grid keeps it out of the grid's childCount and out of its
        // layout, so it is never counted or shown as a row.
        _goodsPre.transform.parent = this._transform;
        _goodsPre.SetActive(false);
        _reminderBox = this._transform.Find("reminder").gameObject;
        _reminderBox.SetActive(false);

        _goodsInfoBox = this._transform.Find("infoBox").gameObject;
        _goodsInfoBox.SetActive(false);

        _boxParent = _transform.Find("boxParent").gameObject;
        _goBoxBtn = base.transform.Find("boxParent/goBag").GetComponent<UIButton>();

        _diamondCount = this._transform.Find("zhuanshiShuliang").GetComponent<UILabel>();
        _zuanshiInfoBtn = this._transform.Find("zhuanshiBtn").GetComponent<UIButton>();
       

        EventDelegate.Add(_huanyingBtn.onClick, btnHandler);
        EventDelegate.Add(_otherGoodsBtn.onClick, btnHandler);
        EventDelegate.Add(_zuanshiInfoBtn.onClick, btnHandler);
        EventDelegate.Add(_goBoxBtn.onClick, btnHandler);
        GameData.itn.mp.storeManager.initData();

        _goodsInfoLabel = this._transform.Find("infoBox/goodsInfoLabel").GetComponent<UILabel>();
        _goodsBuyBtn = this._transform.Find("infoBox/duihuanBtn").GetComponent<UIButton>();
        _goodsInfoShieldBtn = this._transform.Find("infoBox/shieldBtn").GetComponent<UIButton>();
        _diamondSprit = this._transform.Find("infoBox/zuanshi").GetComponent<UISprite>();

        _useBtn = this._transform.Find("infoBox/useBtn").GetComponent<UIButton>();


        EventDelegate.Add(this._useBtn.onClick, this.btnHandler);
        EventDelegate.Add(_goodsBuyBtn.onClick, btnHandler);
        EventDelegate.Add(_goodsInfoShieldBtn.onClick, btnHandler);

        _remainderShieldBtn = this._transform.Find("reminder/shieldBtn").GetComponent<UIButton>();
        _goAchivementUIBtn = this._transform.Find("reminder/sureBtn").GetComponent<UIButton>();

        EventDelegate.Add(_remainderShieldBtn.onClick, btnHandler);
        EventDelegate.Add(_goAchivementUIBtn.onClick, btnHandler);

        // "store_update" redraws the current tab; "diamondChange" only refreshes the diamond
        // label.
        MvcEventDispatcher.instance.addEventListener("store_update", eventHandler);
        MvcEventDispatcher.instance.addEventListener("diamondChange", this.DiamondChange);
    }
    /// <summary>
    /// Shared handler for all buttons. It compares UIButton.current with each field in turn, and
    /// only the first match runs.
    /// </summary>
    private void btnHandler()
    {
        if (UIButton.current == _huanyingBtn)
        {
            //道具
            _curIndex = 2;
            updateGoods(2);
        }
        else if (UIButton.current == _otherGoodsBtn)
        {
            _curIndex = 4;
            updateGoods(4);
        }
        else if (UIButton.current == _goodsBuyBtn)
        {
            buyGoods();
        }
        else if (UIButton.current == _useBtn)
        {
           // Sends proto 503 with the open goods id, while buying sends 203. The id is not cleared
           // here, only the box is hidden.
           NetManager.instance.sendProto(503, new Proto_MSG_MALL_BUY(_curOpenGoodsId), true);
           this._goodsInfoBox.SetActive(false);
        }
        else if (UIButton.current == _goodsInfoShieldBtn)
        {
            _curOpenGoodsId = 0;
            this._goodsInfoBox.SetActive(false);
        }
        else if (UIButton.current == _goAchivementUIBtn)
        {
          this._reminderBox.SetActive(false);
          base.closeWin();
          UIManager.instance.loadWindow("pre_ui_achievement_ui", null, null, null, true, true);
        }
         else if (UIButton.current == _remainderShieldBtn)
        {
          this._reminderBox.SetActive(false);
        }
        else if (UIButton.current == _zuanshiInfoBtn)
        {
            // The tip's return button reports back through gameTipFrameReturn.
            ToolTipManager.instance.showGameTipFrameHaveReturn("目前钻石只能通过成就系统获取哦", UIWidget.Pivot.Center, "获取", gameTipFrameReturn);
        }
        else if(UIButton.current == _goBoxBtn)
        {
            base.closeWin();
           // Closes the store and opens the bag window with 4 as its init data.
           UIManager.instance.loadWindow("pre_ui_bag_ui", 4, null, null, true, true);
        }
       
    }

    private void gameTipFrameReturn(int flag)
    {
        // A flag above 0 closes the store and opens the achievement window. Zero or a negative
        // flag leaves everything as it is.
        if (flag > 0)
        {
            this.closeWin();
            UIManager.instance.loadWindow("pre_ui_achievement_ui", null, null, null, true, true);
        }
    }
    /**
    * 刷新回调 
    * @method eventHandler
    * @param {EventBase} eb
    */
    private void eventHandler(EventBase eb)
    {
        updateGoods(_curIndex);
    }


    /**
     * 数据更新回调 
     * @method updateByModle
     * @param {initData_object} 更新数据
     */
    public override void updateByModle(object initData)
    {
        // Only an int is used here. Types 1 and 3 are dropped, so from this path updateGoods never
        // gets 3 and the boxParent branch is not reached.
        if (initData != null && initData is int)
        {
            int type = (int)initData;
            if (type == 1 || type == 3)
            {
                return;
            }
            _curIndex = type;
            updateGoods(_curIndex);
        }
    }


    /*** 购买物品  @method buyGoods*/
    private void buyGoods()
    {
        if (_curOpenGoodsId <= 0)
        {
            return;
        }
        // A missing config stops the purchase silently and leaves the info box open.
        StoreConfig _config = GameData.itn.cfg.getStoreConfigById(_curOpenGoodsId);
        if(_config ==null)
        {
            return;
        }
        // The price is the third entry of the first cost row. For example, 50 diamonds against a
        // cost of 60 shows the reminder instead of sending proto 203.
        if(GameData.itn.mp.storeManager.diamondCount >= _config.cost[0][2])
        {
            NetManager.instance.sendProto(203, new Proto_MSG_MALL_BUY(_config.id), true);
        }
        else
        {
            UILabel _remindLabel = this._reminderBox.transform.Find("messageLabel").GetComponent<UILabel>();
            _remindLabel.text = "您的货币不足哦，去获取一些吧";
            _reminderBox.SetActive(true);
        }
        // Both branches close the info box and clear the id, so buying again requires reopening
        // the box from a row.
        _goodsInfoBox.SetActive(false);
        _curOpenGoodsId = 0;
    }
	

    /// <summary>
    /// Refreshes the diamond label, marks the matching tab, then reuses, hides or adds rows until
    /// the grid shows exactly the goods of this type.
    /// </summary>
    public void updateGoods(int type)
    {
        updateDiamond();
        bool isNeedReset = false;
        // Switching types needs a layout reset even when no rows are added, because the visible
        // set of rows changes.
        if(type != _curType)
        {
            isNeedReset = true;
        }
        _curType = type;
       
        switch (type)
        {
            case 2://道具
                // Checking the toggle here keeps the tab highlight right when the type arrives
                // from updateByModle or an event rather than a click. Other types leave the
                // toggles as they are.
                _huanyingToggle.value = true;
                break;
            case 4:
                _otherGoodsToggle.value = true;
                break;
        }
        if(type == 3)
        {
            this._boxParent.SetActive(true);
        }
        else
        {
            this._boxParent.SetActive(false);
        }
      
        List<GoodsBase> _goodsList = GameData.itn.mp.storeManager.getGoodsListByType(type);
        int _curGoodsItemCount = _goodsgGrid.transform.childCount;
        //当前生成的格子数比物品的格子还多
        if(_curGoodsItemCount >= _goodsList.Count)
        {
            for (int i = 0; i < _goodsList.Count; i++)
            {
                _allGoods[i].update(_goodsList[i]);
                _allGoods[i].setVisible(true);
            }
            //其余隐藏
            for (int j = _goodsList.Count; j < _curGoodsItemCount; j++)
            {
                _allGoods[j].setVisible(false);
            }
        }
        //物品格子数大于当前生成的格子数
        if (_curGoodsItemCount < _goodsList.Count)
        {
            for (int i = 0; i < _curGoodsItemCount; i++)
            {
                _allGoods[i].update(_goodsList[i]);
                // Reused rows may have been hidden by an earlier, shorter list, so they are shown
                // again.
                _allGoods[i].setVisible(true);
            }

            for (int j = _curGoodsItemCount; j < _goodsList.Count;j++ )
            {
                GameObject _obj = NGUITools.AddChild(_goodsgGrid.gameObject, _goodsPre);
                _obj.SetActive(true);
                GoodsItem _goodsIcon = new GoodsItem(_obj.transform);
                _goodsIcon.update(_goodsList[j]);
                // Only rows created here get the callback, which is why every pooled row can open
                // the info box.
                _goodsIcon.buyBtnOnclick = openInfoBox;
                _allGoods.Add(_goodsIcon);
            }
            // New children need a grid layout pass and a scroll reset, or they would overlap or
            // sit off screen.
            this._goodsgGrid.repositionNow = true;
            this._goodsgGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
           
        }
     
        if (isNeedReset)
        {
            this._goodsgGrid.repositionNow = true;
            this._goodsgGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
      
    }
    /// <summary>
    /// Callback handed to every row, which receives the clicked GoodsItem.
    /// </summary>
    private void openInfoBox(GoodsItem icon)
    {
        updateGoodsInfoBox(icon);
        _goodsInfoBox.SetActive(true);
    }
   


    private void updateGoodsInfoBox(GoodsItem icon)
    {
        this._goodsInfoLabel.text = "确定兑换" + icon.data.goods.name;
        // The id comes from the row's config and is what buyGoods and the use button later send.
        _curOpenGoodsId = icon.data.config.id; 
    }
    public void DiamondChange(EventBase eb)
    {
        updateDiamond();
    }
    public void updateDiamond()
    {
        // Appending string.Empty turns the count into the label text.
        this._diamondCount.text = GameData.itn.mp.storeManager.diamondCount + string.Empty;
    }
    private void OnEnable()
    {
        // Each time the window becomes active it asks the server for the list with proto 501. The
        // reply is expected to arrive as the store events handled above.
        NetManager.instance.sendProto(501, new Proto_MSG_SKIN_GET_LIST(), true);
    }

    private void OnDisable()
    {
    }


   

}

/// <summary>
/// Wraps one grid row. update fills it from a GoodsBase, and a click on its buy button passes the
/// row itself to buyBtnOnclick.
/// </summary>
public class GoodsItem
{
    private Transform _transform;
    private UILabel _goodsName;
    private UISprite _icon;
    private UILabel _residueTimeLable;
    public GoodsBase data;
    public SimpleDelegate.TDelegate<GoodsItem> buyBtnOnclick;
    private UIButton _buyBtn;
    private GameObject _haveBuy;


    public GoodsItem(Transform transform)
    {
        this._transform = transform;
        this._goodsName = this._transform.Find("nameLabel").GetComponent<UILabel>();
        this._icon = this._transform.Find("iconBtn").GetComponent<UISprite>();
        this._residueTimeLable = this._transform.Find("residueTime").GetComponent<UILabel>();

        _buyBtn = this._transform.Find("optBtn/btn").GetComponent<UIButton>();
        _haveBuy = this._transform.Find("optBtn/haveBuy").gameObject;
        EventDelegate.Add(this._buyBtn.onClick, buyHandle);
        
    }
    private void useGoods()
    {
        NetManager.instance.sendProto(503, new Proto_MSG_MALL_BUY(data.config.id), true);
    }
    public void setVisible(bool b)
    {
        _transform.gameObject.SetActive(b);
    }
    /// <summary>
    /// A curState of -1 means not owned: the buy button shows and the owned marker hides. Any other
    /// state shows the reverse.
    /// </summary>
    public void update(GoodsBase goodsData)
    {
        data = goodsData;
        this._buyBtn.gameObject.SetActive(goodsData.curState == -1);
        _haveBuy.SetActive(!(goodsData.curState == -1));
        // The price label reads the same cost[0][2] value that buyGoods checks against the diamond
        // count.
        this._buyBtn.transform.Find("count").GetComponent<UILabel>().text = goodsData.config.cost[0][2] + string.Empty;
        if (goodsData.goods.flag == 9)
        {
            _residueTimeLable.text = "永久";
        }
        else
        {
            if (goodsData.curState == -1)
            {
                // For unowned goods, the first reward row's third entry is the duration in hours,
                // and 0 shows the permanent text.
                if(goodsData.config.reward[0][2] == 0)
                {
                    _residueTimeLable.text = "永久";
                }
                else
                {
                    // Hours are split into days and remainder. For example, 30 gives 1 day and 6
                    // hours (third format), 24 gives 1 day and 0 hours (day format), and 5 gives 0
                    // days (hour format). Each format puts the cost before the slash.
                    int _day = goodsData.config.reward[0][2] / 24;
                    int _hour = goodsData.config.reward[0][2] % 24;
                    if(_day == 0)
                    {
                        _residueTimeLable.text = string.Format("{0}/{1}小时", goodsData.config.cost[0][2], _hour);
                    }else if(_hour == 0){
                         _residueTimeLable.text = string.Format("{0}/{1}天", goodsData.config.cost[0][2], _day);
                    }
                    else
                    {
                        _residueTimeLable.text = string.Format("{0}/{1}天{2}小时", goodsData.config.cost[0][2], _day, _hour);
                    }
                    
                }
            }
            else if(goodsData.curState == 0)
            {
                // For curState 0, a residueTime of 0 or less shows the permanent text. Otherwise
                // 50 hours shows as 2 days 2 hours.
                if(goodsData.residueTime <= 0)
                {
                    _residueTimeLable.text = "永久";
                }
                else
                {
                    int _day = goodsData.residueTime / 24;
                    int _hour = goodsData.residueTime % 24;
                    _residueTimeLable.text = string.Format("剩余{0}天{1}时", _day, _hour);
                }
                
              
            }
            else
            {
                // Any other owned state shows the remaining time without a check on residueTime
                // and relabels the owned marker.
                int _day = goodsData.residueTime / 24;
                int _hour = goodsData.residueTime % 24;
                _residueTimeLable.text = string.Format("剩余{0}天{1}时", _day, _hour);
                _haveBuy.transform.Find("useLabel").GetComponent<UILabel>().text = "已拥有";
            }
        }
        
        IconMananger.instance.updateSkin(this._icon, goodsData.goods.iconName);
        this._goodsName.text = goodsData.goods.name;
    }
    private void buyHandle()
    {
        // A row with no callback ignores clicks instead of throwing.
        if(buyBtnOnclick != null)
        {
            buyBtnOnclick(this);
        }
    }
}
