/*
 * Drives tooltip-style UI under one tip layer that initUI loads: press-held tooltips attached to
 * target objects, queued system messages, stacked gain notices, a scrolling global broadcast, a
 * gun-upgrade banner, a battle arrow and two modal frames. Each channel keeps its own queue or
 * pool and moves to its next item from tween-finished or TimerUtil callbacks. initUI must run
 * before any display method, since every UI reference is found there. Tooltips are registered per
 * target by addTip, shown by the target's press handler through showTipByMes, and placed by
 * calPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

/// <summary>
/// Lazily created single instance; the private constructor only builds the registries, so every UI
/// field stays null until initUI runs.
/// </summary>
public class ToolTipManager
{

    public delegate void UpdateTipDelegate(GameObject target, GameObject tipGameObj, object updateParam);

    public delegate void GlobeMesDelegate(string mes);

    public GlobeMesDelegate globeDelegateMes;

    /// <summary>
    /// Backing field for instance; created on first access and never replaced afterwards.
    /// </summary>
    private static ToolTipManager _instance;

    /// <summary>
    /// key:目标gameObject,value:tipmes
    /// </summary>
    private Dictionary<GameObject, TipMes> _tipMes;
    private GameObject _cameraShield;

    private GameObject _tipLayer;
    private GameObject _comTip;
    private UILabel _comMes;
    private UISprite _comBg;
    /// <summary>
    /// Horizontal half-range used by calPos; this default is overwritten in initUI, while the
    /// vertical half-range there is fixed at 1.0.
    /// </summary>
    private float _yExtend = 1.0f;
    private float _xExtend = 2.0f;

    /// <summary>
    /// 通用tip与目标mes内容的偏差
    /// </summary>
    private Vector2 _comMesOffset;

    private UIRoot _root;

    private bool _isShowingTip;

    private TipMes _curShowTipMes;

    public GameObject resObj;
    public GameObject dianjiTip;

    /// <summary>
    /// 系统消息提示
    /// </summary>
    private GameObject _systemTip;

    //消息队列
    private Queue<string> _systemTipQue = new Queue<string>();
    //消息列表
    private List<string> _systemTipList = new List<string>();
    /// <summary>
    /// 特效时间
    /// </summary>
    private float effectTime = 2.5f;

    /// <summary>
    /// 通用提示
    /// </summary>
    private GameObject _normalTip;
    //提示消息队列
    private List<string> _normalTipStr = new List<string>();

    /// <summary>
    /// 获得提示
    /// </summary>
    public GameObject gainPre;
    public GameObject gainIconPre;
    private GameObject gainfIcon;

    private GameObject _gameTipFrameNoReturn;
    private UIButton _gameTipFrameNoReturnSureBtn;

    private GameObject _gameTipFrameHaveReturn;
    private UIButton _gameTipFrameHaveReturnSureBtn;
    private UIButton _gameTipFrameHaveReturnCancleBtn;

    /// <summary>
    /// Cache of instantiated tip prefabs keyed by resource name; loadedTipHandler fills it with one
    /// instance per name, and press handlers reuse that instance instead of loading again.
    /// </summary>
    private Dictionary<string, GameObject> _resToTipObj;

    /// <summary>
    /// Clones of _normalTip; an inactive entry counts as free for reuse, and the list only grows.
    /// </summary>
    private List<GameObject> _normalTipPool;

    /// <summary>
    /// Gain notice rows; showGainTipNext moves the row it is about to show to index 0, so later
    /// indexes hold older notices that are pushed upward.
    /// </summary>
    private List<GainTipIcon> _gainTipIcons = new List<GainTipIcon>();

    /// <summary>
    /// Pending gain entries, each either a string or an IList&lt;int[]&gt;; showGainTipNext
    /// consumes index 0 one entry at a time.
    /// </summary>
    private List<object> _gainData = new List<object>();

    /// <summary>
    /// True while a gain chain is running; showGainTip only starts showGainTipNext when this is
    /// false, and the chain clears it when _gainData runs empty.
    /// </summary>
    private bool _isShowingGainTip;

    public TipUIGetBox getBoxUI;

    /// <summary>
    /// 全局公告
    /// </summary>
    /** 公告prefab */
    private GameObject _globeMesTipObj;
    private UIPanel _globeMesPanel;
    private UILabel _globeMes;
    /// <summary>
    /// 喇叭对象
    /// </summary>
    private GameObject _GlobeLabaObj;
    /// <summary>
    /// 公告队列
    /// </summary>
    private Queue<MesQueueNode> GlobeMesQueue = new Queue<MesQueueNode>();
    /// <summary>
    /// 序列间隔时间
    /// </summary>
    private float nextPlayTime;
    /// <summary>
    /// True from the first broadcast until the queue drains, including the wait between messages,
    /// so addGlobalMes only enqueues while it is set.
    /// </summary>
    private bool isBroadCasting;

    /// <summary>
    /// Fade tweens of the broadcast panel and the speaker icon, kept so broadNextMes can reverse
    /// them once the queue is empty.
    /// </summary>
    TweenAlpha ta1;
    TweenAlpha ta2;

    /// <summary>
    /// 屏幕中心更新枪升级的提示
    /// </summary>
    private UILabel _gunUpdate;

    /// <summary>
    /// 屏幕中心更新枪升级的tween
    /// </summary>
    private TweenAlpha _gunal;

    /// <summary>
    /// 战斗中提示箭头
    /// </summary>
    private TipArrItem _tipArrItem;

    private ToolTipManager()
    {
        _tipMes = new Dictionary<GameObject, TipMes>();
        _resToTipObj = new Dictionary<string, GameObject>();
        _normalTipPool = new List<GameObject>();

        
    }

    /// <summary>
    /// Creates the manager on first access; no locking is done.
    /// </summary>
    public static ToolTipManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new ToolTipManager();
            return _instance;
        }
    }

    public GameObject cameraShield
    {
        get
        {
            return _cameraShield;
        }
    }

    /// <summary>
    /// Instantiates the tip layer under the UI parent and caches every child used elsewhere.
    /// Templates are hidden so only their clones show. Each call adds another subscription to
    /// UICamera.onClick and globeDelegateMes.
    /// </summary>
    public void initUI()
    {
        _tipLayer = (GameObject)ResManager.instance.getRes("pre_ui_tip");
        // The layer is read from the prefab before AddChild and reapplied, so the clone and all
        // its children keep the prefab's layer rather than the parent's.
        int layer = _tipLayer.layer;
        _tipLayer = NGUITools.AddChild(UIManager.instance.uiParent, _tipLayer);
        NGUITools.SetLayer(_tipLayer, layer);

        UISortManager.instance.addPanelToLayer(_tipLayer.GetComponent<UIPanel>(), PanelLayerType.UI_TIP);

        resObj = _tipLayer;

        _cameraShield = _tipLayer.transform.Find("camerashield").gameObject;
        _comTip = _tipLayer.transform.Find("comTip").gameObject;
        _normalTip = _tipLayer.transform.Find("normalTip").gameObject;
        dianjiTip = _tipLayer.transform.Find("dianjiTip").gameObject;

        _systemTip = _tipLayer.transform.Find("systemTip").gameObject;

        _comMes = _tipLayer.transform.Find("comTip/mes").GetComponent<UILabel>();
        _comBg = _tipLayer.transform.Find("comTip/bg").GetComponent<UISprite>();

        gainPre = _tipLayer.transform.Find("gainTip/gainPre").gameObject;
        gainfIcon = _tipLayer.transform.Find("gainTip/fIcon").gameObject;
        gainIconPre = _tipLayer.transform.Find("gainTip/gainPre/gainTable/gainIconPre").gameObject;

        _gunUpdate = _tipLayer.transform.Find("gunUpdate/gunUpdate").GetComponent<UILabel>();
        _gunal = _tipLayer.transform.Find("gunUpdate").GetComponent<TweenAlpha>();
        _gunal.gameObject.SetActive(false);

        gainPre.SetActive(false);
        gainfIcon.SetActive(false);
        gainIconPre.SetActive(false);
        // Hides the gain templates but keeps their container active, because clones made by
        // showGainTipNext are added to that same container.
        gainPre.transform.parent.gameObject.SetActive(true);

        // Moves the row template out of gainPre so that cloning gainPre for a notice row does not
        // also copy the template row.
        gainIconPre.transform.parent = gainPre.transform.parent;

        // Margin between the label and its background, measured from their layout;
        // updateCommonText adds it on both sides. Example: label at (10,-8) and background at
        // (0,0) give offset (10,8).
        _comMesOffset = new Vector2(_comMes.transform.localPosition.x - _comBg.transform.localPosition.x,
            _comBg.transform.localPosition.y - _comMes.transform.localPosition.y);

        _root = GameObject.Find("UI").GetComponent<UIRoot>();

        Vector2 tips = NGUIMath.ScreenToPixels(Vector2.zero, _root.transform);

        // Ratio of the two components returned for the screen origin; calPos uses it as the
        // horizontal limit (±_xExtend) beside the vertical limit of ±1.
        _xExtend = tips.x / tips.y;

        _gameTipFrameNoReturn = _tipLayer.transform.Find("gameTipFrameNoReturn").gameObject;
        _gameTipFrameNoReturn.SetActive(false);
        _gameTipFrameNoReturnSureBtn = _gameTipFrameNoReturn.transform.Find("sure").GetComponent<UIButton>();
        EventDelegate.Add(_gameTipFrameNoReturnSureBtn.onClick, closeGameTipFrameNoReturn);

        _globeMesTipObj = _tipLayer.transform.Find("GlobeMesTip").gameObject;
        _globeMesPanel = _globeMesTipObj.transform.Find("mesPanel").GetComponent<UIPanel>();
        _globeMes = _globeMesPanel.transform.Find("GlobeLabel").GetComponent<UILabel>();
        _GlobeLabaObj = _globeMesTipObj.transform.Find("Laba").gameObject;

        _gameTipFrameHaveReturn = _tipLayer.transform.Find("gameTipFrameHaveReturn").gameObject;
        _gameTipFrameHaveReturn.SetActive(false);
        _gameTipFrameHaveReturnSureBtn = _gameTipFrameHaveReturn.transform.Find("sure").GetComponent<UIButton>();
        _gameTipFrameHaveReturnCancleBtn = _gameTipFrameHaveReturn.transform.Find("sprite/closetBtn").GetComponent<UIButton>();

        // The get-box panel receives its TipUIGetBox component here, is initialised, and then
        // starts hidden.
        getBoxUI = _tipLayer.transform.Find("pre_ui_tip_get_box").gameObject.AddComponent<TipUIGetBox>();
        getBoxUI.initComponent();
        getBoxUI.gameObject.SetActive(false);



        EventDelegate.Add(this._gameTipFrameHaveReturnSureBtn.onClick, closeGameTipFrameHaveReturnSure);
        EventDelegate.Add(this._gameTipFrameHaveReturnCancleBtn.onClick, closeGameTipFrameHaveReturnCancle);

        Transform tipArrTrans = _tipLayer.transform.Find("tipArr");
        _tipArrItem = new TipArrItem();
        _tipArrItem.initTransform(tipArrTrans);

        NGUITools.SetActive(_comTip, false);
        NGUITools.SetActive(_normalTip, false);
        NGUITools.SetActive(dianjiTip, false);
        NGUITools.SetActive(_systemTip, false);
        UICamera.onClick += dianjiClick;

        // Broadcasting is also reachable through this delegate; its string is queued as a global
        // message sent now.
        globeDelegateMes += (mes) => addGlobalMes(mes, DateTime.Now);
    }

    public void resetUIState()
    {
    }

    /// <summary>
    /// Shows the banner, sets its text and replays the fade from the start, so a second call during
    /// a fade restarts it with the new text.
    /// </summary>
    public void SetUpdateGunTip(string mes)
    {
        _gunal.gameObject.SetActive(true);
        _gunUpdate.text = mes;
        _gunal.resetToPlay();

        Debug.Log(mes);
    }

    /// <summary>
    /// The item's type is stored before it is handed to the display manager; TipArrItem.refresh
    /// reads that type to pick which arrow to show.
    /// </summary>
    public void playTipArr(int idx)
    {
        _tipArrItem.update(idx);
        DungeonSceneMan.instance.fightUI.signalUI.displayManager.addDisplayItem(_tipArrItem);
    }

    /// <summary>
    /// Global click handler: moves the click effect to the touch point, converted into its parent's
    /// pixel space, and shows it. Without a ParticleSystem the effect is only activated, and no
    /// hide is scheduled here.
    /// </summary>
    private void dianjiClick(GameObject go)
    {
        dianjiTip.transform.localPosition = NGUIMath.ScreenToParentPixels(UICamera.currentTouch.pos, dianjiTip.transform.parent);
        dianjiTip.SetActive(true);
        if (dianjiTip.GetComponent<ParticleSystem>())
        {
            dianjiTip.GetComponent<ParticleSystem>().Play();
            //隐藏点击特效
            TimerUtil.instance.unregistRepeatFunc(dianjiDelay);
            TimerUtil.instance.registRepeatFunc(dianjiDelay, 2.0f, 1);
        }
    }

    private void dianjiDelay()
    {
        dianjiTip.SetActive(false);
    }

    /// <summary>
    /// 显示通用tip
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mes"></param>
    /// <param name="updateHandler">当无效时，使用默认的方法</param>
    /// <param name="updateParam"></param>
    public void addTip(GameObject target, string mes,
        UpdateTipDelegate updateHandler = null, GameObject tipGameObj = null, object updateParam = null
        , string resName = null, bool delay = false)
    {
        TipMes tm = getTipMes(target);
        if (updateHandler == null)
        {
            updateHandler = updateCommonText;
            tipGameObj = _comTip;
            updateParam = mes;
        }

        // First registration stores the TipMes and hooks the press event. A later call for the
        // same target only overwrites its properties: delayState and the hooked handler stay as
        // they were first set.
        if (tm == null)
        {
            //!注册tip
            tm = new TipMes(target, mes, tipGameObj, updateHandler, updateParam, resName, delay);
            _tipMes.Add(target, tm);

            //注册按下事件
            UIEventListener listener = target.GetComponent<UIEventListener>();
            // A widget collider is added only when the listener itself was missing; if a listener
            // already exists, the target is assumed to receive presses already.
            if (listener == null)
            {
                listener = target.AddComponent<UIEventListener>();
                NGUITools.AddWidgetCollider(target);
            }
            if (!delay)
                listener.onPress += targetPress;
            else
                listener.onPress += targetPressDelay;
        }
        else
        {

            tm.setProperty(target, mes, tipGameObj, updateHandler, updateParam, resName);
        }
    }

    /// <summary>
    /// 添加系统提示信息
    /// </summary>
    /// <param name="mesStr"></param>
    public void addSystemTipMes( string mesStr)
    {
        //提示是xxx时候 不对屏幕产生遮挡
        if (GameModeController.instance.curState != GAME_STATE.NORMAL && !LoginControl.instance.isLogined)
        {
            return;
        }

        _systemTipList.Add(mesStr);
        _systemTipQue.Enqueue(mesStr);
        // A count of 1 means nothing was playing, so the chain is started. Otherwise the running
        // chain picks the message up when nextSystemTip fires.
        if (_systemTipQue.Count == 1)
        {
            systemTipShow();//播放新提示
        }
    }

    /// <summary>
    /// 系统提示显示
    /// </summary>
    private void systemTipShow()
    {
        // An empty queue, or more than three queued messages, drops every pending message rather
        // than showing them.
        if (_systemTipQue.Count <= 0 || _systemTipQue.Count > 3)
        {
            _systemTipList.Clear();
            _systemTipQue.Clear();
            return;
        }
        string showString = _systemTipQue.Peek();
        GameObject obj = getSystemTipObj();
        obj.SetActive(true);
        obj.transform.Find("mes").GetComponent<UILabel>().text = showString;
        UITweener tp = obj.GetComponent<TweenScale>();
        tp.duration = effectTime;
        tp.resetToPlay();
    }

    /// <summary>
    /// 显示下一条系统提示信息
    /// </summary>
    private void nextSystemTip()
    {
        _systemTipQue.Dequeue();
        // Relies on UITweener.current, which is only set during a tween callback, so this must
        // stay inside the finish callback.
        SystemTipObjDestory();
        if (_systemTipQue.Count <= 0 || _systemTipQue.Count > 3)
        {
            _systemTipList.Clear();
            _systemTipQue.Clear();
            return;
        }
        string showMes = _systemTipQue.Peek();
        GameObject obj = getSystemTipObj();
        obj.SetActive(true);
        obj.transform.Find("mes").GetComponent<UILabel>().text = showMes;
        UITweener tp = obj.GetComponent<TweenScale>();
        tp.duration = effectTime;
        tp.resetToPlay();
    }

    /// <summary>
    /// 获得系统提示对象
    /// </summary>
    private GameObject getSystemTipObj()
    {
        GameObject tipObj = null;
        tipObj = NGUITools.AddChild(_systemTip.transform.parent.gameObject, _systemTip);
        tipObj.transform.position = _systemTip.transform.position;
        tipObj.GetComponent<TweenScale>().SetOnFinished(nextSystemTip);
        tipObj.SetActive(true);
        return tipObj;
    }

    /// <summary>
    /// 系统提示
    /// </summary>
    private void SystemTipObjDestory()
    {
        UnityEngine.GameObject.Destroy(UITweener.current.gameObject);
    }

    /// <summary>
    /// 通用提示
    /// </summary>
    /// <param name="mesStr"></param>

    public void showNormalMes(string mesStr)
    {
        if (string.IsNullOrEmpty(mesStr))
        {
            return;
        }

        if (_tipLayer == null)
        {
            return;
        }

        showGainTip(mesStr);
    }

    /// <summary>
    /// Resolves the index to localized text and shows it like any other normal message.
    /// </summary>
    public void showNormlMesTipIdx(int idx)
    {
        showNormalMes(UIUtil.getLanguageTip(idx));
    }

    /// <summary>
    /// 获得通用提示对象
    /// </summary>
    /// <returns></returns>
    private GameObject getNormalTipObj()
    {
        GameObject tipObj = null;
        for (int i = 0; i < _normalTipPool.Count; i++)
        {
            if (!_normalTipPool[i].activeSelf)
            {
                return _normalTipPool[i];
            }
        }
        tipObj = NGUITools.AddChild(_normalTip.transform.parent.gameObject, _normalTip);
        _normalTipPool.Add(tipObj);
        tipObj.GetComponent<TweenCallback>().SetOnFinished(normalTipNext);
        tipObj.GetComponent<TweenAlpha>().SetOnFinished(normalTipRecly);
        tipObj.SetActive(true);
        return tipObj;
    }

    /// <summary>
    /// ck 0:正在显示 1:重叠
    /// </summary>
    /// <returns></returns>
    private List<GameObject> showingNormalTip(int ck)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < _normalTipPool.Count; i++)
        {
            if (_normalTipPool[i].activeSelf)
            {
                if (ck == 0 || _normalTipPool[i].GetComponent<TweenCallback>().enabled)
                {
                    list.Add(_normalTipPool[i]);
                }
            }

        }
        return list;
    }

    /// <summary>
    /// Takes the oldest pending string and plays it. The callback tween lasts 1.8 seconds against 2
    /// seconds for the fade, so the next tip starts about 0.2 seconds before this one has faded
    /// out.
    /// </summary>
    private void normalTipNext()
    {
        if (_normalTipStr.Count <= 0)
        {
            return;
        }
        string mes = _normalTipStr[0];
        _normalTipStr.RemoveAt(0);
        GameObject tipObj = getNormalTipObj();
        tipObj.SetActive(true);
        tipObj.transform.Find("mes").GetComponent<UILabel>().text = mes;
        UITweener tw1 = tipObj.GetComponent<TweenAlpha>();
        UITweener tw2 = tipObj.GetComponent<TweenPosition>();
        UITweener tw3 = tipObj.GetComponent<TweenCallback>();

        tw1.duration = 2f;
        tw2.duration = 2f;
        tw3.duration = 1.8f;

        tw1.resetToPlay();
        tw2.resetToPlay();
        tw3.resetToPlay();

        //还有待显示的提示时 全部加速
        if (_normalTipStr.Count > 0)
        {
            upSpeedShowingTip();
        }
    }

    /// <summary>
    /// Durations are set from the number still pending. Example: 7 pending is more than 5, so fade
    /// and move take 0.2 seconds and the callback 0.15; with 3 pending they take 0.5 and 0.4.
    /// </summary>
    private void upSpeedShowingTip()
    {
        List<GameObject> objs = showingNormalTip(0);

        //当前剩余数
        int remainC = _normalTipStr.Count;

        for (int i = 0; i < objs.Count; i++)
        {
            GameObject tipObj = objs[i];
            tipObj.GetComponent<TweenAlpha>().duration = remainC > 5 ? 0.2f : 0.5f;
            tipObj.GetComponent<TweenPosition>().duration = remainC > 5 ? 0.2f : 0.5f;
            tipObj.GetComponent<TweenCallback>().duration = remainC > 5 ? 0.15f : 0.4f;
        }
    }

    /// <summary>
    /// Runs as the alpha tween finished callback; hiding the clone marks it free for
    /// getNormalTipObj.
    /// </summary>
    private void normalTipRecly()
    {
        UITweener ut = UITweener.current;
        GameObject tipObj = ut.gameObject;
        tipObj.SetActive(false);
    }


    /// <summary>
    /// Turns the input into display entries. In an int[] list, entries typed COIN, DIAMOND or
    /// EXP_HERO are merged into one entry placed first, and every other entry becomes its own
    /// entry. Example: [ITEM, COIN, DIAMOND] becomes [[COIN, DIAMOND], [ITEM]]. Inputs that are
    /// neither a list nor a string add nothing.
    /// </summary>
    public void showGainTip(object gainObj)
    {
        List<object> list = new List<object>();
        if (gainObj is IList<int[]>)
        {
            IList<int[]> gainArr = gainObj as IList<int[]>;
            List<int[]> wlList = new List<int[]>();
            for (var i = 0; i < gainArr.Count; i++)
            {
                if (gainArr[i][0] == (int)BaseCommonItemData.TYPE.COIN ||
                    gainArr[i][0] == (int)BaseCommonItemData.TYPE.DIAMOND ||
                    gainArr[i][0] == (int)BaseCommonItemData.TYPE.EXP_HERO)
                {
                    wlList.Add(gainArr[i]);
                }
                else
                {
                    list.Add(new List<int[]> { gainArr[i] });
                }
            }
            if (wlList.Count > 0)
            {
                list.Insert(0, wlList);
            }
        }
        else if (gainObj is string)
        {
            list.Add(gainObj);
        }

        _gainData.AddRange(list);


        if (!_isShowingGainTip)
            showGainTipNext();
    }

    /// <summary>
    /// Shows the next gain entry. The row's own timer calls back here through _endTn, so each entry
    /// starts the next one until _gainData is empty.
    /// </summary>
    private void showGainTipNext()
    {
        if (_gainData.Count <= 0)
        {
            _isShowingGainTip = false;
            return;
        }
        _isShowingGainTip = true;

        GainTipIcon gif = null;
        // Reuses the first hidden row and moves it to the front, so index 0 is always the newest
        // row.
        for (var i = 0; i < _gainTipIcons.Count; i++)
        {
            if (!_gainTipIcons[i]._transform.gameObject.activeSelf)
            {
                gif = _gainTipIcons[i];
                _gainTipIcons.RemoveAt(i);
                _gainTipIcons.Insert(0, gif);
                break;
            }
        }

        // disW is the row height used as the stacking step; dis is the vertical distance of the
        // template's slide-in tween.
        float disW = gainPre.GetComponent<UIWidget>().height;
        TweenPosition tp = gainPre.GetComponent<TweenPosition>();
        float dis = tp.to.y - tp.from.y;

        // With no free row, gainPre is cloned and wired to this method. A gainfIcon clone is also
        // made and left inactive, and no reference to it is kept.
        if (gif == null)
        {
            GameObject obj = NGUITools.AddChild(gainPre.transform.parent.gameObject, gainPre);
            gif = new GainTipIcon(obj.transform);

            GameObject futureIcon = NGUITools.AddChild(gainPre.transform.parent.gameObject, gainfIcon);
            futureIcon.SetActive(false);
            gif._gainIconPre = gainIconPre;
            gif._endTn = showGainTipNext;
            _gainTipIcons.Insert(0, gif);
        }

        TweenPosition gifTp = gif._transform.gameObject.GetComponent<TweenPosition>();


        // The new row starts dis below the template position and slides up by dis, so it ends
        // exactly at the template position.
        gif._transform.localPosition = new Vector3(gainPre.transform.localPosition.x
                                                    , gainPre.transform.localPosition.y - dis, 0);

        gifTp.from = gif._transform.localPosition;
        gifTp.to = gifTp.from + new Vector3(0, dis, 0);
        gifTp.resetToPlay();

        // Older visible rows move up by disW times their order. Example: with disW 40, the first
        // older row goes to template y+40 and the second to y+80. The third and later are hidden,
        // which leaves at most three rows showing.
        int showNu = 1;
        for (var i = 1; i < _gainTipIcons.Count; i++)
        {
            if (_gainTipIcons[i]._transform.gameObject.activeSelf)
            {
                if (showNu > 2)
                {
                    _gainTipIcons[i].setActive(false);
                }

                TweenPosition tpi = _gainTipIcons[i]._transform.gameObject.GetComponent<TweenPosition>();
                tpi.from = _gainTipIcons[i]._transform.localPosition;
                tpi.to = new Vector3(gainPre.transform.localPosition.x
                                                     , gainPre.transform.localPosition.y + disW * showNu, 0);
                tpi.resetToPlay();
                showNu++;
            }
        }
        // _gainData only ever holds lists or strings, so one of these branches always fills the
        // row before the entry is removed.
        if (_gainData[0] is IList<int[]>)
        {
            gif.updateByData(_gainData[0] as IList<int[]>);
        }
        else if (_gainData[0] is string)
        {
            gif.updateByData(_gainData[0] as string);
        }
        _gainData.RemoveAt(0);
    }

    /// <summary>
    /// One notice row made of a table of text lines with a background. It fills itself from data,
    /// fades in, and hides itself after its alpha tween's delay plus duration.
    /// </summary>
    class GainTipIcon
    {
        private List<GameObject> _mesList = new List<GameObject>();
        private UITable _gainTable;
        public GameObject _gainIconPre;
        private UISprite _bg;
        public Transform _transform;
        public SimpleDelegate.VoidDelegate _endTn;
        private float _tnTime;

        private string[] colorStr = new string[] { "[00ff00]", "[ff0000]" };//获得的物品 //损失的物品
        public GainTipIcon(Transform tf)
        {
            _transform = tf;
            _gainTable = _transform.Find("gainTable").GetComponent<UITable>();
            _bg = _transform.Find("bg").GetComponent<UISprite>();
            TweenAlpha tp = _transform.gameObject.GetComponent<TweenAlpha>();

            // Lifetime of the row, taken from the template's alpha tween, after which tnFinishEnd
            // hides it and the row can be reused.
            _tnTime = tp.delay + tp.duration;
        }

        /// <summary>
        /// Shows a plain string in the first line of the table and hides any other lines kept from
        /// earlier data.
        /// </summary>
        public void updateByData(string str)
        {
            if (_mesList.Count < 1)
            {
                GameObject tipObj = NGUITools.AddChild(_gainTable.gameObject, _gainIconPre);
                tipObj.SetActive(true);
                _mesList.Add(tipObj);
            }
            for (var i = 0; i < _mesList.Count; i++)
            {
                _mesList[i].SetActive(false);
            }
            _mesList[0].SetActive(true);

            UILabel mes = _mesList[0].transform.Find("mes").GetComponent<UILabel>();

            // Each '#' followed by one digit is removed from the text, and every occurrence of
            // that marker is replaced. Example: "a#1b#1c" becomes "abc".
            MatchCollection mc = Regex.Matches(str, @"\#\d");
            string getIdx = null;
            int canUseIdx = -1;
            int matchIdx = 0;
            for (var i = 0; i < mc.Count; i++)
            {
                getIdx = mc[i].Value;
                matchIdx = str.IndexOf(getIdx);
                canUseIdx = Convert.ToInt32(getIdx.Substring(1));

                str = str.Replace(getIdx, string.Empty);
            }

            mes.text = str;

            _transform.gameObject.SetActive(true);
            _transform.gameObject.GetComponent<TweenAlpha>().resetToPlay();

            _gainTable.Reposition();
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(_gainTable.transform);
            // The width is truncated before it is doubled. Example: extents.x 55.7 gives 55*2+40 =
            // 150.
            _bg.width = (int)b.extents.x * 2 + 40;

            // The table is laid out again on TimerUtil after the immediate Reposition.
            // endTnFuncDelay at 0.3 starts the next queued gain entry, and tnFinishEnd after
            // _tnTime hides this row.
            TimerUtil.instance.registRepeatFunc(reposFun, 0.04f, 2);
            TimerUtil.instance.registRepeatFunc(endTnFuncDelay, 0.3f, 1);
            TimerUtil.instance.registRepeatFunc(tnFinishEnd, _tnTime, 1);
        }

        /// <summary>
        /// Writes one table line per int[] entry, adding lines as needed. Each entry needs at least
        /// three elements, because most types read infos[2] as the amount.
        /// </summary>
        public void updateByData(IList<int[]> arr)
        {

            for (var i = 0; i < arr.Count; i++)
            {
                if (i >= _mesList.Count)
                {
                    GameObject tipObj = NGUITools.AddChild(_gainTable.gameObject, _gainIconPre);
                    _mesList.Add(tipObj);
                }

                int[] infos = arr[i];
                GameObject parObj = _mesList[i];
                parObj.SetActive(true);
                UILabel mes = parObj.transform.Find("mes").GetComponent<UILabel>();
                UISprite fIcon = parObj.transform.Find("gIcon").GetComponent<UISprite>();
                fIcon.pivot = UIWidget.Pivot.Left;

                // The name comes from the label's current text, not from the data, so the line's
                // previous content supplies the name part.
                string name = mes.text;

                string headMes = string.Empty;
                // More than three elements marks a loss: red colour and the loss heading. Three or
                // fewer marks a gain. Example: {COIN, x, 500} gives the gain heading followed by
                // "[00ff00]500[-]".
                var isGain = infos.Length > 3 ? false : true;
                var colorA = getColorByBool(isGain);

                if (isGain)
                {
                    headMes = "你获得";
                }
                else
                {
                    headMes = "你失去了";
                }

                // Only the first line carries the heading; later lines start with a comma, so all
                // entries read as one sentence.
                if (i != 0)
                {
                    headMes = ",";
                }
                // Types not listed keep the label's previous text. HEART, PET and PET_FRAG always
                // use green, even for losses.
                switch (infos[0])
                {
                    case (int)BaseCommonItemData.TYPE.COIN:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.DIAMOND:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.EXP_HERO:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.TITLE:
                        mes.text = headMes + "称号" + colorA + name + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.ITEM:
                        mes.text = headMes + colorA + name + "X" + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.EQUIP:
                        mes.text = headMes + colorA + name + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.SKILL:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.MATRIX_EXP:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.HEART:
                        mes.text = "伙伴" + name + "获得[00ff00]" + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.PET_EXP:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.PET:
                        mes.text = headMes + "[00ff00]" + name + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.GEMSTONE_FRAG:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.PET_FRAG:
                        mes.text = headMes + "[00ff00]" + infos[2] + "[-]";
                        break;

                    case (int)BaseCommonItemData.TYPE.HERO_SOUL:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.HERO_ABILITY:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                    case (int)BaseCommonItemData.TYPE.FRIENDSHIP:
                        mes.text = headMes + colorA + infos[2] + "[-]";
                        break;
                }
                // Places the icon half the label width plus 10 to the right. Example: a label 120
                // wide puts the icon at x=70.
                fIcon.transform.localPosition = new Vector3(mes.width / 2 + 10, fIcon.transform.localPosition.y);
            }
            // Hides lines left over from a longer earlier entry.
            for (var i = arr.Count; i < _mesList.Count; i++)
            {
                _mesList[i].SetActive(false);
            }
            _transform.gameObject.SetActive(true);
            _transform.gameObject.GetComponent<TweenAlpha>().resetToPlay();

            _gainTable.Reposition();
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(_gainTable.transform);
            _bg.width = (int)b.extents.x * 2 + 40;

            TimerUtil.instance.registRepeatFunc(reposFun, 0.04f, 2);
            TimerUtil.instance.registRepeatFunc(endTnFuncDelay, 0.3f, 1);
            TimerUtil.instance.registRepeatFunc(tnFinishEnd, _tnTime, 1);
        }

        private string getColorByBool(bool isGain)
        {
            if (isGain)
            {
                return colorStr[0];
            }
            return colorStr[1];
        }

        private void fIconDelay(object infos)
        {
        }

        private void reposFun()
        {
            _gainTable.Reposition();
        }

        private void fIconEnd()
        {

        }

        /// <summary>
        /// Hiding the row makes it available again to showGainTipNext's search for a free row.
        /// </summary>
        private void tnFinishEnd()
        {
            _transform.gameObject.SetActive(false);
        }

        public void setActive(bool value)
        {
            _transform.gameObject.SetActive(value);
        }

        /// <summary>
        /// _endTn is showGainTipNext, so the gain queue moves on from this timer and not from any
        /// tween.
        /// </summary>
        private void endTnFuncDelay()
        {
            if (_endTn != null)
            {
                _endTn();
            }
        }
    }

    /// <summary>
    /// Enqueues againstTimes copies of the message. If no broadcast is running, it fades in the
    /// panel and plays the first queued node at once, ignoring that node's interval. againstTimes
    /// must be at least 1 in that case, since the queue is dequeued right away.
    /// </summary>
    public void addGlobalMes(string mes, DateTime senderTime, float timeInterval = 0, int againstTimes = 1)
    {
        for (var i = 0; i < againstTimes; i++)
        {
            MesQueueNode mesNode = new MesQueueNode(mes, timeInterval, senderTime);
            GlobeMesQueue.Enqueue(mesNode);
        }
        if (!isBroadCasting)
        {
            _globeMesTipObj.SetActive(true);
            ta1 = _globeMesPanel.GetComponent<TweenAlpha>();
            ta2 = _GlobeLabaObj.GetComponent<TweenAlpha>();
            ta1.ResetToBeginning();
            ta1.PlayForward();
            ta2.ResetToBeginning();
            ta2.PlayForward();

            MesQueueNode mesQueueNode = GlobeMesQueue.Dequeue();
            broadCastGlobelMes(mesQueueNode);
        }
    }

    /// <summary>
    /// Takes object so TimerUtil can pass the node in as its parameter. Prefixes the sender's time
    /// with two-digit fields, for example 9:05:03 becomes "09:05:03 text".
    /// </summary>
    public void broadCastGlobelMes(object notice)
    {
        isBroadCasting = true;
        MesQueueNode mesQueueNode = (MesQueueNode)notice;
        DateTime senderTime = mesQueueNode.senderTime;
        string newMsg = string.Format("{0:D2}:{1:D2}:{2:D2} {3}", senderTime.Hour, senderTime.Minute, senderTime.Second, mesQueueNode.content);
        _globeMes.text = newMsg;
        float widMsg = _globeMes.width;
        TweenPosition tp = _globeMes.GetComponent<TweenPosition>();
        float widPanel = _globeMesPanel.GetViewSize().x;
        // Text that fits is centred and held. broadNextMes is then scheduled on TimerUtil with 5,
        // after clearing any pending one so only one is ever waiting.
        if (widMsg < widPanel)
        {
            _globeMes.pivot = UIWidget.Pivot.Center;
            _globeMes.transform.localPosition = Vector3.zero;

            TimerUtil.instance.unregistRepeatFunc(broadNextMes);
            TimerUtil.instance.registRepeatFunc(broadNextMes, 5f, 1);
        }
        else
        {
            // Longer text scrolls left over 10 seconds. Example: with a panel 600 wide and text
            // 900 wide, the left edge goes from 300 to 300-900-600 = -1200, so the right edge ends
            // at -300.
            _globeMes.pivot = UIWidget.Pivot.Left;
            tp.from = (new Vector3(widPanel / 2, 0, 0));
            tp.to = (new Vector3(widPanel / 2 - widMsg - widPanel, 0, 0));
            tp.duration = 10f;
            tp.delay = 0.0f;

            tp.ResetToBeginning();
            tp.PlayForward();
            tp.SetOnFinished(broadNextMes);
        }

    }

    /// <summary>
    /// Moves to the next node after that node's own wait, through TimerUtil. The label is first
    /// parked at x=1000 so the old text does not stay in place during the wait. With nothing left,
    /// it clears the flag and reverses both fades.
    /// </summary>
    private void broadNextMes()
    {
        if (GlobeMesQueue.Count > 0)
        {
            _globeMes.transform.localPosition = new Vector3(1000, 0, 0);
            MesQueueNode mesQueueNode = GlobeMesQueue.Dequeue();
            nextPlayTime = mesQueueNode.nestPlayTime;
            TimerUtil.instance.registRepeatFunc(null, nextPlayTime, 1, broadCastGlobelMes, mesQueueNode, true);
        }
        else
        {
            isBroadCasting = false;
            if (ta1 != null && ta2 != null)
            {
                ta1.PlayReverse();
                ta2.PlayReverse();
            }
        }
    }

    /// <summary>
    /// Immediate press handler. Press down shows the tip and release hides whatever tipGameObj
    /// currently is. For a resource-backed tip, the cached instance is used when present; otherwise
    /// the shared text tip shows "Loading..." while the prefab loads.
    /// </summary>
    private void targetPress(GameObject target, bool state)
    {
        TipMes tipMes = getTipMes(target);
        if (tipMes == null)
        {
            MyLog.LogWarning("can not find tip mes :" + target.name);
            return;
        }

        if (state)
        {
            NGUITools.SetActive(tipMes.tipGameObj, true);

            if (tipMes.resName != null)
            {
                //!经常使用后会被回收加载
                GameObject tipObj = null;
                _resToTipObj.TryGetValue(tipMes.resName, out tipObj);

                if (tipObj != null)
                {
                    tipMes.tipGameObj = tipObj;
                    showTipByMes(tipMes);
                }
                else
                {
                    // The handler and parameter are swapped only for this one display and restored
                    // right after. tipGameObj, however, stays _comTip until a later press finds
                    // the cached instance.
                    var updateHandlerTemp = tipMes.updateHandler;
                    var updateParamTemp = tipMes.updateParam;

                    tipMes.tipGameObj = _comTip;
                    tipMes.updateParam = "Loading...";
                    tipMes.updateHandler = updateCommonText;
                    showTipByMes(tipMes);

                    tipMes.updateParam = updateParamTemp;
                    tipMes.updateHandler = updateHandlerTemp;

                    ResManager.instance.load(tipMes.resName, loadedTipHandler, tipMes, null, null, true);
                }
            }
            else
            {
                if (tipMes.updateHandler != null)
                    showTipByMes(tipMes);
            }
        }
        else
        {
            NGUITools.SetActive(tipMes.tipGameObj, false);
            _curShowTipMes = null;
            _isShowingTip = false;
        }
    }

    /// <summary>
    /// State for delayed tips, shared across all targets, so only one delayed press is tracked at a
    /// time and a new press replaces the old one.
    /// </summary>
    private float _onHookPressTime = 0;
    private const float pressTimeMax = 0.5f;
    private TipMes _delayTipMes = null;
    private bool _delayTipMesState = false;

    /// <summary>
    /// Delayed press handler: the press starts polling delayTimeFunc, and the release stops polling
    /// and hides the tip. A release within pressTimeMax therefore never shows the tip.
    /// </summary>
    private void targetPressDelay(GameObject target, bool state)
    {
        TipMes tipMes = getTipMes(target);
        if (tipMes == null)
        {
            MyLog.LogWarning("can not find tip mes :" + target.name);
            return;
        }

        if (state)
        {
            _onHookPressTime = Time.time;
            TimerUtil.instance.registRepeatFunc(delayTimeFunc, 0.2f, -1);
            _delayTipMes = tipMes;
            _delayTipMesState = state;
        }
        else
        {
            TimerUtil.instance.unregistRepeatFunc(delayTimeFunc);
            showHideTip(tipMes, state);
        }
    }

    /// <summary>
    /// Same show and hide logic as targetPress, called once the hold time has passed or on release.
    /// </summary>
    private void showHideTip(TipMes tipMes, bool state)
    {
        if (state)
        {
            NGUITools.SetActive(tipMes.tipGameObj, true);

            if (tipMes.resName != null)
            {
                //!经常使用后会被回收加载
                GameObject tipObj = null;
                _resToTipObj.TryGetValue(tipMes.resName, out tipObj);

                if (tipObj != null)
                {
                    tipMes.tipGameObj = tipObj;
                    showTipByMes(tipMes);
                }
                else
                {
                    var updateHandlerTemp = tipMes.updateHandler;
                    var updateParamTemp = tipMes.updateParam;

                    tipMes.tipGameObj = _comTip;
                    tipMes.updateParam = "Loading...";
                    tipMes.updateHandler = updateCommonText;
                    showTipByMes(tipMes);

                    tipMes.updateParam = updateParamTemp;
                    tipMes.updateHandler = updateHandlerTemp;

                    ResManager.instance.load(tipMes.resName, loadedTipHandler, tipMes, null, null, true);
                }
            }
            else
            {
                if (tipMes.updateHandler != null)
                    showTipByMes(tipMes);
            }
        }
        else
        {
            NGUITools.SetActive(tipMes.tipGameObj, false);
            _curShowTipMes = null;
            _isShowingTip = false;
        }
    }

    /// <summary>
    /// Shows the tip on the first poll at or after pressTimeMax seconds from the press, then stops
    /// polling.
    /// </summary>
    private void delayTimeFunc()
    {
        if (Mathf.Abs(Time.time - _onHookPressTime) >= pressTimeMax)
        {
            TimerUtil.instance.unregistRepeatFunc(delayTimeFunc);
            showHideTip(_delayTipMes, _delayTipMesState);
        }
    }

    /// <summary>
    /// Runs when a tip prefab finishes loading. The first result for a name is instantiated under
    /// the tip layer and cached; for later results the cached instance is used instead.
    /// </summary>
    private void loadedTipHandler(object res, object p1)
    {
        GameObject goRes = res as GameObject;
        TipMes tipMes = p1 as TipMes;
        if (!_resToTipObj.ContainsKey(tipMes.resName))
        {
            goRes = NGUITools.AddChild(_tipLayer, goRes);
            _resToTipObj[tipMes.resName] = goRes;
        }
        else
        {
            goRes = _resToTipObj[tipMes.resName];
        }

        // The loaded tip replaces the placeholder only if this tip is still the one being shown.
        // Otherwise the new instance is hidden until the next press picks it up from the cache.
        if (_curShowTipMes != null && _curShowTipMes == tipMes)
        {
            if (tipMes.tipGameObj != null)
                NGUITools.SetActive(tipMes.tipGameObj, false);
            tipMes.tipGameObj = goRes;

            showTipByMes(tipMes);
        }
        else
        {
            NGUITools.SetActive(goRes, false);
        }
    }

    /// <summary>
    /// Fills the tip through its handler, then moves it so the centre of its bounds lands where
    /// calPos chose. Subtracting the bounds centre and adding the transform position corrects for a
    /// pivot that is not at the centre.
    /// </summary>
    private void showTipByMes(TipMes tipMes)
    {
        tipMes.updateHandler(tipMes.obj, tipMes.tipGameObj, tipMes.updateParam);

        tipMes.tipGameObj.transform.parent = _tipLayer.transform;
        Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(tipMes.tipGameObj.transform);
        Bounds m = NGUIMath.CalculateAbsoluteWidgetBounds(tipMes.obj.transform);

        Vector2 realPos = calPos(b, m);
        realPos.x -= b.center.x;
        realPos.y -= b.center.y;
        Vector3 gPos = tipMes.tipGameObj.transform.position;
        realPos.x += gPos.x;
        realPos.y += gPos.y;

        tipMes.tipGameObj.transform.position = realPos;

        // Snaps the local position to whole units after the world-space move.
        realPos = tipMes.tipGameObj.transform.localPosition;

        realPos.x = Mathf.Round(realPos.x);
        realPos.y = Mathf.Round(realPos.y);
        tipMes.tipGameObj.transform.localPosition = realPos;
        _isShowingTip = true;
        _curShowTipMes = tipMes;
    }

    /// <summary>
    /// 计算tip的位置，使得它尽可以显示在目标的周围
    /// </summary>
    /// <param name="tipBound"></param>
    /// <param name="targetBound"></param>
    /// <returns></returns>
    private Vector2 calPos(Bounds tipBound, Bounds targetBound)
    {

        float[] ysArr = new float[]
        {
            -1.0f+tipBound.extents.y,
            targetBound.center.y-targetBound.extents.y-tipBound.extents.y,
            targetBound.center.y+targetBound.extents.y+tipBound.extents.y,
            1.0f-tipBound.extents.y,
        };

        float[] xsArr = new float[]
        {
            -_xExtend+tipBound.extents.x,
            targetBound.center.x-targetBound.extents.x-tipBound.extents.x,
            targetBound.center.x+targetBound.extents.x+tipBound.extents.x,
            _xExtend-tipBound.extents.x,
        };

        float[] ysLimitArr = new float[] { -1.0f + tipBound.extents.y, 1.0f - tipBound.extents.y };
        float[] xsLimitArr = new float[] { -_xExtend + tipBound.extents.x, _xExtend - tipBound.extents.x };

        Vector2 tipPos = Vector2.zero;
        for (var i = 3; i >= 0; i--)
        {
            // Odd i checks vertical fits: i=3 tests above against the top limit, i=1 tests below
            // against the bottom limit. Example: target centre y 0.2, extent 0.1, tip extent 0.3
            // gives above 0.6 and limit 0.7. |0.7-0.2| is not less than |0.6-0.1|, so y=0.6.
            if (i % 2 == 1)
            {
                if (ysArr[i] >= ysArr[i - 1])
                {
                    if (Math.Abs(ysArr[i] - targetBound.center.y) < Math.Abs(ysArr[i - 1] - targetBound.extents.y))
                    {
                        tipPos.y = ysArr[i];
                    }
                    else
                    {
                        tipPos.y = ysArr[i - 1];
                    }
                    // For vertical placements, x is the target centre plus the tip half-width,
                    // clamped to the limits. Example: 0.5+0.4 with _xExtend 1.5 stays 0.9.
                    tipPos.x = Mathf.Clamp(targetBound.center.x + tipBound.extents.x, xsLimitArr[0], xsLimitArr[1]);
                    return tipPos;
                }
            }
            else
            {
                // Even i checks horizontal fits: i=2 tests right against the right limit, i=0
                // tests left against the left limit, and y is clamped in the same way.
                if (xsArr[i + 1] >= xsArr[i])
                {
                    if (Math.Abs(xsArr[i + 1] - targetBound.center.x) < Math.Abs(xsArr[i] - targetBound.extents.x))
                    {
                        tipPos.x = xsArr[i + 1];
                    }
                    else
                    {
                        tipPos.x = xsArr[i];
                    }

                    tipPos.y = Mathf.Clamp(targetBound.center.y + tipBound.extents.y, ysLimitArr[0], ysLimitArr[1]);
                    return tipPos;
                }
            }
        }
        // Reached only when no side fits; the tip is offset from the target centre by its own
        // half-size, without clamping.
        tipPos.x = targetBound.center.x + tipBound.extents.x;
        tipPos.y = targetBound.center.y + tipBound.extents.y;
        return tipPos;
    }

    /// <summary>
    /// Writes to the shared _comMes label whatever tipGameObj is, then sizes the background to the
    /// printed text plus the margin on each side. Example: offset (10,8) and text (100,20) give
    /// 120x36.
    /// </summary>
    private void updateCommonText(GameObject target, GameObject tipGameObj, object updateParam)
    {
        string mes = updateParam as string;
        _comMes.text = mes;
        Vector2 size = _comMes.printedSize;
        _comBg.width = Convert.ToInt32(_comMesOffset.x * 2 + size.x);
        _comBg.height = Convert.ToInt32(_comMesOffset.y * 2 + size.y);
    }

    /// <summary>
    /// Unhooks the handler matching the tip's delay state, forgets the target and hides its tip.
    /// The listener and collider added by addTip remain on the target.
    /// </summary>
    public void removeTip(GameObject target)
    {
        TipMes tipMes = getTipMes(target);
        if (tipMes != null)
        {

            if (!tipMes.delayState)
                tipMes.obj.GetComponent<UIEventListener>().onPress -= targetPress;
            else
                tipMes.obj.GetComponent<UIEventListener>().onPress -= targetPressDelay;
            _tipMes.Remove(target);
            tipMes.tipGameObj.SetActive(false);
        }
    }

    private TipMes getTipMes(GameObject go)
    {
        TipMes tipMes = null;
        _tipMes.TryGetValue(go, out tipMes);

        return tipMes;
    }

    /// <summary>
    /// Single-button notice; the button text defaults to the given label. The sure button only
    /// hides the frame, and there is no callback.
    /// </summary>
    public void showGameTipFrameNoReturn(string message, UIWidget.Pivot pivot = UIWidget.Pivot.Center, string btnMes = "知道了")
    {
        UILabel mes = _gameTipFrameNoReturn.transform.Find("message").GetComponent<UILabel>();
        mes.pivot = pivot;
        mes.text = message;

        _gameTipFrameNoReturn.transform.Find("sure/mes").GetComponent<UILabel>().text = btnMes;
        _gameTipFrameNoReturn.SetActive(true);
    }

    private void closeGameTipFrameNoReturn()
    {
        _gameTipFrameNoReturn.SetActive(false);
    }

    /// <summary>
    /// Two-button notice. The callback passed here replaces any earlier one and receives 1 for sure
    /// and -1 for the close button.
    /// </summary>
    public void showGameTipFrameHaveReturn(string message, UIWidget.Pivot pivot, string btnMes = "知道了", SimpleDelegate.IntDelegate callback = null)
    {
        _showGameTipFrameHaveReturnCallback = callback;
        UILabel mes = _gameTipFrameHaveReturn.transform.Find("message").GetComponent<UILabel>();
        mes.pivot = pivot;
        mes.text = message;

        _gameTipFrameHaveReturn.transform.Find("sure/mes").GetComponent<UILabel>().text = btnMes;
        _gameTipFrameHaveReturn.SetActive(true);
    }

    private SimpleDelegate.IntDelegate _showGameTipFrameHaveReturnCallback;
    private void closeGameTipFrameHaveReturnSure()
    {
        _gameTipFrameHaveReturn.SetActive(false);
        if (_showGameTipFrameHaveReturnCallback != null)
        {
            _showGameTipFrameHaveReturnCallback(1);
        }
    }

    private void closeGameTipFrameHaveReturnCancle()
    {
        _gameTipFrameHaveReturn.SetActive(false);
        if (_showGameTipFrameHaveReturnCallback != null)
        {
            _showGameTipFrameHaveReturnCallback(-1);
        }
    }

    /// <summary>
    /// Battle arrow item shown through the fight UI display manager. Its children named with the
    /// "tipArr" prefix are its arrows.
    /// </summary>
    public class TipArrItem : FightUICenterTipManager.MsgItem
    {
        public int type;

        private Transform[] tipArrs;

        protected override void initUI()
        {
            base.initUI();
            // Set before the base item finishes, so the item is not destroyed when its display
            // ends.
            distroyOnFinished = false;
            tipArrs = TransformUtil.getChildsByPreName(transform, "tipArr");
        }

        public void update(int type)
        {
            this.type = type;
        }

        /// <summary>
        /// Shows only the arrow whose index equals type; a type outside the child range hides every
        /// arrow.
        /// </summary>
        public override void refresh()
        {
            base.refresh();

            for (var i = 0; i < tipArrs.Length; i++)
            {
                tipArrs[i].gameObject.SetActive(i == type);
            }
        }
    }

    /// <summary>
    /// Registration record for one target's tooltip. obj is the target used for placement;
    /// tipGameObj is the object shown, and the press handlers swap it between the shared tip and a
    /// loaded instance.
    /// </summary>
    private class TipMes
    {
        public GameObject obj;
        public string mes;
        public UpdateTipDelegate updateHandler;

        public GameObject tipGameObj;
        public object updateParam;

        public string resName;

        public bool delayState;

        public TipMes(GameObject pObj, string pMes, GameObject pTipGameObj, UpdateTipDelegate pUpdateHandler, object pUpdateParam,
            string presName, bool delay)
        {
            obj = pObj;
            mes = pMes;
            tipGameObj = pTipGameObj;
            updateHandler = pUpdateHandler;
            updateParam = pUpdateParam;
            resName = presName;
            delayState = delay;
        }

        /// <summary>
        /// Updates everything except delayState, which stays fixed from construction because it
        /// selects the press handler that removeTip has to unhook.
        /// </summary>
        public void setProperty(GameObject pObj, string pMes, GameObject pTipGameObj, UpdateTipDelegate pUpdateHandler, object pUpdateParam,
            string presName)
        {
            obj = pObj;
            mes = pMes;
            tipGameObj = pTipGameObj;
            updateHandler = pUpdateHandler;
            updateParam = pUpdateParam;
            resName = presName;
        }
    }
}
