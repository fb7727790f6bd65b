/*
 * Tail-flame tab that lists every tail skin config as a TailItem, with owned goods first, and
 * handles unlocking and equipping. Clicking an item records it as curTailItem: an unowned one
 * shows the unlock panel with its diamond cost, and an owned one opens a shared button list whose
 * put-on and put-off events reach BagManager. Buying asks for confirmation, then sends a mall
 * purchase for the item's store entry. A factory_update_skin_list event refills the slots, which
 * are created once after init.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using XLua;
using AutoProtoClass;
/// <summary>
/// 功能：尾焰 
/// </summary>
[Hotfix]
public class TankFactoryTailUI : UIItemBase
{
	private UIGrid _tailGrid;
	private GameObject _tailItemPre;
	/// <summary>
	/// One slot per tail skin config: indexes below the owned count hold owned goods, and the rest
	/// hold unowned configs.
	/// </summary>
	public List<TailItem> _tailItems = new List<TailItem>();
	private GameObject _unlock;
	private UIButton _unlockBtn;
	private UILabel _diamondCost;
    /// <summary>
    /// Set by onTailItemClick; the unlock and purchase paths read its config, so an item must be
    /// clicked first.
    /// </summary>
    public TailItem curTailItem;
    public TankFactoryTailUI()
	{
	}
	
	protected override void autoInitUI()
	{
		base.initUI();
		_tailGrid = transform.Find("`tialView/tailGrid").GetComponent<UIGrid>();
		_tailItemPre = transform.Find("`tialView/tailGrid/_tailItemPre").gameObject;
		_unlock = transform.Find("unlock").gameObject;
		_unlockBtn = transform.Find("unlock/_unlockBtn").GetComponent<UIButton>();
		_diamondCost = transform.Find("unlock/diamondCost").GetComponent<UILabel>();
		

	}
	
    protected override void autoInitEvent()
	{
		base.initEvent();
			EventDelegate.Add(_unlockBtn.onClick, btnClickHandler);
		MvcEventDispatcher.instance.addEventListener("factory_update_skin_list",refreshItems);
		
	}

	/// <summary>
	/// Runs when the skin list changes: it hides the unlock panel, refills the slots and closes the
	/// button list.
	/// </summary>
	private void refreshItems(EventBase param){
		_unlock.SetActive (false);
		updateByModel ();
		MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
	}
	
	
	/// <summary>
	/// 自动生成的事件处理
	/// </summary>
	protected virtual void btnClickHandler()
	{
		if(UIButton.current == _unlockBtn){
			StoreConfig storeConfig = GameData.itn.cfg.getStoreConfigByTailId(curTailItem.config.id);
			// The diamond price is element 2 of the first cost entry.
			int cost = storeConfig.cost[0][2];
			bool isEnough = GameData.itn.mp.diamond >= cost;
			if(isEnough){
				string tip = string.Format("确定花费{0}解锁{1}？", cost, curTailItem.config.goodsName);
				// The dialog passes its result to buyTail, which only sends the purchase when that
				// value is positive.
				ToolTipManager.instance.showGameTipFrameHaveReturn(tip,UIWidget.Pivot.Center,"确定",buyTail);
			}else{
				ToolTipManager.instance.showNormalMes("钻石不足");
			}
		}
	}
	protected override void doAfterInit()
	{
		base.doAfterInit();
		initTailItems ();
		_unlock.SetActive (false);
		_tailItemPre.SetActive (false);
	}
	
	
	protected override void initEvent()
	{
		base.initEvent();
		MvcEventDispatcher.instance.addEventListener("button_list_click_put_on",putOn);
		MvcEventDispatcher.instance.addEventListener("button_list_click_put_off",putOff);
	}
	
	private void putOff(EventBase e){
		object param = (e as EventSimpleParam).objParams;
		// Events whose payload is not a TailItem are ignored.
		if (!(param is TailItem)) {
			return;
		}
		
		TailItem item = param as TailItem;
		BagManager.instance.unEquipBag (item.data);
	}
	
	private void putOn(EventBase e){
		object param = (e as EventSimpleParam).objParams;
		if (!(param is TailItem)) {
			return;
		}
		
		TailItem item = param as TailItem;
		
		BagManager.instance.equipBag (item.data);
	}
	void initTailItems(){
		List<Goods> haveTaliData = BagManager.instance.getDataBySkinType (SkinType.Tail);
		// Sorted by descending curState, so state 1 comes before 0, then -1.
		haveTaliData.Sort (comparision);
		List<SkinConfig> unhaveConfigs = GameData.itn.cfg.getSkinConfigSByType (SkinType.Tail);
		// Creates one slot per tail config, not one per owned good.
		UIUtil.CreateItemByCount<TailItem> (unhaveConfigs.Count, _tailItems, _tailGrid.gameObject, _tailItemPre.gameObject);
		
		for(int i = 0 ; i < haveTaliData.Count ; i ++){
			SkinConfig cfg = GameData.itn.cfg.getTailSkinConfigById(haveTaliData[i].id);
			_tailItems[i].update (cfg,haveTaliData[i]);
			_tailItems [i].onTailItemclick = onTailItemClick;
			// Removing the owned config leaves only unowned configs for the second loop. Example:
			// 5 configs and 2 owned goods fill slots 0-1 with goods and slots 2-4 with the 3
			// remaining configs.
			unhaveConfigs.Remove(cfg);
		}
		
		for(int i = 0 ; i < unhaveConfigs.Count ; i ++){
			_tailItems [i + haveTaliData.Count].update (unhaveConfigs[i],null);
			_tailItems [i+ haveTaliData.Count].onTailItemclick = onTailItemClick;
		}
		
		_tailGrid.Reposition ();
	}
	
	/// <summary>
	/// Same fill as initTailItems, but it reuses the slots created there without creating new ones.
	/// </summary>
	public void updateByModel(){
		List<Goods> haveTaliData = BagManager.instance.getDataBySkinType (SkinType.Tail);
		haveTaliData.Sort (comparision);
		List<SkinConfig> unhaveConfigs = GameData.itn.cfg.getSkinConfigSByType (SkinType.Tail);

		for(int i = 0 ; i < haveTaliData.Count ; i ++){
			SkinConfig cfg = GameData.itn.cfg.getTailSkinConfigById(haveTaliData[i].id);
			_tailItems[i].update (cfg,haveTaliData[i]);
			_tailItems [i].onTailItemclick = onTailItemClick;
			unhaveConfigs.Remove(cfg);
		}

		for(int i = 0 ; i < unhaveConfigs.Count ; i ++){
			_tailItems [i + haveTaliData.Count].update (unhaveConfigs[i],null);
			_tailItems [i+ haveTaliData.Count].onTailItemclick = onTailItemClick;
		}

		_tailGrid.Reposition ();
	}

	void buyTail(int sure){
		if(sure <= 0){
			return;
		}

		StoreConfig storeConfig = GameData.itn.cfg.getStoreConfigByTailId(curTailItem.config.id);
		NetManager.instance.sendProto(203, new Proto_MSG_MALL_BUY(storeConfig.id), true);
	}

	void onTailItemClick(TailItem item){
		curTailItem = item;
		bool isUnhave = item.data == null;
		// An item counts as owned only when it has goods data whose curState is 0 or 1; any other
		// state shows the unlock panel, as a missing good does.
		isUnhave = true == isUnhave ? true : !(item.data.curState == 0 || item.data.curState == 1);

		_unlock.gameObject.SetActive (isUnhave);
		int cost = item.storeConfig.cost[0][2];
		int haveDiamond = GameData.itn.mp.diamond;
		_diamondCost.text = cost.ToString ();
		bool isEnough =  haveDiamond >= cost;
		// When diamonds fall short, the price turns red and the button gets the gray sprite and is
		// disabled.
		_diamondCost.color = isEnough ? UIUtil.calColor6(0xffc62d) : Color.red;
		_unlockBtn.normalSprite = isEnough ? "btn_Style1Yellow" : "btn_Style1Gray";
		_unlockBtn.enabled = isEnough;
		
		if (!isUnhave) {
			MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_open",item));		
		}else{
			MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));	
		}
	}

	int comparision(Goods a, Goods b){
		// The negated compare gives descending order, so states -1, 1, 0 sort as 1, 0, -1.
		return - a.curState.CompareTo(b.curState);
	}

	/// <summary>
	/// Tail item.
	/// </summary>
	[Hotfix]
	public class TailItem:UIItemBase{

		/// <summary>
		/// Set by the owning tab; a button click forwards this item to it.
		/// </summary>
		public SimpleDelegate.Action<TailItem> onTailItemclick;

		private GameObject _shield;
		private GameObject _bg;
		private UISprite _part0;
		private UISprite _part1;
		private UISprite _icon;
		private UILabel _name;
		private UISprite _lock;
		private UIButton _btn;
		private UILabel _using;
		public SkinConfig config;
		public Goods data;
		public StoreConfig storeConfig;
		private UILabel _time;

		public TailItem(){
		}
		
		protected override void autoInitUI()
		{
			base.initUI();
			_shield = transform.Find("_shield").gameObject;
			_bg = transform.Find("bg").gameObject;
			_part0 = transform.Find("bg/part0").GetComponent<UISprite>();
			_part1 = transform.Find("bg/part1").GetComponent<UISprite>();
			_icon = transform.Find("icon").GetComponent<UISprite>();
			_name = transform.Find("name").GetComponent<UILabel>();
			_lock = transform.Find("lock").GetComponent<UISprite>();
			_btn = transform.Find("btn").GetComponent<UIButton>();
			_using = transform.Find("using").GetComponent<UILabel>();
			_time = transform.Find ("time").GetComponent<UILabel> ();
			
		}
		
		protected override void autoInitEvent()
		{
			base.initEvent();
			EventDelegate.Add(_btn.onClick, btnClickHandler);
		}
		
		/// <summary>
		/// 自动生成的事件处理
		/// </summary>
		protected virtual void btnClickHandler()
		{
			if(UIButton.current == _btn && onTailItemclick != null){
				onTailItemclick(this);
			}
		}

		/// <summary>
		/// Update the specified skinConfig and data.
		/// </summary>
		/// <param name="skinConfig">Skin config.</param>
		/// <param name="data">Data.</param>
		public void update(SkinConfig skinConfig, Goods data){
			config = skinConfig;
			this.data = data;
			// Store entry looked up by the tail config id; its cost feeds the lock state below.
			storeConfig = GameData.itn.cfg.getStoreConfigByTailId (config.id);

			if (config == null) {
				return;
			}
			
			// A good with curState -1 is treated as not owned, like having no good at all.
			bool isHave = data != null && data.curState != -1;
			_icon.spriteName = config.iconName;
			_name.text = config.goodsName;
			int cost = storeConfig.cost [0] [2];
			bool isEnough = GameData.itn.mp.diamond >= cost;
			int lockState = 1;
			if(data!=null){
				// lockState is 0 for a good not in state -1; otherwise it is 2 if diamonds cover
				// the price, else 1. Example: price 100, 80 diamonds and no good gives 1.
				lockState = data.curState == -1 ? (isEnough ? 2 :1) : 0;
			}else{
				lockState = isEnough ? 2 : 1;
			}
			_using.gameObject.SetActive (data != null && data.curState == 1);
			// Time text is empty without a good and 永久 for a permanent one; otherwise it shows
			// hours, switching to days from 24 on. Example: 48 gives 2天, 5 gives 5小时.
			string getTime = data == null ? string.Empty : data.isForever == true ? "永久": null;
			if(getTime == null){
				getTime = data.residueTime >= 24 ? data.residueTime  / 24 + "天" : data.residueTime + "小时";
			}
			_time.text = getTime;
			// The shield shows, and the time label hides, for items not owned.
			_shield.gameObject.SetActive (!isHave);
			TransformUtil.setActives (isHave,_time);

			IconMananger.instance.updateLockIcon (_lock, lockState);
		}
	}
}
