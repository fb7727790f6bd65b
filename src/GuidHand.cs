/*
 * Runs one step-by-step tutorial guide over the game's UI and dungeon scene. startGuid builds the
 * overlay once, loads the guide config and any saved progress, then calls goNextStep. goNextStep
 * raises _curStepIdx, fetches that step's config and acts on its type. Some steps advance at once
 * by calling goNextStep again; others register a click, drag, event, network, timer or position
 * handler that calls it later. State is shared across all of this through _curStep, btnGo, goodsId
 * and the saved step fields. A missing step ends the guide through finishGuid, and destroy or
 * resetGuidInfo remove the handlers that the steps registered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//新手引导手
public class GuidHand
{

	/// <summary>
	/// Set by startGuid and cleared by resetGuidInfo; goNextStep does nothing while it is false,
	/// and checkRange stops its own polling.
	/// </summary>
	private bool _isGuiding = false;

	/// <summary>
	/// Set only by destroy; after that goNextStep logs an error and returns without advancing.
	/// </summary>
	public bool isDestoryed = false;

	private int[] _ids = { 10004, 10005, 10003 };

	/// <summary>
	/// Config of the guide in progress; its id is part of the PlayerPrefs keys and is what gets
	/// reported when the guide finishes.
	/// </summary>
	public GuidConfig _curGuid;
	private GuidStepConfig _curStep;
	/// <summary>
	/// One-based step number: startGuid resets it to 0 and goNextStep increments it before looking
	/// up the step, so the first step fetched is 1.
	/// </summary>
	private int _curStepIdx = 0;

	/// <summary>
	/// Step restored from PlayerPrefs. While it is nonzero, checkSaveStep replays or skips earlier
	/// steps until the current step reaches it, and then clears it.
	/// </summary>
	private int _saveStepIdx = 0;
	private int _saveStepGroup = 0;

	public GameObject _guidObj;
	public GameObject _guidObjPre;
	public GameObject _guidTipObjPre;
	private Transform _tipParent;
	/// <summary>
	/// Tip objects keyed by the number in their name, e.g. a child named "tip12" is stored under
	/// 12.
	/// </summary>
	private Dictionary<int, GameObject> _tips;
	/// <summary>
	/// Objects hidden by setObjectActive, keyed by path, because GameObject.Find cannot locate them
	/// again once they are inactive.
	/// </summary>
	private Dictionary<string, GameObject> _unActiveObj;
	/// <summary>
	/// Three sets of mask pieces; setShield shows at most one set and places pieces 0 to 3 above,
	/// right of, below and left of the target.
	/// </summary>
	private Transform[] _shields;
	private Transform[] _shields2;
	private Transform[] _shields3;
	/// <summary>
	/// Original world position of the first piece of set 1, put back when a shield is shown with no
	/// target.
	/// </summary>
	private Vector3 _shield0Pos;
	private UIEventListener _shield2 = null;

	/// <summary>
	/// Count of pauses pauseAgain performs before it advances to the next step.
	/// </summary>
	private int _pauseTime = 1;

	public bool _finish = false;

	public bool error = false;

	/// <summary>
	/// Event that forceFinish listens to; evtName2 is the event eventHandler listens to.
	/// resetGuidInfo removes both listeners.
	/// </summary>
	private string evtName;
	private string evtName2;

	public bool isGuiding
	{
		get { return _isGuiding; }
		set { _isGuiding = value; }
	}

	public GuidStepConfig curStep
	{
		get { return _curStep; }
	}

	public int curStepIdx
	{
		get { return _curStepIdx; }
	}

	private void initUI()
	{
		// The overlay is built once; later guides reuse it until destroy removes it.
		if (_guidObj == null)
		{
			_guidObjPre = ResManager.instance.getRes("pre_ui_guid") as GameObject;
			_guidTipObjPre = ResManager.instance.getRes("pre_ui_guid_tipObj") as GameObject;
			this._guidObj = NGUITools.AddChild(UIManager.instance.uiParent, _guidObjPre);

			Transform[] tips = TransformUtil.getChildsByPreName(_guidObj.transform.Find("tipObj"), "tip", -1);
			_tipParent = _guidObj.transform.Find("tipObj");
			_tips = new Dictionary<int, GameObject>();
			for (int i = 0; i < tips.Length; i++)
			{
				// Substring(3) skips the "tip" prefix and parses the rest, so every child found
				// under "tipObj" needs a numeric suffix or Convert.ToInt32 throws.
				_tips[Convert.ToInt32(tips[i].name.Substring(3))] = tips[i].gameObject;
				tips[i].gameObject.SetActive(false);
			}

			_shields = TransformUtil.getChildsByPreName(_guidObj.transform, "sh", 0);

			// shield2 and shield3 are switched on as containers; their pieces are hidden one by
			// one below, so that only setShield decides which set is visible.
			_guidObj.transform.Find("shield2").gameObject.SetActive(true);
			_guidObj.transform.Find("shield3").gameObject.SetActive(true);
			_shields2 = TransformUtil.getChildsByPreName(_guidObj.transform.Find("shield2"), "sh", 0);
			_shields3 = TransformUtil.getChildsByPreName(_guidObj.transform.Find("shield3"), "sh", 0);
			// The loop indexes all three sets by the length of _shields, so shield2 and shield3
			// need at least as many "sh" children as the first set.
			for (int i = 0; i < _shields.Length; i++)
			{
				_shields[i].gameObject.SetActive(false);
				_shields2[i].gameObject.SetActive(false);
				_shields3[i].gameObject.SetActive(false);
			}
			// Taken before any setShield call moves the piece, so it holds the prefab position.
			_shield0Pos = _shields[0].position;
			UISortManager.instance.addPanelToLayer(_guidObj.GetComponent<UIPanel>(), UISortManager.Layers.guid);
		}
	}

	private GameObject getTipObj(int idx)
	{
		// Unity reports destroyed objects as null, so a cached tip that was destroyed is dropped
		// and a fresh one can be cloned below.
		if (_tips.ContainsKey(idx) && _tips[idx] == null)
		{
			_tips.Remove(idx);
		}
		if (_tips.ContainsKey(idx))
		{
			return _tips[idx];
		}
		else if (_guidTipObjPre.transform.Find("tip" + idx) != null)
		{
			// The tip is cloned from the tip prefab under the overlay and keeps the prefab's local
			// position; an index with no such child yields null.
			GameObject go = _guidTipObjPre.transform.Find("tip" + idx).gameObject;
			GameObject obj = NGUITools.AddChild(_guidObj, go);
			obj.transform.localPosition = go.transform.localPosition;
			_tips[idx] = obj;
			return obj;
		}
		else
		{
			return null;
		}
	}

	private void showTip(int idx, string mes = null)
	{
		// Only the tip whose key equals idx stays active. With an idx that has no key, such as 0,
		// every tip is hidden. Each tip is reparented to _tipParent, which undoes any tipBind
		// reparenting from an earlier step.
		foreach (KeyValuePair<int, GameObject> kv in _tips)
		{
			if (kv.Value == null)
			{
				MyLog.LogWarning("tip is null " + kv.Key);
				continue;
			}
			kv.Value.transform.parent = _tipParent;
			kv.Value.gameObject.SetActive(kv.Key == idx);
			if (kv.Key == idx && !string.IsNullOrEmpty(mes))
			{
				UILabel lb = TransformUtil.tryGetCompoent<UILabel>(kv.Value.transform, "mes");
				if (lb != null)
				{
					lb.text = mes;
				}
			}
		}
	}

	private void setShield(GameObject go, int idx)
	{
		// Guides whose id is 4 or more never show shields.
		if (_curGuid.id >= 4)
		{
			return;
		}
		for (int i = 0; i < _shields.Length; i++)
		{
			_shields[i].gameObject.SetActive(idx == 1);
		}
		for (int i = 0; i < _shields2.Length; i++)
		{
			_shields2[i].gameObject.SetActive(idx == 2);
		}
		for (int i = 0; i < _shields3.Length; i++)
		{
			_shields3[i].gameObject.SetActive(idx == 3);
		}
		// Index 0 leaves every set hidden.
		if (idx == 0)//全屏
		{
			return;
		}
		Transform[] sh = null;
		if (idx == 1)
		{
			sh = _shields;
		}
		else if (idx == 2)
		{
			sh = _shields2;
		}
		else if (idx == 3)
		{
			sh = _shields3;
		}
		if (go != null)
		{
			// If the target has no visible widget, its bounds have zero size, so the BoxCollider
			// size scaled by lossyScale and centred on the transform is used instead.
			Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
			if (b.size.x <= 0 || b.size.y <= 0)
			{
                BoxCollider col = go.GetComponent<BoxCollider>();
                if (col != null)
                {
                    Vector3 s = new Vector3(col.size.x * go.transform.lossyScale.x,
                        col.size.y * go.transform.lossyScale.y, col.size.z * go.transform.lossyScale.z);
                    b.size = s;
                    b.center = go.transform.position;

                }
			}

			// The top and bottom pieces move to the horizontal centre of the target's edges, while
			// the right and left pieces move only horizontally, to its sides.
			sh[0].position = new Vector3(b.center.x, b.max.y);
			sh[1].position = new Vector3(b.max.x, sh[1].position.y);
			sh[2].position = new Vector3(b.center.x, b.min.y);
			sh[3].position = new Vector3(b.min.x, sh[3].position.y);

			((UIWidget)sh[0].GetComponent<UIWidget>()).width = Mathf.CeilToInt(sh[1].localPosition.x - sh[3].localPosition.x);
			((UIWidget)sh[2].GetComponent<UIWidget>()).width = Mathf.CeilToInt(sh[1].localPosition.x - sh[3].localPosition.x);
		}
		else
		{
			sh[0].position = _shield0Pos;
		}
	}

	/// <summary>
	/// 开始新手引导
	/// </summary>
	/// <param name="gid"></param>
	public void startGuid(int gid)
	{
		// Clears per-guide state, loads the config and restores saved progress from the keys
		// "guid_<player id>_<gid>" and "group_<player id>_<gid>". If a key is absent, the field
		// keeps its previous value.
		MyLog.LogWarning("start guid " + gid);
		initUI();
		evtName = null;
		evtName2 = null;
		btnGo = null;
		_isGuiding = true;
		_curGuid = GameData.itn.cfg.getGuidConfig(gid);
		_curStepIdx = 0;
		if (PlayerPrefs.HasKey("guid_" + GameData.itn.mp.id + "_" + gid))
		{
			_saveStepIdx = PlayerPrefs.GetInt("guid_" + GameData.itn.mp.id + "_" + gid);
		}
		if (PlayerPrefs.HasKey("group_" + GameData.itn.mp.id + "_" + gid))
		{
			_saveStepGroup = PlayerPrefs.GetInt("group_" + GameData.itn.mp.id + "_" + gid);
		}
		// The overlay has to be active before the first step shows tips or shields.
		this._guidObj.SetActive(true);
		goNextStep();
	}

	/// <summary>
	/// 检查目标是否在UI上
	/// </summary>
	private void checkTargetObj()
	{
		// Polled by a timer that type 7 registers when its target is missing; once the path
		// resolves under the UI root, it binds the target and stops polling.
		Transform tf = UIManager.instance.uiParentByTransform.Find(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
		if (tf != null)
		{
			stepType7(tf.gameObject);
			TimerUtil.instance.unregistRepeatFunc(checkTargetObj);
		}
	}

	private void stepType7(GameObject target)
	{
		// Makes the target the object that setGoBtnShield, timeOutEvent and the cleanup methods
		// act on.
		btnGo = target;
		if (_curStep.path.Contains("pre_ui_main"))
		{
			unLockBtn();
		}
		// A "drag" entry in pValue makes a drag on the target finish the step instead of a click.
		bool isDrag = CollectionUtil.arrayContain(_curStep.pValue, "drag");
		if (isDrag)
		{
			if (UIEventListener.Get(target).onDrag != null)
			{
				var vdel = UIEventListener.Get(target).onDrag.GetInvocationList();
				if (vdel != null)
				{
					// Each -= removes one copy, so repeating it once per registered delegate
					// clears any earlier copies of the handler. The single += that follows then
					// leaves exactly one.
					for (int i = vdel.Length - 1; i >= 0; i--)
					{
						UIEventListener.Get(target).onDrag -= btnDragHandler;
					}
				}
			}
			UIEventListener.Get(target).onDrag += btnDragHandler;
		}
		else
		{
			if (UIEventListener.Get(target).onClick != null)
			{
				var vdel = UIEventListener.Get(target).onClick.GetInvocationList();
				if (vdel != null)
				{
					for (int i = vdel.Length - 1; i >= 0; i--)
					{
						UIEventListener.Get(target).onClick -= btnClickHandler;
					}
				}
			}
			UIEventListener.Get(target).onClick += btnClickHandler;
		}

		if (_curStep.tipIdx != 0)
		{
			GameObject tipObj = getTipObj(_curStep.tipIdx);
			Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(target.transform);

			// The tip is centred on the target's widget bounds; tipBind 1 reparents it to the
			// target's parent so that it moves with the target.
			tipObj.transform.position = b.center;
			if (_curStep.tipBind == 1)
			{
				tipObj.transform.parent = target.transform.parent;
			}
			Transform[] infos = TransformUtil.getChildsByPreName(tipObj.transform, "info", 0);
			if (_curStep.pValue.Length > 0)
			{
				// pValue[0] selects which "info" child is shown, and pValue[1] is the text written
				// to every info label.
				int s = Convert.ToInt32(_curStep.pValue[0]);
				for (int i = 0; i < infos.Length; i++)
				{
					infos[i].Find("mes").GetComponent<UILabel>().text = _curStep.pValue[1];
					infos[i].gameObject.SetActive(s == i);
				}
			}
			else
			{
				for (int i = 0; i < infos.Length; i++)
				{
					infos[i].gameObject.SetActive(false);
				}
			}
		}
		// A "force" step or a nonzero shield re-fits the overlay to the target every 0.1 s,
		// because the target may move or be hidden.
		if ((_curStep.pValue.Length >= 1 && _curStep.pValue[0] == "force") || _curStep.shield != 0)
		{
			TimerUtil.instance.registRepeatFunc(setGoBtnShield, 0.1f, -1);
			setShield(target, _curStep.shield);
		}
		if (_curStep.skipTime > 0)
		{
			// After skipTime seconds, timeOutEvent acts once as if the target had been clicked.
			TimerUtil.instance.registRepeatFunc(timeOutEvent, _curStep.skipTime, 1);
		}
	}

	/// <summary>
	/// When non-empty, it is appended as one more path segment to the step's target path.
	/// </summary>
	private string goodsId;
	/// <summary>
	/// 前往下一引导步骤
	/// </summary>
	private void goNextStep(bool isError = false)
	{
		// Each branch either calls goNextStep again at once or leaves a handler or timer that
		// calls it later. isError marks a call that comes from a target that could not be used.
		try
		{
			if (isDestoryed)
			{
				MyLog.LogError("guid is destoryed");
				return;
			}
			if (!_isGuiding)
			{
				return;
			}
			// The index is raised before the lookup; a step with no config is handled in
			// checkSaveStep, which finishes the guide.
			_curStepIdx++;
			_curStep = GameData.itn.cfg.getGuidStep(_curGuid.id, _curStepIdx);

			// False means this call must stop. checkSaveStep may already have finished the guide
			// or moved on recursively.
			if (!checkSaveStep(_curStepIdx))
			{
				return;
			}
			MyLog.LogNormal("cur guid step :" + _curStepIdx + " type:" + (_curStep != null ? _curStep.type : 0));
			// All tips are hidden first, so that only the new step's tip can appear.
			showTip(0);
			if (_curStep == null)
			{
				finishGuid();
				return;
			}
			if (!string.IsNullOrEmpty(_curStep.stepSound))
			{
				SoundController.instance.playUI(_curStep.stepSound);
			}
			// Fetched before the type switch because types 11, 13 and 17 use it.
			GameObject tipObj = getTipObj(_curStep.tipIdx);
			showTip(_curStep.tipIdx);
			setShield(null, _curStep.shield);
			// Reports the guide as done to the server before its last step. A forceFinishEvent
			// then lets that event end the guide at once.
			if (_curStep.sendFinish == 1)
			{
				sendOK(_curGuid.id);
				if (!string.IsNullOrEmpty(_curStep.forceFinishEvent))
				{
					evtName = _curStep.forceFinishEvent;
					MvcEventDispatcher.instance.addEventListener(_curStep.forceFinishEvent, forceFinish);
				}
			}
			// Type 1 shows or hides the object at the path when pName is "active" and pValue[0]
			// says "true" or not, then moves on at once.
			if (_curStep.type == 1)
			{
				GameObject go = findWithoutUnActive(_curStep.path);
				if (go == null)
				{
					MyLog.LogNormal("can not find guid btn :" + _curStep.path);
				}
				else if (_curStep.pName == "active")
				{
					setObjectActive(_curStep.path, _curStep.pValue[0] == "true");
				}
				goNextStep();
			}
			else if (_curStep.type == 2)
			{
				// Type 2 opens the dialog window on the top panel layer and waits for
				// "dialog_finish".
				MvcEventDispatcher.instance.addEventListener("dialog_finish", dialogFinishHandler);
				UIManager.instance.loadWindow("pre_ui_dialog_ui", _curStep.dialog, topDialogHandler);
			}
			else if (_curStep.type == 3)//监听事件
			{
				// An event step reached after a skipped target is skipped as well, and the error
				// flag is passed on.
				if (isError)
				{
					goNextStep(true);
					return;
				}
				evtName2 = _curStep.eventName;
				MvcEventDispatcher.instance.addEventListener(_curStep.eventName, eventHandler);
			}
			else if (_curStep.type == 5)//等待
			{
				if (!string.IsNullOrEmpty(_curStep.forceFinishEvent))
				{
					// Type 5 reads forceFinishEvent as a number of seconds before timeOutEvent
					// fires, and advances without waiting for it.
					TimerUtil.instance.registRepeatFunc(timeOutEvent, Convert.ToInt32(_curStep.forceFinishEvent), 1);
				}
				goNextStep();
			}

			else if (_curStep.type == 6)   //走到
			{
				// Type 6 checks the hero's distance every 0.1 s until checkRange advances.
				TimerUtil.instance.registRepeatFunc(checkRange, 0.1f);
			}
			else if (_curStep.type == 7)//点击按钮
			{
				// A click step whose window is already open is skipped.
				if (!string.IsNullOrEmpty(_curStep.openUI))
				{
					WindowBase wb = UIManager.instance.getWiondowBase(_curStep.openUI);
					if (wb != null && wb.isOpen)
					{
						goNextStep();
						return;
					}
				}
				// Several paths separated by ';' are tried in order, and the first object that is
				// active in the hierarchy with an enabled button (if it has one) wins. E.g. for
				// "a;b" with a hidden, b is used.
				string[] paths = _curStep.path.Split(';');
				GameObject target = null;
				if (paths.Length <= 1)
				{
					target = findWithoutUnActive(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
					if (target == null)
					{
						Transform tf = UIManager.instance.uiParentByTransform.Find(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
						if (tf != null)
						{
							target = tf.gameObject;
						}
					}
				}
				else
				{
					for (int i = 0; i < paths.Length; i++)
					{
						target = findWithoutUnActive(paths[i] + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
						if (target != null)
						{
							if (!TransformUtil.isAllParentAndSelfActive(target.transform) || (target.GetComponent<UIButton>() != null && !target.GetComponent<UIButton>().isEnabled))
							{
								target = null;
							}
						}
						if (target != null)
						{
							break;
						}
					}
				}
				btnGo = target;
				if (target == null)
				{
					MyLog.LogWarning("can not find target , path:" + _curStep.path);
					// canNextStep 1 skips a target that is missing or inactive and marks the skip
					// as an error.
					if (_curStep.canNextStep == 1)
					{
						goNextStep(true);
						return;
					}
				}
				if (target != null && !target.activeInHierarchy)
				{
					if (_curStep.canNextStep == 1)
					{
						goNextStep(true);
						return;
					}
				}
				goodsId = null;
				if (target != null)
				{

					stepType7(target);
				}
				else
				{
					// A missing target is polled every 0.2 s, at most 30 times.
					TimerUtil.instance.registRepeatFunc(checkTargetObj, 0.2f, 30);
				}
			}
			else if (_curStep.type == 8)
			{
				// Type 8 pauses the dungeon when pValue[0] is "pause" and resumes it otherwise,
				// then moves on.
				if (_curStep.pValue[0] == "pause")
				{
					DungeonSceneMan.instance.pauseGame();
					goNextStep();
				}
				else
				{
					DungeonSceneMan.instance.resumeGame();
					goNextStep();
				}
			}
			else if (_curStep.type == 9)//延时
			{
				// Type 9 waits range[0] seconds before advancing.
				TimerUtil.instance.registRepeatFunc(delayHandler, _curStep.range[0], 1);
			}
			else if (_curStep.type == 10)
			{
				cmd();
			}
			else if (_curStep.type == 11)
			{
				// Type 11 points at the object at the path and shows tip info pValue[0] with text
				// pValue[1]; a click on the tip itself, not on the target, advances.
				btnGo = findWithoutUnActive(_curStep.path);
				if (btnGo == null)
				{
					MyLog.LogWarning("can not find path " + _curStep.path);
				}
				setGoBtnShield();
				if (tipObj != null && !tipObj.activeSelf)
				{
					tipObj.gameObject.SetActive(true);
				}
				Transform[] infos = TransformUtil.getChildsByPreName(tipObj.transform, "info", 0);
				int s = Convert.ToInt32(_curStep.pValue[0]);
				for (int i = 0; i < infos.Length; i++)
				{
					infos[i].Find("mes").GetComponent<UILabel>().text = _curStep.pValue[1];
					infos[i].gameObject.SetActive(s == i);
				}
				tipObj.GetComponent<UIEventListener>().onClick = infoClick;
				TimerUtil.instance.registRepeatFunc(setGoBtnShield, 0.1f);
			}
			else if (_curStep.type == 12)
			{
				goNextStep();
			}
			else if (_curStep.type == 13)
			{
				// Type 13 advances when the step's tip is clicked.
				tipObj.GetComponent<UIEventListener>().onClick = infoClick;
			}
			else if (_curStep.type == 15)
			{
				// goodsId is cleared first, so this step opens its dialog and finishes the guide.
				goodsId = null;
				if (!string.IsNullOrEmpty(goodsId))
				{
					if (Convert.ToInt32(_curStep.pValue[3]) == 0)
					{
						goodsId = null;
					}
					goNextStep();
				}
				else
				{
					UIManager.instance.loadWindow("pre_ui_dialog_ui", _curStep.dialog, topDialogHandler);
					finishGuid();
				}

			}
			else if (_curStep.type == 17)//下一步是talkui,显示一个箭头在某个按钮旁边,引导去点击
			{
				GameObject target = findWithoutUnActive(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
				if (target == null)
				{
					Transform tf = UIManager.instance.uiParentByTransform.Find(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
					if (tf != null)
					{
						target = tf.gameObject;
					}
				}
				if (target == null)
				{
					MyLog.LogWarning("can not find target , path:" + _curStep.path);
				}
				if (_curStep.tipIdx != 0)
				{
					getTipObj(_curStep.tipIdx);
					// A separate clone is shown so that it survives when the shared tip is hidden
					// by later steps; delTipDelayClass removes it later.
					GameObject tip = NGUITools.AddChild(tipObj.transform.parent.gameObject, tipObj);
					tip.SetActive(true);
					if (target != null)
					{
						Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(target.transform);
						tip.transform.position = b.center;
						if (_curStep.tipBind == 1)
						{
							tip.transform.parent = target.transform;
						}
					}
					Transform[] infos = TransformUtil.getChildsByPreName(tip.transform, "info", 0);
					if (_curStep.pValue.Length > 0)
					{
						int s = Convert.ToInt32(_curStep.pValue[0]);
						for (int i = 0; i < infos.Length; i++)
						{
							infos[i].Find("mes").GetComponent<UILabel>().text = _curStep.pValue[1];
							infos[i].gameObject.SetActive(s == i);
						}
					}
					else
					{
						for (int i = 0; i < infos.Length; i++)
						{
							infos[i].gameObject.SetActive(false);
						}
					}
					delTipDelayClass obj = new delTipDelayClass();
					obj.init(target, tip, _curStep.skipTime);
				}
				// Type 17 does not wait; the clone stays while the following steps run.
				goNextStep();
			}
			else if (_curStep.type == 18)//如果有这个目标，就进行某种操作，没有则修改idx跳过若干步骤（如果步骤不存在会直接完成引导）
			{
				GameObject target = null;
				// Type 18 tests whether a target exists; a path that is empty or "null" counts as
				// no target.
				if(string.IsNullOrEmpty(_curStep.path)|| _curStep.path.Equals("null"))
                {
					target = null;
                }
				else
                {
					string[] paths = _curStep.path.Split(';');
					if (paths.Length <= 1)
					{
						target = findWithoutUnActive(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
						if (target == null)
						{
							Transform tf = UIManager.instance.uiParentByTransform.Find(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
							if (tf != null)
							{
								target = tf.gameObject;
							}
						}
						if (target != null && !TransformUtil.isAllParentAndSelfActive(target.transform))
						{
							target = null;
						}
					}
					else
					{
						for (int i = 0; i < paths.Length; i++)
						{
							target = findWithoutUnActive(paths[i] + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));
							if (target != null)
							{
								if (!TransformUtil.isAllParentAndSelfActive(target.transform) || (target.GetComponent<UIButton>() != null && !target.GetComponent<UIButton>().isEnabled))
								{
									target = null;
								}
							}
							if (target != null)
							{
								break;
							}
						}
					}
					
				}
				
				if (target == null)
				{
					// The next call adds one, so it lands on canNextStep; e.g. canNextStep 8 sets
					// the index to 7, and step 8 runs next. If that step does not exist, the guide
					// finishes.
					_curStepIdx = _curStep.canNextStep - 1;
					goNextStep();
				}
				else
				{
					goNextStep();
				}
			}

		}
		catch (Exception ex)
		{
			// Any exception while stepping marks the guide as failed and tears it down.
			error = true;
			destroy();
			MyLog.LogExption(ex);
		}
	}

	/// <summary>
	/// 相当于过渡,如果在当前步骤后存在就存的步骤则跳过柜子步骤直接执行,如果是多次使用的步骤则需要再次跳过
	/// </summary>
	/// <param name="currStep">当前的执行步骤</param>
	private bool checkSaveStep(int currStep)
	{
		// Decides whether the current step should run normally. Without saved progress, it records
		// progress and runs the step. With saved progress, steps before the saved one are replayed
		// or passed over. E.g. with saved step 5 and group 2: step 3 in group 2 clicks its target
		// and moves on, step 3 in group 3 is passed over, and step 5 runs and clears the save.
		bool skipShow = false;
		if (_curStep == null)
		{
			finishGuid();
			return false;
		}
		// Types 15 and 12 are never replayed or passed over.
		if (_saveStepIdx > 0 && _curStep.type != 15 && _curStep.type != 12)//有对应中段步骤 并且当前步骤不当前步骤后备份的步骤使用不影响的
		{
			if (currStep >= _saveStepIdx)
			{
				skipShow = true;
				_saveStepIdx = 0;
			}
			else
			{
				//判断是否处于同个组 是则执行操作 不是则不操作
				if (_curStep.group == 1 || _curStep.path.Contains("pre_ui_mainui"))
				{
					return true;
				}
				if (_curStep.group == _saveStepGroup)//当前步骤处于备份后的组中
				{
					skipShow = false;
					if (_curStep.type == 7)//需要执行点击操作
					{
						GameObject go = findWithoutUnActive(_curStep.path + (string.IsNullOrEmpty(goodsId) ? string.Empty : "/" + goodsId));

						if (go == null)
						{
							MyLog.LogWarning(curStep.path + "is not find");
							return true;
						}
						UIToggle toggle = go.GetComponent<UIToggle>();
						if (toggle != null)
						{
							// UIToggle.current is swapped so that onChange handlers see this
							// toggle, then restored for whatever was running.
							UIToggle currentToggle = UIToggle.current;
							toggle.value = true;
							UIToggle.current = toggle;
							EventDelegate.Execute(toggle.onChange);
							UIToggle.current = currentToggle;
						}
						else
						{

							// UIButton.current is cleared during the simulated click and restored
							// afterwards.
							UIButton currButton = UIButton.current;
							UIButton.current = null;
							UIUtil.sendUIClick(go);
							UIButton.current = currButton;
						}
						goodsId = null;
					}
				}
				// The step is consumed here, and the recursive call moves on; the caller returns
				// because false is returned.
				goNextStep();
			}

		}
		else
		{
			// Guides with id 4 or more save their step and group so a restart can resume;
			// event-listening steps are not saved.
			if (_curGuid.id >= 4 && _curStep.type != 3)
			{
				PlayerPrefs.SetInt("guid_" + GameData.itn.mp.id + "_" + _curGuid.id, _curStepIdx);
				PlayerPrefs.SetInt("group_" + GameData.itn.mp.id + "_" + _curGuid.id, _curStep.group);
			}
			skipShow = true;
		}
		return skipShow;
	}

	private void timeOutEvent()
	{
		Debug.Log("Time out guid, show next");
		// Unregistered first so that it cannot fire twice, then it simulates a click on the
		// current target.
		TimerUtil.instance.unregistRepeatFunc(timeOutEvent);

		btnClickHandler(btnGo);
		btnGo = null;
	}

	private void pauseAgain()
	{
		DungeonSceneMan.instance.pauseGame();
		// Pauses again on each call and advances once the count reaches zero.
		_pauseTime--;
		if (_pauseTime <= 0)
		{
			goNextStep();
		}
	}

	private void infoClick(GameObject go)
	{
		// Clears the step's timers before moving on, so that they cannot act on the next step.
		TimerUtil.instance.unregistRepeatFunc(timeOutEvent);
		TimerUtil.instance.unregistRepeatFunc(setGoBtnShield);
		goNextStep();
	}

	private static RoleEquip[] _lastWeapons;
	private List<DungeonTool.EnemyMapSpawnerData> _tmons;
	/// <summary>
	/// 执行某些操作的代码
	/// </summary>
	private void cmd()
	{
		if (_curStep.pName == "guid1")
		{
			NetManager.instance.addAllCalBack(guidProtoHandler);
			showTip(1, _curStep.pValue[0]);
			// The first press on the movement joystick completes this step.
			UIEventListener.Get(DungeonSceneMan.instance.fightUI.dirJoystick.gameObject).onPress += guid1Drag;

		}
		else if (_curStep.pName == "guid2")
		{
			showTip(2, _curStep.pValue[0]);
			NetManager.instance.addAllCalBack(guid2ProtoHandler);
		}
		else if (_curStep.pName == "guid3")
		{
			showTip(3, _curStep.pValue[0]);
			// Only the shoot joystick stays usable (unless in watch mode) until the trust transfer
			// reply brings the movement joystick back.
			DungeonSceneMan.instance.fightUI.shootJoystick.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
			DungeonSceneMan.instance.fightUI.shootJoystick.transform.parent.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
			DungeonSceneMan.instance.fightUI.dirJoystick.gameObject.SetActive(false);
			NetManager.instance.addAllCalBack(guid3ProtoHandler);

		}
		else if (_curStep.pName == "guid4")
		{
			showTip(2, _curStep.pValue[0]);
			NetManager.instance.addAllCalBack(guid4ProtoHandler);
		}
		else if (_curStep.pName == "guid5")
		{
			showTip(2, _curStep.pValue[0]);
			NetManager.instance.addAllCalBack(guid5ProtoHandler);
		}
		else if (_curStep.pName == "guid6")
		{
			showTip(4, _curStep.pValue[0]);
			guid6Delay();
			TimerUtil.instance.registRepeatFunc(guid6Delay, 0.1f, 30);
			// guid6 watches outgoing messages instead of incoming ones.
			NetManager.instance.addAllSendCalBack(guid6ProtoHandler);
		}
		else if (_curStep.pName == "guid7")
		{
			NetManager.instance.addAllCalBack(guid7ProtoHandler);
		}
	}

	private void guid6Delay()
	{
		GameActorTank at = DungeonSceneMan.instance.curHeroAction;
	}

	private void guid1Drag(GameObject go, bool state)
	{
		// Unsubscribes itself on the first press event, so only one press counts.
		UIEventListener.Get(go).onPress -= guid1Drag;
		if (_curStep.pName == "guid1")
		{
			NetManager.instance.sendProto((uint)Enums.MSGID._MSG_BATTLE_FINISH_GUIDE_STEP, new Proto_MSG_BATTLE_FINISH_GUIDE_STEP(1), true);
			if (DungeonSceneMan.instance.curHeroAction != null)
			{
				// Attaches an indicator effect under the hero, with a LookAtTarget component,
				// before moving on.
				GameObject go1 = ResManager.instance.getRes("IndicatorEffect") as GameObject;
				var go2 = MonoBehaviour.Instantiate(go1);
				go2.name = go1.name;
				go2.gameObject.SetActive(true);
				go2.transform.parent = DungeonSceneMan.instance.curHeroAction.transform;
                go2.transform.localPosition = Vector3.zero;
				LookAtTarget lat = go2.AddComponent<LookAtTarget>();
			}
			goNextStep();
		}
		else if (_curStep.pName == "guid3")
		{
			DungeonSceneMan.instance.fightUI.dirJoystick.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
            goNextStep();
		}
	}

	private void guid3ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		// Waits for the trust transfer message, then re-enables the movement joystick unless in
		// watch mode.
		if (protoID == (uint)Enums.MSGID._MSG_BATTLE_GET_TRUST_TRANSFER)
		{
			NetManager.instance.removeAllCalBack(guid3ProtoHandler);
			DungeonSceneMan.instance.fightUI.dirJoystick.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
			goNextStep();
		}
	}

	private void guidProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		Transform tf = null;
		if (tf != null && DungeonSceneMan.instance.curHeroAction != null)
		{
			LookAtTarget lat = DungeonSceneMan.instance.curHeroAction.GetComponentInChildren<LookAtTarget>();
			if (lat != null)
			{
				lat.target = tf;
			}
		}
	}

	private void guidProtoHandlerDelay(object info)
	{
		object[] data = info as object[];
		uint pid = (uint)data[0];
	}
	private void guid2ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		// The first attack message reports battle guide step 2 and advances.
		if (protoID == (uint)Enums.MSGID._MSG_ATTACK)
		{
			NetManager.instance.removeAllCalBack(guid2ProtoHandler);
			NetManager.instance.sendProto((uint)Enums.MSGID._MSG_BATTLE_FINISH_GUIDE_STEP, new Proto_MSG_BATTLE_FINISH_GUIDE_STEP(2), true);
			goNextStep();
		}
	}
	private void guid4ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
	}

	private void guid5ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		// Advances once the weapon availability message arrives.
		if (protoID == (uint)Enums.MSGID._MSG_BATTLE_REP_CANGET_WEAPON)
		{
			NetManager.instance.removeAllCalBack(guid5ProtoHandler);
			goNextStep();
		}
	}
	private void guid6ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		if (protoID == (uint)Enums.MSGID._MSG_CACTUS_WEAPON)
		{
			NetManager.instance.removeAllSendCalBack(guid6ProtoHandler);
			TimerUtil.instance.unregistRepeatFunc(guid6Delay);
			// Passing -1 hides every tip unless one is keyed -1.
			showTip(-1, _curStep.pValue[0]);

			NetManager.instance.sendProto((uint)Enums.MSGID._MSG_BATTLE_FINISH_GUIDE_STEP, new Proto_MSG_BATTLE_FINISH_GUIDE_STEP(4), true);
			goNextStep();
		}
	}
	private void guid7ProtoHandler(uint protoID, DynamicObj protoData, ProtoDataClass pdc)
	{
		if (protoID == (uint)Enums.MSGID._MSG_BATTLE_ROLE_COMMON_ATTACK)
		{
			// Also removes the handler that guid1 registered.
			NetManager.instance.removeAllCalBack(guid7ProtoHandler);
			NetManager.instance.removeAllCalBack(guidProtoHandler);
			goNextStep();
		}
	}

	private void delayPause()
	{
	}

	private void unLockBtn()
	{
	}

	/// <summary>
	/// Polled while a target is shown: the whole overlay is hidden while the target is inactive in
	/// the hierarchy, then shown and re-fitted when it returns. With no target, the overlay is
	/// hidden and polling stops.
	/// </summary>
	private void setGoBtnShield()
	{
		if (btnGo != null)
		{
			if (!btnGo.activeInHierarchy && _guidObj != null)
			{
				_guidObj.SetActive(false);
			}
			else if (btnGo.activeInHierarchy && _guidObj != null)
			{
				_guidObj.SetActive(true);
			}

			if (btnGo.activeInHierarchy)
			{
				if (_curStep.tipIdx != 0)
				{
					GameObject tipObj = getTipObj(_curStep.tipIdx);
					Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(btnGo.transform);
					tipObj.transform.position = b.center;
					if (_curStep.tipBind == 1)
					{
						tipObj.transform.parent = btnGo.transform.parent;
					}
				}
				setShield(btnGo, _curStep.shield);
			}
		}
		else if (_guidObj != null)
		{
			_guidObj.SetActive(false);
			TimerUtil.instance.unregistRepeatFunc(setGoBtnShield);
		}
	}

	private void delayHandler()
	{
		goNextStep();
	}
	private void btnClickHandler(GameObject go)
	{
		// Reached from a click, a drag or a timeout; it clears the step's timers and detaches from
		// the target before moving on.
		TimerUtil.instance.unregistRepeatFunc(timeOutEvent);
		TimerUtil.instance.unregistRepeatFunc(setGoBtnShield);
		if (go != null && UIEventListener.Get(go) != null && UIEventListener.Get(go).onClick != null)
		{
			UIEventListener.Get(go).onClick -= btnClickHandler;
		}
		if (go != null && UIEventListener.Get(go) != null && UIEventListener.Get(go).onDrag != null)
		{
			UIEventListener.Get(go).onDrag -= btnDragHandler;
		}
		goNextStep();
	}
	private void btnDragHandler(GameObject go, Vector2 delta)
	{
		// Any drag movement counts as completing the step.
		btnClickHandler(go);
	}

	/// <summary>
	/// 检测是否走到目标范围内
	/// </summary>
	private void checkRange()
	{
		if (!_isGuiding) { TimerUtil.instance.unregistRepeatFunc(checkRange); return; }
		if (DungeonSceneMan.instance.curHeroAction != null)
		{
			// Compares the hero's x and z with the centre (range[0], range[1]) against radius
			// range[2]. E.g. centre (10, 5), radius 2, hero at x 11, z 5 gives distance 1 and
			// advances.
			Vector2 v = new Vector2(DungeonSceneMan.instance.curHeroAction.transform.position.x, DungeonSceneMan.instance.curHeroAction.transform.position.z);
			if (Vector2.Distance(new Vector2(_curStep.range[0], _curStep.range[1]), v) <= _curStep.range[2])
			{
				TimerUtil.instance.unregistRepeatFunc(checkRange);
				goNextStep();
			}
		}
	}

	/// <summary>
	/// 监听事件事件
	/// </summary>
	/// <param name="eb"></param>
	private void eventHandler(EventBase eb)
	{
		bool finish = true;
		// pValue holds key/value pairs that must all match the event's parameters as strings; e.g.
		// {"id","3"} needs id 3. With no pairs, or an event that is not an EventSimpleParam, any
		// event finishes the step. An unpaired last entry is ignored.
		if (_curStep.pValue != null && _curStep.pValue.Length > 0)
		{
			EventSimpleParam esp = eb as EventSimpleParam;
			if (esp != null)
			{
				 MyLog.LogNormal(esp.dObjParams + string.Empty);
				for (int i = 1; i < _curStep.pValue.Length; i += 2)
				{
					if (esp != null)
					{
						if (esp.dObjParams.ContainsKey(_curStep.pValue[i - 1]) && esp.dObjParams[_curStep.pValue[i - 1]].ToString() == _curStep.pValue[i])
						{
							continue;
						}
						else
						{
							finish = false;
							break;
						}
					}
					else
					{
						finish = false;
						break;
					}
				}
			}
		}
		if (finish)
		{
			MvcEventDispatcher.instance.removeEventListener(eb.type, eventHandler);
			goNextStep();
		}
	}

	/// <summary>
	/// 显示TALKUI 到最上层
	/// </summary>
	/// <param name="wb"></param>
	/// <param name="info"></param>
	private void topDialogHandler(WindowBase wb, object info)
	{
		UIManager.instance.addTopPanel(wb.panel);
	}


	private void dialogFinishHandler(EventBase eb)
	{
		MvcEventDispatcher.instance.removeEventListener("dialog_finish", dialogFinishHandler);
		goNextStep();
	}

	private void forceFinish(EventBase eb)
	{
		// Removes itself first, then ends the guide regardless of the current step.
		MvcEventDispatcher.instance.removeEventListener(eb.type, forceFinish);
		finishGuid();

	}

	/// <summary>
	/// 完成新手引导
	/// </summary>
	private void finishGuid()
	{
		MyLog.LogWarning("finish guid " + _curGuid.id);
		// The reset clears _isGuiding before addFinishGuid runs, so addFinishGuid can check for
		// the next guide.
		resetGuidInfo();
		_finish = true;
		sendOK(_curGuid.id);
		addFinishGuid(_curGuid.id);
		GuidControl.instance.isStartingGuid = false;
	}

	private void resetGuidInfo()
	{
		// Removes every listener, timer and click hook a step may have left, hides the overlay and
		// deletes the saved progress, so the next start begins at step 1.
		MvcEventDispatcher.instance.removeEventListener("dialog_finish", dialogFinishHandler);
		if (!string.IsNullOrEmpty(evtName))
		{
			MvcEventDispatcher.instance.removeEventListener(evtName, forceFinish);
		}
		if (!string.IsNullOrEmpty(evtName2))
		{
			MvcEventDispatcher.instance.removeEventListener(evtName2, eventHandler);
		}
		if (btnGo != null)
		{
			UIEventListener.Get(btnGo).onClick -= btnClickHandler;
			UIEventListener.Get(btnGo).onDrag -= btnDragHandler;
		}
		TimerUtil.instance.unregistRepeatFunc(checkRange);
		TimerUtil.instance.unregistRepeatFunc(setGoBtnShield);
		_guidObj.SetActive(false);
		_isGuiding = false;
		if (PlayerPrefs.HasKey("guid_" + GameData.itn.mp.id + "_" + _curGuid.id))
		{
			PlayerPrefs.DeleteKey("guid_" + GameData.itn.mp.id + "_" + _curGuid.id);
		}
		if (PlayerPrefs.HasKey("group_" + GameData.itn.mp.id + "_" + _curGuid.id))
		{
			PlayerPrefs.DeleteKey("group_" + GameData.itn.mp.id + "_" + _curGuid.id);
		}
		_saveStepIdx = 0;
	}

	public void addFinishGuid(int gid)
	{
		bool isFirst = false;
		// Guide 1 is never recorded locally and never triggers checkGuid. Other guides are
		// recorded once, and checkGuid runs whenever no guide is in progress.
		if (!GameData.itn.mp._finishGuids.ContainsKey(gid))
		{
			if (gid == 1)
			{
				isFirst = true;
			}
			else
			{
				GameData.itn.mp.addFinishGuid(gid);
			}
		}
		if (!_isGuiding && !isFirst)
		{
			GuidControl.instance.checkGuid(false);
		}
	}

	private void sendOK(int gid)
	{
		// The server is told only about guides not yet in the local finished list, and never about
		// guide 1.
		if (!GameData.itn.mp._finishGuids.ContainsKey(gid))
		{
			if (gid == 1)
			{
				return;
			}
			NetManager.instance.sendProtoParams((uint)Enums.MSGID._MSG_GUIDE_DONE, gid);
		}
	}

	private void setBtnCenter(UIPanel panel, Transform btn)
	{
		// Uses the panel's scroll view, or else the nearest one above btn, and scrolls it so that
		// btn sits at the panel's centre.
		UIScrollView sv = null;
		if (panel != null)
		{
			sv = panel.GetComponent<UIScrollView>();
		}
		if (sv == null)
		{
			sv = NGUITools.FindInParents<UIScrollView>(btn);
		}
		if (sv == null)
		{
			MyLog.LogWarning("can not find scrollview in parent");
			return;
		}
		panel = sv.GetComponent<UIPanel>();
		// Moving the panel by the negated local position of btn centres it. Axes that cannot
		// scroll keep their current position.
		Vector3 localPos = -panel.cachedTransform.InverseTransformPoint(btn.position);

		if (!sv.canMoveHorizontally) localPos.x = panel.cachedTransform.localPosition.x;
		if (!sv.canMoveVertically) localPos.y = panel.cachedTransform.localPosition.y;

		Vector3 constrainedLocalPos = localPos - panel.cachedTransform.localPosition;

		Vector2 currentClipOffs = panel.clipOffset;
		// The clip offset moves by the opposite amount so that the visible content shifts with the
		// panel; e.g. btn at local x 120 moves the panel -120 and raises clipOffset.x by 120.
		currentClipOffs.x -= constrainedLocalPos.x;
		currentClipOffs.y -= constrainedLocalPos.y;

		panel.cachedTransform.localPosition = localPos;
		panel.clipOffset = currentClipOffs;
		sv.RestrictWithinBounds(true);
	}

	public void destroy()
	{
		// Marks the guide as destroyed so that any pending handler's goNextStep call returns, then
		// removes every hook the steps may have added.
		isDestoryed = true;
		MvcEventDispatcher.instance.removeEventListener("dialog_finish", dialogFinishHandler);
		if (_curStep != null)
		{
			MvcEventDispatcher.instance.removeEventListener(_curStep.eventName, eventHandler);
		}

		TimerUtil.instance.unregistRepeatFunc(checkRange);
		if (btnGo != null)
		{
			UIEventListener.Get(btnGo).onClick -= btnClickHandler;
			UIEventListener.Get(btnGo).onDrag -= btnDragHandler;
		}
		TimerUtil.instance.unregistRepeatFunc(setGoBtnShield);
		TimerUtil.instance.unregistRepeatFunc(delayHandler);

		// Failures while removing the network and joystick handlers are logged, and the overlay is
		// still destroyed.
		try
		{
			NetManager.instance.removeAllCalBack(guidProtoHandler);
			NetManager.instance.removeAllCalBack(guid2ProtoHandler);
			NetManager.instance.removeAllCalBack(guid4ProtoHandler);
			NetManager.instance.removeAllCalBack(guid5ProtoHandler);
			NetManager.instance.removeAllSendCalBack(guid6ProtoHandler);
			NetManager.instance.removeAllCalBack(guid7ProtoHandler);
			UIEventListener.Get(DungeonSceneMan.instance.fightUI.dirJoystick.gameObject).onPress -= guid1Drag;
			UIEventListener.Get(DungeonSceneMan.instance.fightUI.shootJoystick.gameObject).onPress -= guid1Drag;
		}
		catch (Exception ex)
		{
			MyLog.LogExption(ex);
		}

		if (_guidObj != null)
		{
			GameObject.Destroy(_guidObj);
		}
	}

	private GameObject setObjectActive(string path, bool state)
	{
		// Remembers the objects it hides by path, because a later findWithoutUnActive cannot reach
		// them once they are inactive; showing one again forgets it.
		if (_unActiveObj == null)
		{
			_unActiveObj = new Dictionary<string, GameObject>();
		}
		GameObject go = findWithoutUnActive(path);
		if (go == null && _unActiveObj.ContainsKey(path))
		{
			go = _unActiveObj[path];
		}
		if (go != null)
		{
			go.SetActive(state);
			if (state)
			{
				_unActiveObj.Remove(path);
			}
			else
			{
				_unActiveObj[path] = go;
			}
		}
		else
		{
			MyLog.LogWarning("can not find btn :" + _curStep.path);
		}
		return go;
	}

	private GameObject findWithoutUnActive(string path)
	{
		// "null" markers in step configs mean no target.
		if (string.IsNullOrEmpty(path) || path.Equals("null") || path.Equals("/null"))
		{
			return null;
		}
		
		// GameObject.Find sees only active objects, so on failure the first path segment is found
		// as a root and Transform.Find searches below it, which also reaches inactive children.
		// E.g. "/pre_ui_main/btns/bag" finds root "pre_ui_main" and then "btns/bag".
		GameObject go = GameObject.Find(path);
		if (go != null)
		{
			return go;
		}
		if (path[0] == '/')
		{
			path = path.Substring(1);
		}
		string root = path.Substring(0, path.IndexOf('/'));
		GameObject go2 = GameObject.Find("/" + root);
		if (go2 != null)
		{
			Transform tf = go2.transform.Find(path.Substring(path.IndexOf('/') + 1));
			if (tf)
			{
				return tf.gameObject;
			}
			else
			{
				return null;
			}
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Current target of a click or pointer step; read by setGoBtnShield, timeOutEvent,
	/// resetGuidInfo and destroy.
	/// </summary>
	private GameObject btnGo = null;

	private uint _guidcheckProtoid;


	/// <summary>
	/// Owns one cloned tip from a type 17 step. The static list keeps the instance referenced until
	/// the tip is destroyed, either on the first click on the target or after skip seconds if skip
	/// is positive.
	/// </summary>
	private class delTipDelayClass
	{
		private static List<delTipDelayClass> _list = new List<delTipDelayClass>();
		public GameObject target;
		public GameObject tipObj;
		public delTipDelayClass()
		{

		}
		public void init(GameObject tg, GameObject tp, float skip)
		{
			target = tg;
			tipObj = tp;
			if (tg != null)
			{
				UIEventListener.Get(tg).onClick += desObjDelay;
			}
			_list.Add(this);
			if (skip > 0)
			{
				TimerUtil.instance.registRepeatFunc(desObjDelay2, skip, 1);
			}
		}
		private void desObjDelay(GameObject go)
		{
			desObjDelay2();
		}
		private void desObjDelay2()
		{
			TimerUtil.instance.unregistRepeatFunc(desObjDelay2);
			if (tipObj != null)
			{
				GameObject.Destroy(tipObj);
			}
			_list.Remove(this);
		}
	}
}
