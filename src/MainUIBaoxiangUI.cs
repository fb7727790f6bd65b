/*
 * Drives the main-screen chest strip and its pop-up panel. The strip has four normal chest slots,
 * a time chest and a star chest; the panel shows one chest and reveals its rewards card by card.
 * The outer class listens for dispatcher events, rebuilds slot wrappers from BoxSystemManager
 * data, and turns the slot glow effects on or off depending on whether other UI windows are open.
 * Clicking a slot dispatches an event back to the outer class, which either shows the panel or,
 * for a chest in state 2, marks the panel as opening and sends an open request. The reply arrives
 * as another event that fills the panel's reward list; each later click on the panel icon reveals
 * one card, then lays out all cards, then allows closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;
using AutoProtoClass;

/// <summary>
/// Main-screen chest container. It owns the slot wrappers for the normal, time and star chests and
/// the single shared message panel. Other code reaches it through
/// UIManager.instance.mainUI.baoxiangUI.
/// </summary>
[Hotfix(HotfixFlag.Stateless)]
public class MainUIBaoxiangUI : UIItemBase
{
	/// <summary>
	/// Shared panel. Slot wrappers reach it through UIManager.instance.mainUI.baoxiangUI to refresh
	/// it when their chest changes to state 2.
	/// </summary>
	public MainUIBaoxiangUI.BaoxiangMessageUI baoxiangMessageUI;

	private GameObject _baoxiangParent;

	/// <summary>
	/// Hidden template that UIUtil.CreateItemByCount clones for the normal slots.
	/// </summary>
	private GameObject _baoxiangItem;

	private GameObject _timeBoxGo;

	private GameObject _starBoxGo;

	/// <summary>
	/// Wrappers for the normal slots; after updateBaoxiangModel, entry j holds the chest of index j
	/// + 1.
	/// </summary>
	private List<MainUIBaoxiangUI.BaoxiangItem> _baoxiangItemLst = new List<MainUIBaoxiangUI.BaoxiangItem>();

	private MainUIBaoxiangUI.BaoxiangItem _timeBoxItem;

	private MainUIBaoxiangUI.BaoxiangItem _starBoxItem;

	/// <summary>
	/// Number of normal slots; getBoxDataByIndex is asked for indices 1 up to this value.
	/// </summary>
	private static readonly int NORMAL_BOX_COUNT = 4;

	/// <summary>
	/// Index of the normal chest that setNewBoxLookEmpty currently draws as empty, or -1 when there
	/// is none.
	/// </summary>
	private int _lastEmptyIndex = -1;

	public List<MainUIBaoxiangUI.BaoxiangItem> baoxiangItemLst
	{
		get
		{
			return this._baoxiangItemLst;
		}
	}

	/// <summary>
	/// Shows a slot's glow only when active is true and its chest is in state 1; for example,
	/// active true with states 1, 2, 0 and 3 lights only the first slot. The star and time wrappers
	/// come after the list because their own update events create them later, so they may still be
	/// null.
	/// </summary>
	public void setEffectActive(bool active)
	{
		for (int i = 0; i < this._baoxiangItemLst.Count; i++)
		{
			if (this._baoxiangItemLst[i].box != null && this._baoxiangItemLst[i] != null && this._baoxiangItemLst[i].effectParent != null)
			{
				this._baoxiangItemLst[i].effectParent.SetActive(active && this._baoxiangItemLst[i].box.CurState == 1);
			}
		}
		if (this._starBoxItem != null && this._starBoxItem.box != null)
		{
			this._starBoxItem.effectParent.SetActive(active && this._starBoxItem.box.CurState == 1);
		}
		if (this._timeBoxItem != null)
		{
			this._timeBoxItem.effectParent.SetActive(active && this._timeBoxItem.box.CurState == 1);
		}
	}

	/// <summary>
	/// Returns the world position of the slot whose normal chest index equals
	/// BoxSystemManager.instance.NewBaoxiangIdx. If no slot matches, it logs an error and falls
	/// back to the first slot's position, or to Vector3.zero when that slot has no transform.
	/// </summary>
	public Vector3 getNewBaoxiangPos()
	{
		for (int i = 0; i < this._baoxiangItemLst.Count; i++)
		{
			BoxSystemManager.BoxNormal boxNormal = this._baoxiangItemLst[i].box as BoxSystemManager.BoxNormal;
			if (this._baoxiangItemLst[i].box != null && boxNormal.index == BoxSystemManager.instance.NewBaoxiangIdx)
			{
				return this._baoxiangItemLst[i].transform.position;
			}
		}
		MyLog.LogError(string.Format("找不到新宝箱位置！{0}", BoxSystemManager.instance.NewBaoxiangIdx));
		if (this._baoxiangItemLst[0].transform == null)
		{
			return Vector3.zero;
		}
		return this._baoxiangItemLst[0].transform.position;
	}

	/// <summary>
	/// Registers the chest-list, time-chest, star-chest and panel-open events first, then finds the
	/// child objects. The panel is bound to an object two levels above this one, and its onClose
	/// hook turns the glow effects back on.
	/// </summary>
	protected override void initUI()
	{
		MvcEventDispatcher.instance.addEventListener("makesystem_udpate_normal_box_list", new EventDispatcher.EventDelegate(this.updateBaoxiangModel), false);
		MvcEventDispatcher.instance.addEventListener("makesystem_update_timebox", new EventDispatcher.EventDelegate(this.updateTimeBaoxiangModel), false);
		MvcEventDispatcher.instance.addEventListener("makesystem_update_starbox", new EventDispatcher.EventDelegate(this.updateStarBaoxiangModel), false);
		MvcEventDispatcher.instance.addEventListener("maeksytem_open_baoxiangMessageUI", new EventDispatcher.EventDelegate(this.openBaoxiangMessageUI), false);
		this._baoxiangParent = base.transform.Find("grid").gameObject;
		this._baoxiangItem = this._baoxiangParent.transform.Find("item").gameObject;
		// The template itself stays hidden; only its clones are shown.
		this._baoxiangItem.SetActive(false);
		this.baoxiangMessageUI = new MainUIBaoxiangUI.BaoxiangMessageUI();
		this.baoxiangMessageUI.initTransform(base.transform.parent.parent.Find("baoxiangtMesageModel"));
		this.baoxiangMessageUI.SetActive(false);
		this.baoxiangMessageUI.onClose += new SimpleDelegate.VoidDelegate(this.showEffect);
		this._timeBoxGo = base.transform.Find("timeBox").gameObject;
		this._starBoxGo = base.transform.Find("scoreBox").gameObject;
		// The time and star objects stay hidden until their update events build a wrapper and call
		// update, which activates them.
		this._timeBoxGo.SetActive(false);
		this._starBoxGo.SetActive(false);
		// All three events go to setEffectState, which tells them apart by the parameter they
		// carry.
		MvcEventDispatcher.instance.addEventListener("ui_open", new EventDispatcher.EventDelegate(this.setEffectState), false);
		MvcEventDispatcher.instance.addEventListener("ui_close", new EventDispatcher.EventDelegate(this.setEffectState), false);
		MvcEventDispatcher.instance.addEventListener("showMainUIBaoxiangEffect", new EventDispatcher.EventDelegate(this.setEffectState), false);
	}

	/// <summary>
	/// When the event carries dObjParams, glows are shown only when UIManager's open list is empty;
	/// one open window gives count 1 and hides them all. Otherwise a bool in objParams sets the
	/// glows directly, and an event carrying neither is ignored.
	/// </summary>
	private void setEffectState(EventBase e)
	{
		EventSimpleParam eventSimpleParam = e as EventSimpleParam;
		if (eventSimpleParam.dObjParams != null)
		{
			int count = UIManager.instance.openList.Count;
			this.setEffectActive(count <= 0);
		}
		else if (eventSimpleParam.objParams is bool)
		{
			bool active = (bool)eventSimpleParam.objParams;
			this.setEffectActive(active);
		}
	}

	private void showEffect()
	{
		this.setEffectActive(true);
	}

	/// <summary>
	/// Handles a slot click dispatched by BaoxiangItem.openBoxMessageUI, which passes the item
	/// itself as objParams. The panel is first refreshed with the clicked chest. Then the chest
	/// kind and state decide whether the panel is shown now or an open request is sent to
	/// BoxSystemManager.
	/// </summary>
	private void openBaoxiangMessageUI(EventBase param)
	{
		MainUIBaoxiangUI.BaoxiangItem baoxiangItem = (MainUIBaoxiangUI.BaoxiangItem)(param as EventSimpleParam).objParams;
		if (baoxiangItem.box is BoxSystemManager.BoxNormal)
		{
			BoxSystemManager.BoxNormal boxNormal = baoxiangItem.box as BoxSystemManager.BoxNormal;
			if (boxNormal == null)
			{
				return;
			}
			this.baoxiangMessageUI.update(boxNormal);
			// For normal chests, states 1, 0 and 3 all hide the slot glows and show the panel; the
			// glows come back through onClose.
			if (boxNormal.CurState == 1)
			{
				this.setEffectActive(false);
				this.baoxiangMessageUI.SetActive(true);
			}
			else if (boxNormal.CurState == 0 || boxNormal.CurState == 3)
			{
				this.setEffectActive(false);
				this.baoxiangMessageUI.SetActive(true);
			}
			else if (boxNormal.CurState == 2)
			{
				// State 2 only marks the panel as opening and sends the request. The panel is
				// shown later by openMeByProto, when the reward reply event arrives.
				this.baoxiangMessageUI.startOpenBox();
				BoxSystemManager.instance.sendOpenBox(boxNormal.index);
			}
		}
		else if (baoxiangItem.box is BoxSystemManager.TimeBox)
		{
			BoxSystemManager.TimeBox timeBox = baoxiangItem.box as BoxSystemManager.TimeBox;
			if (timeBox == null)
			{
				return;
			}
			this.baoxiangMessageUI.update(timeBox);
			if (timeBox.CurState == 1)
			{
				this.baoxiangMessageUI.SetActive(true);
			}
			else if (timeBox.CurState == 2)
			{
				// Unlike a normal chest, a time chest in state 2 shows the panel at once, before
				// the reply arrives. Any state other than 1 or 2 only logs an error.
				this.baoxiangMessageUI.startOpenBox();
				this.baoxiangMessageUI.SetActive(true);
				BoxSystemManager.instance.sendOpenTimeBox();
			}
			else
			{
				MyLog.LogError("错误的State值！");
			}
		}
		else if (baoxiangItem.box is BoxSystemManager.StarBox)
		{
			BoxSystemManager.StarBox starBox = baoxiangItem.box as BoxSystemManager.StarBox;
			if (starBox == null)
			{
				return;
			}
			this.baoxiangMessageUI.update(starBox);
			// Star chest states are tested with separate ifs: 4 and 5 show the panel, and 2 starts
			// the open flow without showing it. Any other state leaves the panel refreshed but
			// hidden.
			if (starBox.CurState == 4)
			{
				this.baoxiangMessageUI.SetActive(true);
			}
			if (starBox.CurState == 5)
			{
				this.baoxiangMessageUI.SetActive(true);
			}
			if (starBox.CurState == 2)
			{
				this.baoxiangMessageUI.startOpenBox();
				BoxSystemManager.instance.sendOpenStarBox();
			}
		}
	}

	/// <summary>
	/// Stops each slot's timers and destroys its GameObject, then empties the list, so the next
	/// updateBaoxiangModel must build fresh slots from the template. The panel is cleared as well.
	/// </summary>
	public void clear()
	{
		for (int i = 0; i < this._baoxiangItemLst.Count; i++)
		{
			this._baoxiangItemLst[i].clear();
			UnityEngine.Object.Destroy(this._baoxiangItemLst[i].gameObject);
		}
		this._baoxiangItemLst.Clear();
		this.baoxiangMessageUI.clear();
	}

	/// <summary>
	/// Runs on the normal-chest list event. Old slot timers are stopped, CreateItemByCount brings
	/// the list to four slots, and each slot gets the chest for index j + 1.
	/// </summary>
	private void updateBaoxiangModel(EventBase e)
	{
		if (this._baoxiangItemLst != null)
		{
			for (int i = 0; i < this._baoxiangItemLst.Count; i++)
			{
				if (this._baoxiangItemLst[i] != null)
				{
					this._baoxiangItemLst[i].clear();
				}
			}
		}
		// The loop below indexes entries 0 to 3 directly, so after this call the list is expected
		// to hold four wrappers.
		UIUtil.CreateItemByCount<MainUIBaoxiangUI.BaoxiangItem>(MainUIBaoxiangUI.NORMAL_BOX_COUNT, this._baoxiangItemLst, this._baoxiangParent, this._baoxiangItem, null, null);
		for (int j = 0; j < MainUIBaoxiangUI.NORMAL_BOX_COUNT; j++)
		{
			BoxSystemManager.BoxNormal boxDataByIndex = BoxSystemManager.instance.getBoxDataByIndex(j + 1);
			this._baoxiangItemLst[j].update(boxDataByIndex);
		}
		// Asks the grid to lay the slots out again on its next update.
		this._baoxiangParent.GetComponent<UIGrid>().repositionNow = true;
		// If the panel is showing a normal chest, it is refreshed with the new data for the same
		// index so its state views follow the updated list.
		if (this.baoxiangMessageUI.boxData is BoxSystemManager.BoxNormal)
		{
			int index = (this.baoxiangMessageUI.boxData as BoxSystemManager.BoxNormal).index;
			this.baoxiangMessageUI.update(BoxSystemManager.instance.getBoxDataByIndex(index));
		}
	}

	/// <summary>
	/// Each time-chest event builds a fresh wrapper over the same timeBox object. The old wrapper
	/// is cleared first so its repeat timers are unregistered before it is replaced.
	/// </summary>
	private void updateTimeBaoxiangModel(EventBase e)
	{
		if (this._timeBoxItem != null)
		{
			this._timeBoxItem.clear();
		}
		this._timeBoxItem = new MainUIBaoxiangUI.BaoxiangItem();
		this._timeBoxItem.initTransform(this._timeBoxGo.transform);
		BoxSystemManager.TimeBox timeBox = BoxSystemManager.instance.timeBox;
		this._timeBoxItem.update(timeBox);
	}

	/// <summary>
	/// Uses the same replacement pattern as the time chest, with the scoreBox object and
	/// BoxSystemManager's starBox.
	/// </summary>
	private void updateStarBaoxiangModel(EventBase e)
	{
		if (this._starBoxItem != null)
		{
			this._starBoxItem.clear();
		}
		this._starBoxItem = new MainUIBaoxiangUI.BaoxiangItem();
		this._starBoxItem.initTransform(this._starBoxGo.transform);
		BoxSystemManager.StarBox starBox = BoxSystemManager.instance.starBox;
		this._starBoxItem.update(starBox);
	}

	/// <summary>
	/// Draws the newest chest's slot as empty or full, first restoring the slot remembered from the
	/// previous call. For example, a call with true when NewBaoxiangIdx is 2 empties slot 2 and
	/// stores 2; a later call with false restores slot 2 and stores -1. Slots without a chest are
	/// skipped.
	/// </summary>
	public void setNewBoxLookEmpty(bool isEmpty)
	{
		int newBaoxiangIdx = BoxSystemManager.instance.NewBaoxiangIdx;
		for (int i = 0; i < this._baoxiangItemLst.Count; i++)
		{
			if (this._baoxiangItemLst[i].box != null)
			{
				BoxSystemManager.BoxNormal boxNormal = this._baoxiangItemLst[i].box as BoxSystemManager.BoxNormal;
				if (boxNormal.index == this._lastEmptyIndex)
				{
					this._baoxiangItemLst[i].setLookEmpty(false);
				}
				if (boxNormal.index == newBaoxiangIdx)
				{
					this._baoxiangItemLst[i].setLookEmpty(isEmpty);
				}
			}
		}
		this._lastEmptyIndex = ((!isEmpty) ? -1 : newBaoxiangIdx);
	}

	/// <summary>
	/// Wraps one chest slot on the main screen. It holds the chest data, picks which state view is
	/// visible, runs the countdown and the looping icon tweens, and loads the glow effect under
	/// effectParent.
	/// </summary>
	[Hotfix(HotfixFlag.Stateless)]
	public class BaoxiangItem : UIItemBase
	{
		public const int TIME_BOX_INDEX = 5;

		public const int STAR_BOX_INDEX = 6;

		private UIButton _icon;

		private GameObject _noBaoxiang;

		private GameObject _baoxiang;

		private GameObject _weijiesuo;

		private GameObject _yijiesuo;

		private GameObject _zhengzaijiesuo;

		private UILabel _zhengzaijiesuotime;

		private UILabel _zhengzaijiesuocount;

		private UILabel _weijiesuotime;

		private UILabel _waitfoeUnLock;

		private UISprite _weijiesuoBg;

		private TweenPosition _tp;

		private TweenRotation _tr;

		private UILabel _starBoxTimeLbl;

		private GameObject _effectKaibaoxiang;

		/// <summary>
		/// While this is true, update(BoxNormal) only stores the data and leaves the views alone,
		/// so the empty look set by setLookEmpty survives list refreshes.
		/// </summary>
		private bool _isLookEmpty;

		/// <summary>
		/// The runtime type of this value decides which update overload the parameterless update
		/// runs.
		/// </summary>
		public BoxSystemManager.BoxBase box { get; private set; }

		public GameObject effectParent { get; private set; }

		/// <summary>
		/// Finds the child views by path, and reads both tweens from the icon button; these paths
		/// must exist under the slot object.
		/// </summary>
		protected override void initUI()
		{
			base.initUI();
			this._noBaoxiang = base.transform.Find("noBaoxiang").gameObject;
			this._baoxiang = base.transform.Find("baoxiang").gameObject;
			this._icon = base.transform.Find("baoxiang/icon").GetComponent<UIButton>();
			this.effectParent = base.transform.Find("effectParent").gameObject;
			this._weijiesuo = base.transform.Find("baoxiang/weijiesuo").gameObject;
			this._yijiesuo = base.transform.Find("baoxiang/yijingjiesuo").gameObject;
			this._zhengzaijiesuo = base.transform.Find("baoxiang/zhengzaijiesuo").gameObject;
			this._zhengzaijiesuotime = base.transform.Find("baoxiang/zhengzaijiesuo/time").GetComponent<UILabel>();
			this._zhengzaijiesuocount = base.transform.Find("baoxiang/zhengzaijiesuo/count").GetComponent<UILabel>();
			this._weijiesuotime = base.transform.Find("baoxiang/weijiesuo/time").GetComponent<UILabel>();
			this._weijiesuoBg = base.transform.Find("baoxiang/weijiesuo/clickUnLock").GetComponent<UISprite>();
			this._waitfoeUnLock = base.transform.Find("baoxiang/weijiesuo/clickUnLock/message").GetComponent<UILabel>();
			this._tp = this._icon.GetComponent<TweenPosition>();
			this._tr = this._icon.GetComponent<TweenRotation>();
		}

		/// <summary>
		/// The icon's click list is cleared before the handler is added. A wrapper rebuilt over the
		/// same object, as the time and star chests are, therefore keeps a single click handler.
		/// </summary>
		protected override void initEvent()
		{
			base.initEvent();
			this._icon.onClick.Clear();
			EventDelegate.Add(this._icon.onClick, new EventDelegate.Callback(this.openBoxMessageUI));
		}

		/// <summary>
		/// Dispatches the panel-open event with this wrapper as the parameter; the outer class
		/// reads the chest from it.
		/// </summary>
		private void openBoxMessageUI()
		{
			MvcEventDispatcher.instance.dispatch(new EventSimpleParam("maeksytem_open_baoxiangMessageUI", this));
		}

		/// <summary>
		/// Defaults to true. The flag also makes update(BoxNormal) skip view changes until it is
		/// set back to false.
		/// </summary>
		public void setLookEmpty(bool isEmpty = true)
		{
			this._isLookEmpty = isEmpty;
			this._noBaoxiang.SetActive(isEmpty);
			this._baoxiang.SetActive(!isEmpty);
		}

		/// <summary>
		/// Re-runs the overload that matches the stored chest's runtime type; does nothing when no
		/// chest is stored.
		/// </summary>
		public void update()
		{
			if (this.box == null)
			{
				return;
			}
			if (this.box is BoxSystemManager.BoxNormal)
			{
				this.update(this.box as BoxSystemManager.BoxNormal);
			}
			if (this.box is BoxSystemManager.TimeBox)
			{
				this.update(this.box as BoxSystemManager.TimeBox);
			}
			if (this.box is BoxSystemManager.StarBox)
			{
				this.update(this.box as BoxSystemManager.StarBox);
			}
		}

		/// <summary>
		/// Refreshes a normal slot. A null chest shows only the noBaoxiang view; otherwise the
		/// state picks the view: states 0 and 3 share weijiesuo, 2 shows yijiesuo and 1 shows
		/// zhengzaijiesuo.
		/// </summary>
		public void update(BoxSystemManager.BoxNormal data)
		{
			if (this._isLookEmpty)
			{
				if (data != null)
				{
					this.box = data;
				}
				return;
			}
			if (this._noBaoxiang != null)
			{
				this._noBaoxiang.SetActive(data == null);
			}
			if (this._baoxiang != null)
			{
				this._baoxiang.SetActive(data != null);
			}
			// The one-second countdown is unregistered before any branch runs, and registered
			// again below only for state 1.
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime));
			if (data != null)
			{
				this.box = data;
				// Runs before the views change, so the panel check sees the new chest and its
				// state.
				this.updateBoxMsgUI();
				this.playAnimation();
				if (this._effectKaibaoxiang != null)
				{
					this._effectKaibaoxiang.gameObject.SetActive(data.CurState == 1);
				}
				this._icon.normalSprite = data.config.iconName;
				this._weijiesuo.gameObject.SetActive(data.CurState == 3 || data.CurState == 0);
				this._yijiesuo.SetActive(data.CurState == 2);
				this._zhengzaijiesuo.SetActive(data.CurState == 1);
				if (data.CurState == 1)
				{
					// State 1 runs updateTime once per second with no end count, and calls it once
					// now so the label is filled immediately. The cost label shows
					// researchCost[0][2] from the chest config.
					TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime), 1f, -1);
					this.updateTime();
					this._zhengzaijiesuocount.text = data.config.researchCost[0][2].ToString();
					// The glow is requested on every state 1 refresh; loadEffect keeps only the
					// first instance.
					ResManager.instance.load("effect_ui_kaibaoxiang", new ResManager.LoadFinish(this.loadEffect), null, null, null, true);
				}
				else if (data.CurState == 0)
				{
					// State 0 shows the configured open time with the clickUnLock background
					// hidden; state 3 below shows the same time with that background visible and
					// its message set.
					this._weijiesuotime.gameObject.SetActive(true);
					this._weijiesuoBg.gameObject.SetActive(false);
					this._weijiesuotime.text = DateUtil.getTimeSpanStr((long)data.config.openTime, new string[]
					{
						"天",
						"小时",
						"分",
						"秒"
					}, "正在加载", 2);
				}
				else if (data.CurState == 3)
				{
					this._weijiesuotime.gameObject.SetActive(true);
					this._weijiesuoBg.gameObject.SetActive(true);
					this._waitfoeUnLock.text = "点击解锁";
					this._weijiesuotime.text = DateUtil.getTimeSpanStr((long)data.config.openTime, new string[]
					{
						"天",
						"小时",
						"分",
						"秒"
					}, "正在加载", 2);
				}
			}
		}

		/// <summary>
		/// Reopens the panel when it shows this same chest and the chest has reached state 2.
		/// Normal chests match by index; time and star chests match by kind alone. The panel is
		/// closed and the open event dispatched again, so the outer class takes its state 2 path;
		/// closeThisUI returns early while the panel is opening.
		/// </summary>
		public void updateBoxMsgUI()
		{
			// Reads the panel through UIManager, so the main UI and its chest container must
			// already exist.
			MainUIBaoxiangUI.BaoxiangMessageUI baoxiangMessageUI = UIManager.instance.mainUI.baoxiangUI.baoxiangMessageUI;
			if (this.box == null || baoxiangMessageUI.boxData == null)
			{
				return;
			}
			if (!baoxiangMessageUI.gameObject.activeSelf || baoxiangMessageUI.boxData == null)
			{
				return;
			}
			if (this.box.CurState != 2)
			{
				return;
			}
			BoxSystemManager.BoxBase boxData = baoxiangMessageUI.boxData;
			bool sameBox = false;
			bool sameKind;
			if ((boxData is BoxSystemManager.BoxNormal && this.box is BoxSystemManager.BoxNormal) || (boxData is BoxSystemManager.TimeBox && this.box is BoxSystemManager.TimeBox))
			{
				sameKind = true;
			}
			else
			{
				sameKind = (boxData is BoxSystemManager.StarBox && this.box is BoxSystemManager.StarBox);
			}
			if (sameKind)
			{
				if (boxData is BoxSystemManager.BoxNormal)
				{
					if ((boxData as BoxSystemManager.BoxNormal).index == (this.box as BoxSystemManager.BoxNormal).index)
					{
						sameBox = true;
					}
				}
				else
				{
					sameBox = true;
				}
			}
			if (sameBox)
			{
				baoxiangMessageUI.closeThisUI();
				this.openBoxMessageUI();
			}
		}

		/// <summary>
		/// Refreshes the time chest slot. The object is activated and the baoxiang view shown
		/// before the null check, so even a null chest leaves that view visible.
		/// </summary>
		public void update(BoxSystemManager.TimeBox data)
		{
			this.box = data;
			base.gameObject.SetActive(true);
			this._noBaoxiang.SetActive(false);
			this._baoxiang.SetActive(true);
			this._weijiesuo.SetActive(false);
			this._yijiesuo.SetActive(false);
			if (data == null)
			{
				return;
			}
			this.updateBoxMsgUI();
			this.playAnimation();
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime));
			this._icon.normalSprite = data.config.iconName;
			// State 1 counts down every second, as a normal chest does. State 2 shows yijiesuo and
			// loads the glow only when effectParent has no child yet.
			if (data.CurState == 1)
			{
				this._zhengzaijiesuo.SetActive(true);
				this._yijiesuo.SetActive(false);
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime), 1f, -1);
				this.updateTime();
				this._zhengzaijiesuocount.text = data.config.researchCost[0][2].ToString();
			}
			else if (data.CurState == 2)
			{
				this._zhengzaijiesuo.SetActive(false);
				this._yijiesuo.SetActive(true);
				if (this.effectParent.transform.childCount <= 0)
				{
					ResManager.instance.load("effect_ui_kaibaoxiang", new ResManager.LoadFinish(this.loadEffect), null, null, null, true);
				}
			}
		}

		/// <summary>
		/// Refreshes the star chest slot after hiding every state view. State 4 fills the bar with
		/// curStar / needStar; for example, 3 of 5 stars gives 0.6 and the text "3 / 5". State 5
		/// shows noBaoxiang with a countdown to the end of the server day, and state 2 shows
		/// yijiesuo.
		/// </summary>
		public void update(BoxSystemManager.StarBox data)
		{
			this.box = data;
			base.gameObject.SetActive(true);
			this._baoxiang.SetActive(true);
			this._noBaoxiang.SetActive(false);
			this._weijiesuo.SetActive(false);
			this._zhengzaijiesuo.SetActive(false);
			this._yijiesuo.SetActive(false);
			if (data == null)
			{
				return;
			}
			this.updateBoxMsgUI();
			// The bar sits under weijiesuo and is looked up on each call.
			UIProgressBar component = this._weijiesuo.transform.Find("bar").GetComponent<UIProgressBar>();
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime));
			this._icon.normalSprite = data.config.iconName;
			this.playAnimation();
			if (data.CurState == 4)
			{
				component.value = (float)data.curStar / (float)data.needStar;
				this._weijiesuotime.text = string.Format("{0} / {1}", data.curStar, data.needStar);
				this._weijiesuo.SetActive(true);
				this._weijiesuoBg.gameObject.SetActive(false);
			}
			if (data.CurState == 5)
			{
				this._noBaoxiang.SetActive(true);
				this.updateStarBoxTime();
				// The per-second tick is unregistered and registered again on every state 5
				// refresh; clear unregisters it.
				TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateStarBoxTime));
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateStarBoxTime), 1f, -1);
			}
			else if (data.CurState == 2)
			{
				this._yijiesuo.SetActive(true);
				if (this.effectParent.transform.childCount <= 0)
				{
					ResManager.instance.load("effect_ui_kaibaoxiang", new ResManager.LoadFinish(this.loadEffect), null, null, null, true);
				}
			}
			this.box = data;
		}

		/// <summary>
		/// Shows the seconds left until the next midnight on the server clock, finding the label on
		/// first use. For a server time of 22:30:15, 22*3600 + 30*60 + 15 = 81015, and 86400 -
		/// 81015 = 5385 seconds are shown.
		/// </summary>
		private void updateStarBoxTime()
		{
			if (this._starBoxTimeLbl == null)
			{
				this._starBoxTimeLbl = base.transform.Find("noBaoxiang/time").GetComponent<UILabel>();
			}
			DateTime serverTime = GameData.itn.serverTime;
			int totalSeconds = (int)(86400L - (long)(serverTime.Hour * 3600 + serverTime.Minute * 60 + serverTime.Second));
			this._starBoxTimeLbl.text = DateUtil.getTimeSpanStr((long)totalSeconds, new string[]
			{
				"天",
				"小时",
				"分",
				"秒"
			}, "正在加载", 2);
		}

		/// <summary>
		/// For a chest in state 2, restarts the icon's position and rotation tweens and registers
		/// this method to run every two seconds, giving a repeating shake. Any other state
		/// unregisters it and disables both tweens.
		/// </summary>
		private void playAnimation()
		{
			if (this.gameObject == null)
			{
				TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.playAnimation));
			}
			if (this.box.CurState == 2)
			{
				this._tp.resetToPlay();
				this._tr.resetToPlay();
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.playAnimation), 2f, -1);
			}
			else
			{
				TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.playAnimation));
				this._tp.enabled = false;
				this._tr.enabled = false;
			}
		}

		/// <summary>
		/// Instantiates the glow under effectParent at 1.2 scale only once per wrapper, because
		/// later loads find _effectKaibaoxiang already set. The glow is hidden at once when any UI
		/// window is open, matching setEffectActive.
		/// </summary>
		private void loadEffect(object asset, object param)
		{
			GameObject gameObject = asset as GameObject;
			if (gameObject != null && this._effectKaibaoxiang == null)
			{
				this._effectKaibaoxiang = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				this._effectKaibaoxiang.transform.parent = base.transform.Find("effectParent");
				this._effectKaibaoxiang.transform.localEulerAngles = Vector3.zero;
				this._effectKaibaoxiang.transform.localPosition = Vector3.zero;
				this._effectKaibaoxiang.transform.localScale = Vector3.one * 1.2f;
			}
			if (UIManager.instance.openList.Count > 0)
			{
				this._effectKaibaoxiang.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Per-second tick. Once the chest reaches state 2 it hands off to update so the views
		/// switch; otherwise it writes the remaining LeftTime to the label.
		/// </summary>
		public void updateTime()
		{
			if (this.box.CurState == 2)
			{
				this.update();
				return;
			}
			this._zhengzaijiesuotime.text = DateUtil.getTimeSpanStr((long)this.box.LeftTime, new string[]
			{
				"天",
				"小时",
				"分",
				"秒"
			}, "正在加载", 2);
		}

		/// <summary>
		/// Unregisters every repeat timer this wrapper may have started and destroys its glow.
		/// Callers run this before dropping or replacing the wrapper.
		/// </summary>
		public void clear()
		{
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.playAnimation));
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime));
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateStarBoxTime));
			UnityEngine.Object.Destroy(this._effectKaibaoxiang);
		}
	}

	/// <summary>
	/// Pop-up panel for one chest. update fills its state views and loads the 3D chest model.
	/// During an open, _isOpening and _haveReceiveMsg gate iconClick so cards are revealed only
	/// after the reward reply arrives, and closeThisUI is ignored until the final layout delay has
	/// passed.
	/// </summary>
	public class BaoxiangMessageUI : UIItemBase
	{
		/// <summary>
		/// Raised after the panel closes; the outer class hooks showEffect here.
		/// </summary>
		public SimpleDelegate.VoidDelegate onClose;

		private UIButton _iconBtn;

		private UIButton _closeBtn;

		private GameObject _itemGo;

		private UIGrid _itemGrid;

		private BoxSystemManager.BoxBase _boxData;

		private GameObject _boxModel;

		private GameObject _openBoxLightEffect;

		private Transform _boxModelParent;

		private Animator _boxAnimator;

		private TweenPosition _boxMoveUpTween;

		private GameObject _lightEffect;

		private Transform _lightEffectParent;

		private Animator _lightEffectAnim;

		private ParticleSystem _ligthEffectPts;

		private GameObject _lijijiesuo;

		private UIButton _lijijiesuoBtn;

		private UILabel _cardCount;

		private GameObject _dengdaijiesuo;

		private GameObject _yijingjiesuo;

		/// <summary>
		/// Rewards from the latest reply, in arrival order; doAnimation reveals them by position.
		/// </summary>
		private List<Element> addElementLst = new List<Element>();

		/// <summary>
		/// Cards created so far; the count is the index of the next reward to reveal.
		/// </summary>
		private List<MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem> _openBoxLst = new List<MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem>();

		/// <summary>
		/// Cards left to reveal. It reaches 0 after the last reveal and -1 after the layout click,
		/// and -1 makes the next click close the panel.
		/// </summary>
		private int _curCardCount;

		private UISprite _capaiSprite;

		private GameObject _zhengzaijiesuo;

		private UILabel _zhengzaijiesuoTime;

		private UIButton _shield;

		private UILabel _desc;

		private int _countMax;

		public Transform _effectPos;

		private ParticleSystem _smoke;

		/// <summary>
		/// Set by openMeByProto and cleared by startOpenBox; together with _isOpening it allows
		/// iconClick to reveal cards.
		/// </summary>
		private bool _haveReceiveMsg;

		/// <summary>
		/// True during the click cooldown started by setClickCd.
		/// </summary>
		private bool _isColding;

		/// <summary>
		/// True while a chest is being opened. closeThisUI returns without closing while it is set,
		/// and setCanClose clears it after the final layout.
		/// </summary>
		private bool _isOpening;

		private UILabel _gainTip;

		private List<MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem> lst = new List<MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem>();

		public BoxSystemManager.BoxBase boxData
		{
			get
			{
				return this._boxData;
			}
			private set
			{
				this._boxData = value;
			}
		}

		/// <summary>
		/// Finds the panel's child views by path, hides the card template, and runs
		/// TransformUtil.initAllParemMonoInChilds over the children before hooking up the close
		/// button.
		/// </summary>
		protected override void initUI()
		{
			base.initUI();
			this._shield = base.transform.Find("shield").GetComponent<UIButton>();
			this._desc = base.transform.Find("desc").GetComponent<UILabel>();
			this._closeBtn = base.transform.Find("closeBtn").GetComponent<UIButton>();
			this._iconBtn = base.transform.Find("ion").GetComponent<UIButton>();
			this._itemGo = base.transform.Find("item").gameObject;
			this._itemGo.SetActive(false);
			this._cardCount = base.transform.Find("stateChange/yijingjiesuo/cont").GetComponent<UILabel>();
			this._capaiSprite = base.transform.Find("stateChange/yijingjiesuo/kapai").GetComponent<UISprite>();
			this._zhengzaijiesuo = base.transform.Find("stateChange/zhengzaijiesuo").gameObject;
			this._zhengzaijiesuoTime = base.transform.Find("stateChange/zhengzaijiesuo/time").GetComponent<UILabel>();
			this._dengdaijiesuo = base.transform.Find("stateChange/dengdaijiesuo").gameObject;
			this._yijingjiesuo = base.transform.Find("stateChange/yijingjiesuo").gameObject;
			this._lijijiesuo = base.transform.Find("stateChange/lijijiesuo").gameObject;
			this._lijijiesuoBtn = base.transform.Find("stateChange/lijijiesuo/jiesuoBtn").GetComponent<UIButton>();
			this._boxModelParent = base.transform.Find("baoxiangPre");
			this._boxMoveUpTween = this._boxModelParent.GetComponent<TweenPosition>();
			this._lightEffectParent = base.transform.Find("baoxiangLight");
			this._gainTip = base.transform.Find("gainTip").GetComponent<UILabel>();
			this._itemGrid = base.transform.Find("grid").GetComponent<UIGrid>();
			this._effectPos = base.transform.Find("baoxiangPre/openequipeffectPos");
			TransformUtil.initAllParemMonoInChilds(base.transform, 1);
			EventDelegate.Add(this._closeBtn.onClick, new EventDelegate.Callback(this.closeThisUI));
		}

		protected override void initEvent()
		{
			base.initEvent();
			EventDelegate.Add(this._lijijiesuoBtn.onClick, new EventDelegate.Callback(this.unlockHandler));
			EventDelegate.Add(this._iconBtn.onClick, new EventDelegate.Callback(this.iconClick));
			// The reward reply for an open arrives on this event.
			MvcEventDispatcher.instance.addEventListener("makesystem_open_baoxiangbyproto", new EventDispatcher.EventDelegate(this.openMeByProto), false);
		}

		/// <summary>
		/// Handles the reward reply. Each entry becomes an Element with goods from GoodsFactory and
		/// its count, and entries whose goods cannot be built are skipped. The card count is set
		/// and the panel shown. A null array still sets both flags but leaves the panel as it was.
		/// </summary>
		private void openMeByProto(EventBase param)
		{
			Proto_MSG_MAKE_GIVES_count[] data = ((param as EventSimpleParam).objParams as Proto_MSG_MAKE_GIVES).count;
			this._haveReceiveMsg = true;
			this._isOpening = true;
			if (data == null)
			{
				return;
			}
			for (int i = 0; i < data.Length; i++)
			{
				Element element = new Element();
				Goods goods = GoodsFactory.createGood(data[i].type, data[i].id, 0);
				if (goods == null)
				{
					continue;
				}
				goods.count = data[i].num;
				element.goods = goods;
				element.count = data[i].num;
				this.addElementLst.Add(element);
			}
			// Uses data.Length, not the number of Elements added.
			this._curCardCount = data.Length;
			this.updateCardCount();
			this.SetActive(true);
		}

		/// <summary>
		/// Called just before the open request is sent. The panel counts as opening but waits for
		/// the reply before iconClick reveals anything.
		/// </summary>
		public void startOpenBox()
		{
			this._isOpening = true;
			this._haveReceiveMsg = false;
		}

		/// <summary>
		/// Each allowed click advances the reveal. With 3 rewards the count starts at 3: three
		/// clicks reveal one card each and leave it at 0, the fourth sets it to -1 and lays out all
		/// cards, and a click after setCanClose closes the panel. Clicks during the cooldown,
		/// before the reply, or after opening ends go straight to closeThisUI.
		/// </summary>
		private void iconClick()
		{
			if (this._isOpening && this._haveReceiveMsg && !this._isColding)
			{
				if (this._curCardCount > 0)
				{
					this._curCardCount--;
					this.updateCardCount();
					this.doAnimation();
					SoundController.instance.playUI("sound_taskfinish");
					if (this._boxAnimator != null)
					{
						this._boxAnimator.SetTrigger("open");
					}
					this._smoke.gameObject.SetActive(true);
					this._smoke.Play();
					// A one-second cooldown spaces out the reveals. The light effect is moved
					// slightly down, and is hidden after the last card.
					this.setClickCd(1f);
					this._openBoxLightEffect.transform.localPosition = new Vector3(0f, -0.075f, 0f);
					if (this._curCardCount == 0 && this._openBoxLightEffect != null)
					{
						this._openBoxLightEffect.SetActive(false);
					}
				}
				else if (this._curCardCount == 0)
				{
					// Moving the count to -1 sends the following click to the close branch.
					this._curCardCount--;
					for (int i = 0; i < this._openBoxLst.Count; i++)
					{
						this._itemGrid.AddChild(this._openBoxLst[i].transform);
						// Cards are staggered by 0.1 s after a 0.5 s delay, so three cards start
						// at 0.5, 0.6 and 0.7 s.
						this._openBoxLst[i].tweenLarger(0.5f + (float)i * 0.1f);
					}
					SoundController.instance.playUI("sound_box_end");
					this._boxMoveUpTween.resetToPlay();
					// Opening ends once, 0.1 s per card plus one second after this click; with
					// three cards that is 1.3 s, after which a click can close the panel.
					TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.setCanClose), (float)this._openBoxLst.Count * 0.1f + 1f, 1);
					this._itemGrid.repositionNow = true;
					this._gainTip.gameObject.SetActive(true);
					this._cardCount.gameObject.SetActive(false);
					this._capaiSprite.gameObject.SetActive(false);
					this.setClickCd(0.5f);
				}
				else
				{
					this.closeThisUI();
				}
			}
			else
			{
				this.closeThisUI();
			}
		}

		/// <summary>
		/// Marks the panel as cooling down and schedules clickCdFinish to run once after t seconds,
		/// unregistering any pending finish first.
		/// </summary>
		private void setClickCd(float t)
		{
			this._isColding = true;
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.clickCdFinish));
			TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.clickCdFinish), t, 1);
		}

		private void clickCdFinish()
		{
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.clickCdFinish));
			this._isColding = false;
		}

		private void setCanClose()
		{
			this._isOpening = false;
		}

		/// <summary>
		/// Reveals the next reward: plays the light effect, fades the previous card, clones the
		/// card template under the panel, and fills it with the reward whose index equals the
		/// number of cards made so far. Does nothing when the reward list is empty.
		/// </summary>
		private void doAnimation()
		{
			if (this.addElementLst.Count <= 0)
			{
				return;
			}
			this.playerEffect();
			if (this._openBoxLst.Count - 1 >= 0 && this._openBoxLst[this._openBoxLst.Count - 1] != null)
			{
				this._openBoxLst[this._openBoxLst.Count - 1].fadeout();
			}
			GameObject gameObject = NGUITools.AddChild(base.gameObject, this._itemGo);
			MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem boxMessageUIItem = new MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem();
			boxMessageUIItem.initTransform(gameObject.transform);
			if (this._openBoxLst.Count < this.addElementLst.Count)
			{
				boxMessageUIItem.update(this.addElementLst[this._openBoxLst.Count], 2);
			}
			this._openBoxLst.Add(boxMessageUIItem);
			boxMessageUIItem.doAnimation();
		}

		private void updateCardCount()
		{
			this._cardCount.gameObject.SetActive(true);
			this._capaiSprite.gameObject.SetActive(true);
			// Negative counts are shown as 0.
			int num = (this._curCardCount <= 0) ? 0 : this._curCardCount;
			this._cardCount.text = num.ToString();
		}

		/// <summary>
		/// Binds the panel to a chest. It stores the chest as boxData, shows numberRate as the card
		/// count, hides every state view and the gain tip, and stops the countdown. It then loads
		/// the chest model and moves it back to the rise tween's start. The chest state then
		/// decides what to show.
		/// </summary>
		public void update(BoxSystemManager.BoxBase data)
		{
			if (data == null)
			{
				MyLog.LogWarning("BoxSystemManager.Box is null");
				return;
			}
			MyLog.LogNormal("box message ui update");
			this.boxData = data;
			this._countMax = data.config.numberRate;
			this._cardCount.text = this._countMax.ToString();
			this._gainTip.gameObject.SetActive(false);
			this._dengdaijiesuo.SetActive(false);
			this._yijingjiesuo.SetActive(false);
			this._zhengzaijiesuo.SetActive(false);
			this._lijijiesuo.SetActive(false);
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime2));
			// The load callback builds a model only when none exists, so an earlier model stays
			// until clear destroys it.
			this.load(data.config.boxModelName);
			this._desc.text = data.desc;
			this._boxModelParent.transform.localPosition = this._boxMoveUpTween.from;
			if (data.CurState == 1)
			{
				this._zhengzaijiesuo.SetActive(true);
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime2), 1f, -1);
			}
			if (data.CurState == 2)
			{
				this._yijingjiesuo.SetActive(true);
				this._isOpening = true;
				// Besides the yijingjiesuo view, state 2 marks the panel as opening and turns on
				// the light effect with a zero-delay, one-shot timer. delayShowEffect does nothing
				// if the model and its effect child have not loaded yet.
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.delayShowEffect), 0f, 1);
			}
			if (data.CurState == 3)
			{
				this._lijijiesuo.SetActive(true);
			}
			if (data.CurState == 4)
			{
				this._dengdaijiesuo.SetActive(true);
			}
			if (data.CurState == 5)
			{
				this._zhengzaijiesuo.SetActive(true);
				// Seconds remaining until the next multiple of 86400 of ConvertDateTimeInt's
				// value. If that value modulo 86400 is 3600, the label shows 82800 seconds. The
				// label is set once here and not updated each second.
				int num = (int)(86400.0 - (double)(DateUtil.ConvertDateTimeInt(GameData.itn.serverTime) % 86400));
				this._zhengzaijiesuoTime.text = DateUtil.getTimeSpanStr((long)num, new string[]
				{
					"天",
					"小时",
					"分钟",
					"秒"
				}, "正在加载", 2);
			}
		}

		private void delayShowEffect()
		{
			if (this._openBoxLightEffect != null)
			{
				this._openBoxLightEffect.SetActive(true);
			}
		}

		/// <summary>
		/// Only normal chests can be unlocked from the panel; their index is passed to
		/// BoxSystemManager.startReserch.
		/// </summary>
		private void unlockHandler()
		{
			if (this.boxData is BoxSystemManager.BoxNormal)
			{
				BoxSystemManager.BoxNormal boxNormal = this.boxData as BoxSystemManager.BoxNormal;
				BoxSystemManager.instance.startReserch(boxNormal.index);
			}
		}

		/// <summary>
		/// Per-second countdown for state 1. When LeftTime reaches zero, update runs again and
		/// picks the views for the new state; the label is still written afterwards.
		/// </summary>
		private void updateTime2()
		{
			if (this.boxData.LeftTime <= 0)
			{
				this.update(this.boxData);
			}
			this._zhengzaijiesuoTime.text = DateUtil.getTimeSpanStr((long)this.boxData.LeftTime, new string[]
			{
				"天",
				"小时",
				"分",
				"秒"
			}, "正在加载", 2);
		}

		/// <summary>
		/// Ignored while a chest is opening. Otherwise it stops the chest animator, hides and
		/// clears the panel, then raises onClose.
		/// </summary>
		public void closeThisUI()
		{
			if (this._isOpening)
			{
				return;
			}
			if (this._boxAnimator != null)
			{
				this._boxAnimator.Stop();
			}
			this.SetActive(false);
			this.clear();
			if (this.onClose != null)
			{
				this.onClose();
			}
		}

		private void load(string boxName)
		{
			ResManager.instance.load(boxName, new ResManager.LoadFinish(this.loadBoxFinish), null, null, null, true);
		}

		/// <summary>
		/// Builds the light effect once under baoxiangLight and caches its Animator and first child
		/// ParticleSystem for playerEffect.
		/// </summary>
		private void loadEffectFinish(object asset, object param)
		{
			GameObject gameObject = asset as GameObject;
			if (gameObject != null && this._lightEffect == null)
			{
				this._lightEffect = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				this._lightEffect.transform.parent = this._lightEffectParent;
				this._lightEffect.transform.localEulerAngles = Vector3.zero;
				this._lightEffect.transform.localPosition = Vector3.zero;
				this._lightEffect.transform.localScale = Vector3.one;
				this._lightEffectAnim = this._lightEffect.GetComponent<Animator>();
				this._ligthEffectPts = this._lightEffect.GetComponentInChildren<ParticleSystem>();
			}
		}

		/// <summary>
		/// Plays the light effect's named state and its particles; each part is skipped if it is
		/// not loaded.
		/// </summary>
		private void playerEffect()
		{
			if (this._lightEffectAnim != null)
			{
				this._lightEffectAnim.Play("UI_grj-yuanhuan3");
			}
			if (this._ligthEffectPts != null)
			{
				this._ligthEffectPts.Play();
			}
		}

		/// <summary>
		/// Builds the chest model once under baoxiangPre, at unit scale or at 1.2 when the config
		/// id is 4. It caches the Animator and hides the effect and smoke children until iconClick
		/// uses them. The model must contain children named effect and smoke, and the whole model
		/// is moved to the UI3D layer.
		/// </summary>
		private void loadBoxFinish(object asset, object param)
		{
			GameObject gameObject = asset as GameObject;
			if (gameObject != null && this._boxModel == null)
			{
				this._boxModel = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				this._boxModel.transform.parent = this._boxModelParent;
				this._boxModel.transform.localEulerAngles = Vector3.zero;
				this._boxModel.transform.localPosition = Vector3.zero;
				this._boxModel.transform.localScale = Vector3.one;
				if (this.boxData.config.id == 4)
				{
					this._boxModel.transform.localScale = Vector3.one * 1.2f;
				}
				this._boxAnimator = this._boxModel.GetComponent<Animator>();
				this._openBoxLightEffect = this._boxModel.transform.Find("effect").gameObject;
				this._openBoxLightEffect.transform.localPosition = Vector3.zero;
				this._openBoxLightEffect.SetActive(false);
				this._smoke = this._boxModel.transform.Find("smoke").GetComponent<ParticleSystem>();
				this._smoke.gameObject.SetActive(false);
				NGUITools.SetLayer(this._boxModel, LayerMask.NameToLayer("UI3D"));
			}
		}

		/// <summary>
		/// Tears down one open session. It hides the panel and destroys all cards, the chest model,
		/// the light effect and any quality effects under _effectPos. It resets the card count and
		/// reward list so the next reply starts empty, and nulls the model and light fields so the
		/// next load builds them again.
		/// </summary>
		public void clear()
		{
			this.SetActive(false);
			for (int i = 0; i < this.lst.Count; i++)
			{
				if (this.lst[i].transform != null)
				{
					UnityEngine.Object.DestroyObject(this.lst[i].transform.gameObject);
				}
			}
			this.lst.Clear();
			for (int j = 0; j < this._openBoxLst.Count; j++)
			{
				UnityEngine.Object.DestroyObject(this._openBoxLst[j].transform.gameObject);
			}
			this._openBoxLst.Clear();
			if (this._boxModel != null)
			{
				UnityEngine.Object.DestroyObject(this._boxModel);
				this._boxModel = null;
			}
			if (this._lightEffect != null)
			{
				UnityEngine.Object.DestroyObject(this._lightEffect);
				this._lightEffect = null;
			}
			this._curCardCount = 0;
			for (int k = 0; k < this._effectPos.childCount; k++)
			{
				UnityEngine.Object.Destroy(this._effectPos.GetChild(k).gameObject);
			}
			this.addElementLst.Clear();
			TimerUtil.instance.unregistRepeatFunc(new SimpleDelegate.VoidDelegate(this.updateTime2));
		}

		/// <summary>
		/// One reward card. It flies out of the chest, flips, shows its detail with a counting
		/// number and an optional exp bar, and fades out when the next card arrives. In the final
		/// layout it reappears as the small lastShow view.
		/// </summary>
		public class BoxMessageUIItem : UIItemBase
		{
			public Element data;

			private UIWidget _widget;

			private UISprite _icon;

			private UILabel _countAdd;

			private UILabel _countAdd2;

			private UILabel _name2;

			private UILabel _name;

			private UILabel _type;

			private UILabel _countTween;

			private UISprite _iconSmall;

			private UILabel _countAdd3;

			private TweenAlpha _tweenAlpha;

			private TweenScale _tweenScale;

			private TweenScale _tweenLarger;

			private TweenPosition _tweenPosition;

			private TweenNumber _tweenNumber;

			private TweenCardFlip _tweenCardFlip;

			private TweenScale _tweenStopScale;

			private TweenPosition _tweenStopPos;

			private TweenShake _tweenShake;

			private TweenProgressBar _expBar;

			private Transform effectPos;

			private Transform _detail;

			private Transform _back;

			private UISprite _backIcon;

			private Transform _forward;

			private Transform _lastShow;

			private Transform _greenAdd;

			private UILabel _level;

			private UISprite _levelBg;

			private UISprite _frame;

			private UILabel s_level;

			private UISprite s_levelBg;

			private UISprite s_frame;

			private UISprite _iconBg;

			private UISprite s_iconBg;

			private Transform _bg;

			private Transform _bgSmall;

			private UILabel canupdate;

			private GameObject newTip;

			/// <summary>
			/// Local positions the card passes through: the first move ends at firstStep and the
			/// second continues to secondStep.
			/// </summary>
			private static readonly Vector3 firstStep = new Vector3(60f, 100f, 0f);

			private static readonly Vector3 secondStep = new Vector3(-60f, 200f, 0f);

			/// <summary>
			/// Lazy getters for the count label's tweens. initUI already fills these fields, so a
			/// getter only looks up the component again if its field is null.
			/// </summary>
			private TweenShake tweenShake
			{
				get
				{
					if (this._tweenShake == null)
					{
						this._tweenShake = this._countTween.GetComponent<TweenShake>();
					}
					return this._tweenShake;
				}
			}

			private TweenNumber tweenNumber
			{
				get
				{
					if (this._tweenNumber == null)
					{
						this._tweenNumber = this._countTween.GetComponent<TweenNumber>();
					}
					return this._tweenNumber;
				}
			}

			private TweenCardFlip tweenCardFlip
			{
				get
				{
					if (this._tweenCardFlip == null)
					{
						this._tweenCardFlip = this._countTween.GetComponent<TweenCardFlip>();
					}
					return this._tweenCardFlip;
				}
			}

			/// <summary>
			/// Finds every part of the card by path. The front, detail and lastShow views start
			/// hidden, so only the back is visible. The optional level, frame and background views
			/// are fetched with tryGetCompoent and hidden; update shows them only for tank
			/// equipment.
			/// </summary>
			protected override void initUI()
			{
				base.initUI();
				this._widget = base.transform.GetComponent<UIWidget>();
				this._icon = base.transform.Find("forward/icon").GetComponent<UISprite>();
				this._forward = base.transform.Find("forward");
				this._forward.gameObject.SetActive(false);
				this._back = base.transform.Find("back");
				this._back.gameObject.SetActive(true);
				this._backIcon = this._back.Find("icon").GetComponent<UISprite>();
				this._detail = base.transform.Find("detail");
				this._countAdd = this._detail.Find("greenAdd/countAdd").GetComponent<UILabel>();
				this._countTween = this._detail.Find("countTween").GetComponent<UILabel>();
				this._name = this._detail.Find("name").GetComponent<UILabel>();
				this._type = this._detail.Find("type").GetComponent<UILabel>();
				this._countAdd3 = this._detail.Find("countAdd3").GetComponent<UILabel>();
				this._expBar = this._detail.Find("ExpBar").GetComponent<TweenProgressBar>();
				this._greenAdd = this._detail.Find("greenAdd");
				this._lastShow = base.transform.Find("lastShow");
				this._name2 = this._lastShow.Find("name2").GetComponent<UILabel>();
				this._countAdd2 = this._lastShow.Find("countAdd2").GetComponent<UILabel>();
				this._iconSmall = this._lastShow.Find("iconSmall").GetComponent<UISprite>();
				this._lastShow.gameObject.SetActive(false);
				this._tweenAlpha = base.gameObject.GetComponent<TweenAlpha>();
				// When the fade-out finishes, the card hides itself.
				this._tweenAlpha.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.hide)));
				this._tweenPosition = base.gameObject.GetComponent<TweenPosition>();
				this._tweenScale = base.gameObject.GetComponent<TweenScale>();
				this._tweenNumber = this._countTween.GetComponent<TweenNumber>();
				this._tweenCardFlip = base.gameObject.GetComponent<TweenCardFlip>();
				this._tweenLarger = this._lastShow.GetComponent<TweenScale>();
				this._tweenStopScale = this._forward.GetComponent<TweenScale>();
				this._tweenStopPos = this._forward.GetComponent<TweenPosition>();
				this._tweenShake = this._countTween.GetComponent<TweenShake>();
				this._tweenNumber.enabled = false;
				this._tweenCardFlip.enabled = false;
				this._tweenShake.enabled = false;
				this.effectPos = TransformUtil.tryGetCompoent<Transform>(this._detail, "effectPos");
				this._bg = base.transform.Find("forward/Sprite");
				this._bgSmall = base.transform.Find("lastShow/bgSmall");
				this._level = TransformUtil.tryGetCompoent<UILabel>(this._detail, "level");
				this._levelBg = TransformUtil.tryGetCompoent<UISprite>(this._detail, "levelBg");
				this._frame = TransformUtil.tryGetCompoent<UISprite>(this._detail, "frame");
				this.s_level = TransformUtil.tryGetCompoent<UILabel>(this._lastShow, "slevel");
				this.s_levelBg = TransformUtil.tryGetCompoent<UISprite>(this._lastShow, "slevelBg");
				this.s_frame = TransformUtil.tryGetCompoent<UISprite>(this._lastShow, "sframe");
				this._iconBg = TransformUtil.tryGetCompoent<UISprite>(this._detail, "iconBg");
				this.s_iconBg = TransformUtil.tryGetCompoent<UISprite>(this._lastShow, "siconBg");
				this.canupdate = TransformUtil.tryGetCompoent<UILabel>(this._detail, "canupdate");
				this.newTip = TransformUtil.tryGetGameObject(this._detail, "newTip");
				this._level.gameObject.SetActive(false);
				this._levelBg.gameObject.SetActive(false);
				this._frame.gameObject.SetActive(false);
				this.s_level.gameObject.SetActive(false);
				this.s_levelBg.gameObject.SetActive(false);
				this.s_frame.gameObject.SetActive(false);
				this._iconBg.gameObject.SetActive(false);
				this.s_iconBg.gameObject.SetActive(false);
				this.canupdate.gameObject.SetActive(false);
				this.newTip.SetActive(false);
			}

			/// <summary>
			/// Fills the card from a reward: icons in both sizes, names and counts. Goods with flag
			/// 1 or 11 get a 0.7-scaled icon. The third count starts with "+" for the pic_jinbi
			/// sprite and "×" for any other. Item and tank equipment configs set the type text and
			/// a back icon named from quality + 1, so quality 2 gives icon_card_3.
			/// </summary>
			public void update(Element data, int state)
			{
				this.data = data;
				bool shrink = data.goods.flag == 1 || data.goods.flag == 11;
				IconMananger.instance.loadIcon(this._icon, "pre_ui_atlas2", data.goods.iconName);
				IconMananger.instance.loadIcon(this._iconSmall, "pre_ui_atlas2", data.goods.iconName);
				this._icon.transform.localScale = ((!shrink) ? Vector3.one : (Vector3.one * 0.7f));
				this._name.text = data.goods.name;
				this._countAdd.text = data.count.ToString();
				this._name2.text = data.goods.name;
				this._countAdd2.text = data.count.ToString();
				this._countAdd3.text = "+" + data.count;
				this._iconSmall.transform.localScale = ((!(this._iconSmall.spriteName == "pic_jinbi")) ? Vector3.one : (Vector3.one * 0.7f));
				if (this._iconSmall.spriteName != "pic_jinbi")
				{
					this._countAdd3.text = "×" + data.count;
				}
				if (data.goods.config != null && data.goods.config is ItemElementConfig)
				{
					ItemElementConfig itemElementConfig = data.goods.config as ItemElementConfig;
					this._type.text = itemElementConfig.typeDesc;
					this._backIcon.spriteName = string.Format("icon_card_{0}", itemElementConfig.quality + 1);
				}
				if (data.goods.config != null && data.goods.config is TankEquipConfig)
				{
					TankEquipConfig tankEquipConfig = data.goods.config as TankEquipConfig;
					this._type.text = "坦克装备";
					this._backIcon.spriteName = string.Format("icon_card_{0}", tankEquipConfig.quality + 1);
					// The level comes from the player's tank equipment store, or 0 when the
					// equipment is not there.
					TankEquipData equipData = GameData.itn.mp.tankEquipMan.getEquipById(tankEquipConfig.id);
					int level = (equipData == null) ? 0 : equipData.level;
					// Only quality 2 and 3 load extra effects.
					this.LoadEffect(tankEquipConfig.quality);
					if (this._frame)
					{
						this._frame.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					if (this._level)
					{
						this._level.text = string.Format("{0}级", level);
						this._level.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					if (this._levelBg)
					{
						this._levelBg.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					if (this.s_frame)
					{
						this.s_frame.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					if (this.s_level)
					{
						this.s_level.text = string.Format("{0}级", level);
						this.s_level.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					if (this.s_levelBg)
					{
						this.s_levelBg.color = TankEquipItem.COLORS[tankEquipConfig.quality];
					}
					this._level.gameObject.SetActive(true);
					this._levelBg.gameObject.SetActive(true);
					this._frame.gameObject.SetActive(true);
					this.s_level.gameObject.SetActive(true);
					this.s_levelBg.gameObject.SetActive(true);
					this.s_frame.gameObject.SetActive(true);
					this._iconBg.gameObject.SetActive(true);
					this.s_iconBg.gameObject.SetActive(true);
					this._bg.gameObject.SetActive(false);
					this._bgSmall.gameObject.SetActive(false);
				}
				// The detail and lastShow views stay hidden until the flip animation and the final
				// layout show them.
				this._detail.gameObject.SetActive(false);
				this._lastShow.gameObject.SetActive(false);
				base.gameObject.SetActive(true);
			}

			/// <summary>
			/// Recursively sets the colour of every UISprite below parent, not including parent
			/// itself.
			/// </summary>
			private void GetAllSpriteSet(Transform parent, Color color)
			{
				for (int i = 0; i < parent.childCount; i++)
				{
					UISprite component = parent.GetChild(i).GetComponent<UISprite>();
					if (component)
					{
						component.color = color;
					}
					this.GetAllSpriteSet(parent.GetChild(i), color);
				}
			}

			/// <summary>
			/// Loads a burst effect for the panel and a card effect for this card; any quality
			/// other than 2 or 3 loads nothing.
			/// </summary>
			public void LoadEffect(int quality)
			{
				if (quality == 2)
				{
					ResManager.instance.load("effect_boxopen_zi", new ResManager.LoadFinish(this.SetEffect), null, null, null, true);
					ResManager.instance.load("effect_uibox_zi", new ResManager.LoadFinish(this.SetCardEffect), null, null, null, true);
				}
				else if (quality == 3)
				{
					ResManager.instance.load("effect_boxopen_cheng", new ResManager.LoadFinish(this.SetEffect), null, null, null, true);
					ResManager.instance.load("effect_uibox_cheng", new ResManager.LoadFinish(this.SetCardEffect), null, null, null, true);
				}
			}

			/// <summary>
			/// Parents the burst under the panel's _effectPos, which BaoxiangMessageUI.clear
			/// empties.
			/// </summary>
			public void SetEffect(object asset, object param)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(asset as GameObject);
				gameObject.transform.SetParent(UIManager.instance.mainUI.baoxiangUI.baoxiangMessageUI._effectPos);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
			}

			public void SetCardEffect(object asset, object param)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(asset as GameObject);
				gameObject.transform.SetParent(this.effectPos);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
			}

			public void fadeout()
			{
				this._tweenAlpha.resetToPlay();
			}

			private void hide()
			{
				base.SetActive(false);
			}

			/// <summary>
			/// Starts the reveal: shows the back, plays a 0.3 s scale tween, and plays a 0.5 s
			/// eased move from (20, -80) to firstStep that calls firstSetpFinish when done. Finish
			/// lists are cleared before adding, so repeated calls keep one callback each.
			/// </summary>
			public void doAnimation()
			{
				this._forward.gameObject.SetActive(false);
				this._back.gameObject.SetActive(true);
				if (this._tweenScale != null)
				{
					this._tweenScale.enabled = true;
					this._tweenScale.duration = 0.3f;
					this._tweenScale.resetToPlay();
					this._tweenScale.onFinished.Clear();
					this._tweenScale.AddOnFinished(new EventDelegate.Callback(this.scaleAnimFinish));
				}
				if (this._tweenPosition != null)
				{
					this._tweenPosition.from = new Vector3(20f, -80f, 0f);
					this._tweenPosition.to = MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem.firstStep;
					this._tweenPosition.duration = 0.5f;
					this._tweenPosition.enabled = true;
					this._tweenPosition.method = UITweener.Method.EaseInOut;
					this._tweenPosition.resetToPlay();
					this._tweenPosition.onFinished.Clear();
					this._tweenPosition.AddOnFinished(new EventDelegate.Callback(this.firstSetpFinish));
				}
			}

			/// <summary>
			/// Flips the card over 0.15 s and schedules the second move once, 0.05 s later.
			/// </summary>
			private void firstSetpFinish()
			{
				if (this.tweenCardFlip != null)
				{
					this.tweenCardFlip.duration = 0.15f;
					this.tweenCardFlip.resetToPlay();
				}
				TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.playSecondStep), 0.05f, 1);
			}

			/// <summary>
			/// Moves the card from firstStep to secondStep in 0.2 s. At the same time it plays the
			/// front's scale tween and shifts the front 15 units left; the move's finish calls
			/// secondSetpFinish.
			/// </summary>
			private void playSecondStep()
			{
				this._tweenPosition.StopAllCoroutines();
				this._tweenPosition.method = UITweener.Method.EaseIn;
				this._tweenPosition.from = MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem.firstStep;
				this._tweenPosition.to = MainUIBaoxiangUI.BaoxiangMessageUI.BoxMessageUIItem.secondStep;
				this._tweenPosition.duration = 0.2f;
				this._tweenPosition.resetToPlay();
				this._tweenPosition.enabled = true;
				this._tweenPosition.onFinished.Clear();
				this._tweenPosition.AddOnFinished(new EventDelegate.Callback(this.secondSetpFinish));
				this._tweenStopScale.resetToPlay();
				this._tweenStopPos.from = Vector3.zero;
				this._tweenStopPos.to = Vector3.left * 15f;
				this._tweenStopPos.resetToPlay();
			}

			/// <summary>
			/// Resets the scale to one and disables the tween.
			/// </summary>
			private void scaleAnimFinish()
			{
				base.transform.localScale = Vector3.one;
				if (this._tweenScale != null)
				{
					this._tweenScale.enabled = false;
				}
			}

			/// <summary>
			/// Shows the detail and counts up from the old total to the new one. For tank equipment
			/// (flag 10) the total is the equipment's exp and the bar spans old to new exp over
			/// upgradeExp. For example, exp 12, reward 5 and upgradeExp 10 give a bar from 0.7 to
			/// 1.0 over 0.24 s and numbers 7 to 12 in the format "{0:0} / 10".
			/// </summary>
			private void secondSetpFinish()
			{
				this._detail.gameObject.SetActive(true);
				int total = 0;
				int fromCount = 0;
				int toCount = 0;
				bool isEquip = this.data.goods.flag == 10;
				this._expBar.gameObject.SetActive(isEquip);
				if (isEquip)
				{
					TankEquipData equipById = GameData.itn.mp.tankEquipMan.getEquipById(this.data.goods.id);
					total = ((equipById == null) ? 0 : equipById.exp);
					// Without an equipment record, upgradeExp falls back to 3 and the total is 0,
					// which leads to the new-item branch below.
					int upgradeExp = (equipById != null) ? equipById.upgradeExp : 3;
					// Reaching upgradeExp marks the item as upgradable. If this reward pushed it
					// over, the green highlight is scheduled on a delay taken from the bar's
					// current span; otherwise it shows at once.
					if (total >= upgradeExp)
					{
						if (total - this.data.count < upgradeExp)
						{
							TimerUtil.instance.registRepeatFunc(new SimpleDelegate.VoidDelegate(this.Setupdate), (this._expBar.to - this._expBar.from) * 0.8f, 1);
						}
						else
						{
							this.Setupdate();
						}
					}
					// A total of 0 shows the new tip and hides the counter, the green add and the
					// bar.
					if (total == 0)
					{
						this.newTip.SetActive(true);
						this._countTween.gameObject.SetActive(false);
						this._greenAdd.gameObject.SetActive(false);
						this._expBar.gameObject.SetActive(false);
					}
					this._expBar.from = Mathf.Clamp01((float)(total - this.data.count) / (float)upgradeExp);
					this._expBar.to = Mathf.Clamp01((float)total / (float)upgradeExp);
					this._expBar.duration = (this._expBar.to - this._expBar.from) * 0.8f;
					this._expBar.delay = 0.3f;
					this._expBar.resetToPlay();
					// Uses the exp read above, which is 0 when there is no equipment record.
					fromCount = Mathf.Max(0, total - this.data.count);
					toCount = Mathf.Max(0, total);
					this.tweenNumber.format = "{0:0} / " + upgradeExp;
				}
				else
				{
					Element elementByID = BoxSystemManager.instance.getElementByID(this.data.goods.id);
					total = ((elementByID == null) ? 0 : elementByID.count);
					if (this.data.goods.flag == 11)
					{
						total = GameData.itn.mp.role.coin;
					}
					// Other goods use the count held by BoxSystemManager, or the role's coins for
					// flag 11. The counter starts at total minus the reward, so 120 coins after a
					// 20-coin reward counts from 100 to 120.
					fromCount = total - this.data.count;
					toCount = total;
					this.tweenNumber.format = "{0:0}";
				}
				this.tweenNumber.delay = 0.3f;
				this.tweenNumber.from = fromCount;
				this.tweenNumber.to = toCount;
				this.tweenNumber.duration = 0.3f;
				this.tweenNumber.resetToPlay();
				this.tweenShake.delay = 0.3f;
				this.tweenShake.duration = 0.3f;
				this.tweenShake.scaleFrom = Vector3.one;
				this.tweenShake.scaleTo = Vector3.one * 1.2f;
				// The count label shakes once per unit of reward, up to three times.
				this.tweenShake.times = Mathf.Min(this.data.count, 3);
				this.tweenShake.resetToPlay();
				// Places the green add label to the right: past the count label by its width, or
				// for equipment offset from the bar's position by half its width plus 0.1.
				Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(this._countTween.transform);
				Vector3 b = new Vector3(bounds.size.x, 0f, 0f) + this._countTween.transform.position;
				if (isEquip)
				{
					bounds = NGUIMath.CalculateAbsoluteWidgetBounds(this._expBar.transform);
					b = new Vector3(bounds.extents.x + 0.1f, 0f, 0f) + this._expBar.transform.position;
				}
				this._greenAdd.transform.position = b;
			}

			/// <summary>
			/// Tints every sprite in the exp bar green, shows the upgrade label and hides the green
			/// add label.
			/// </summary>
			public void Setupdate()
			{
				this.GetAllSpriteSet(this._expBar.transform, Color.green);
				this.canupdate.gameObject.SetActive(true);
				this._greenAdd.gameObject.SetActive(false);
			}

			/// <summary>
			/// Final layout view. Only lastShow is shown, alpha is set back to 1 after the earlier
			/// fade-out, and the enlarge tween plays after the given delay.
			/// </summary>
			public void tweenLarger(float delay)
			{
				base.SetActive(true);
				this._lastShow.gameObject.SetActive(true);
				this._forward.gameObject.SetActive(false);
				this._back.gameObject.SetActive(false);
				this._detail.gameObject.SetActive(false);
				this._widget.alpha = 1f;
				this._tweenLarger.duration = 0.5f;
				this._tweenLarger.delay = delay;
				this._tweenLarger.resetToPlay();
			}
		}
	}

	/// <summary>
	/// Simple notice box: udpate sets the message, and both buttons only hide it.
	/// </summary>
	public class BaoxiangNotice : UIItemBase
	{
		private UIButton _sureBtn;

		private UIButton _cancleBtn;

		private UILabel _message;

		protected override void initUI()
		{
			base.initUI();
			this._sureBtn = base.transform.Find("sure").GetComponent<UIButton>();
			this._cancleBtn = base.transform.Find("cancle").GetComponent<UIButton>();
			this._message = base.transform.Find("message").GetComponent<UILabel>();
		}

		protected override void initEvent()
		{
			base.initEvent();
			EventDelegate.Add(this._sureBtn.onClick, new EventDelegate.Callback(this.sure));
			EventDelegate.Add(this._cancleBtn.onClick, new EventDelegate.Callback(this.cancle));
		}

		public void udpate(string message)
		{
			this._message.text = message;
		}

		private void sure()
		{
			base.SetActive(false);
		}

		private void cancle()
		{
			base.SetActive(false);
		}

		public void clear()
		{
		}
	}
}
