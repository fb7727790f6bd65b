/*
 * Manages NGUI windows as a lazily created singleton that is not a MonoBehaviour. loadWindow
 * fetches a window prefab through ResManager the first time, instantiates it under the UIRoot and
 * caches it by resource name; later calls reuse the cached instance, reopen it and move it to the
 * end of _openList, which orders open windows from oldest to newest. After each change to the open
 * windows or the registered top panels, sortWindow places one shared shield panel at the layer and
 * index of the newest active top panel, or failing that the newest open window, and schedules a
 * render-queue refresh. initUI prepares the loading bar and the template tweens that playWinOpen
 * copies, and initMainUI builds the main and chat UI once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/**
 * @ui管理器
 * 
 * **/

public class UIManager
{

    public delegate void LoadedWindowHandler(WindowBase win, object info);

    private static UIManager _instance;
    private GameObject _uiParent;
    private Transform _uiParenttf;
    public GameObject shield;
    public GameObject loading;
    public GameObject resNullCube;
    public PreLoading preLoading;
    public GameObject fightLoading;
    private Camera _effectCamera;
    /// <summary>
    /// Every instantiated window, open or closed, keyed by resource name; entries are removed only
    /// by destroyWin.
    /// </summary>
    private Dictionary<string, WindowBase> _windows;
    /// <summary>
    /// Per window, whether topOrBottomUI(true) was last applied; set to false when a window is
    /// first instantiated.
    /// </summary>
    private Dictionary<string, bool> _topMes;
    private GameObject _shield;
    private GameObject _loading;
    private GameObject _mesLoading;
    private LoadingUI _loadingUI;
    private bool _isShowLoading;
    /// <summary>
    /// Open windows in opening order; sortWindow, shieldClick and getLastFullScreenWinIdx treat the
    /// last entry as the topmost.
    /// </summary>
    private List<WindowBase> _openList;
    private Camera _uiCamera;
    private MainUI _mainUI;
    private ChatUIMain _chatUIMain;
    /// <summary>
    /// Panels registered through addTopPanel; only active ones count when placing the shield.
    /// </summary>
    private List<UIPanel> _topPanels;
    /// <summary>
    /// Templates read from the loading prefab's uiTween child in initUI; playWinOpen copies their
    /// settings onto each window.
    /// </summary>
    private TweenScale _uiTween3;
    private TweenPosition _uiTween1;
    private TweenAlpha _uiTween2;

    /// <summary>
    /// Created on first access by the plain constructor.
    /// </summary>
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new UIManager();
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// Cached lookup of the scene's UIRoot; because Unity's == treats a destroyed object as null, a
    /// destroyed root triggers a fresh search.
    /// </summary>
    public GameObject uiParent
    {
        get
        {
            if (_uiParent == null)
            {
                _uiParent = UIRoot.FindObjectOfType<UIRoot>().gameObject;
            }
            return _uiParent;
        }
    }

    public Transform uiParentByTransform
    {
        get
        {
            if (_uiParenttf == null)
            {
                _uiParenttf = UIRoot.FindObjectOfType<UIRoot>().transform;
            }
            return _uiParenttf;
        }
    }

    public Camera uiCamera
    {
        get
        {
            return _uiCamera;
        }
    }

    public Camera effectCamera
    {
        get
        {
            return _effectCamera;
        }
    }

    public List<WindowBase> openList
    {
        get
        {
            return _openList;
        }
    }

    public MainUI mainUI
    {
        get
        {
            return _mainUI;
        }
    }

    public ChatUIMain chatUIMain
    {
        get
        {
            return _chatUIMain;
        }
    }

    public List<UIPanel> topPanels
    {
        get
        {
            return _topPanels;
        }
    }

    /// <summary>
    /// Allocates the collections up front so every method can use them before initUI runs.
    /// </summary>
    public UIManager()
    {
        _windows = new Dictionary<string, WindowBase>();
        _openList = new List<WindowBase>();
        _topPanels = new List<UIPanel>();
        _topMes = new Dictionary<string, bool>();
    }

    private void Awake()
    {
        _instance = this;

        _uiCamera = GameObject.Find("UI/UICamera").GetComponent<Camera>();
        _effectCamera = GameObject.Find("UI/UI3DEffectCamera").GetComponent<Camera>();
    }

    public void initUI()
    {
        _uiCamera = GameObject.Find("UI/UICamera").GetComponent<Camera>();
        _effectCamera = GameObject.Find("UI/UI3DEffectCamera").GetComponent<Camera>();

        loading = ResManager.instance.getRes("pre_ui_man_loading") as GameObject;

        // The three tweens on uiTween are kept only as templates for playWinOpen.
        _uiTween1 = loading.transform.Find("uiTween").GetComponent<TweenPosition>();
        _uiTween2 = loading.transform.Find("uiTween").GetComponent<TweenAlpha>();
        _uiTween3 = loading.transform.Find("uiTween").GetComponent<TweenScale>();
        // barLoading and mesLoading are cloned under the UI root, given the prefab's layer,
        // registered on sort layer 7 with int.MaxValue as the index, and hidden until needed.
        _loading = NGUITools.AddChild(uiParent, loading.transform.Find("barLoading").gameObject);
        _loadingUI = _loading.GetComponent<LoadingUI>();
        _mesLoading = NGUITools.AddChild(uiParent, loading.transform.Find("mesLoading").gameObject);
        
        NGUITools.SetLayer(_mesLoading.gameObject, loading.layer);
        NGUITools.SetLayer(_loading.gameObject, loading.layer);


        UISortManager.instance.addPanelToLayer(_loading.GetComponent<UIPanel>(), 7, int.MaxValue);
        UISortManager.instance.addPanelToLayer(_mesLoading.GetComponent<UIPanel>(), 7, int.MaxValue);
        _loading.SetActive(false);
        _mesLoading.SetActive(false);

        // From here on, showLoading can rebuild the bar only if loading is assigned again.
        loading = null;
    }

    public void initMainUI()
    {
        // Each part is created at most once; the chat panel is sorted relative to the main UI
        // panel, so _mainUI must exist before the second block runs.
        if (_mainUI == null)
        {
            _mainUI = NGUITools.AddChild(uiParent, ResManager.instance.getRes("pre_ui_mainui") as GameObject).AddComponent<MainUI>();
        }

        if(_chatUIMain == null)
        {
            _chatUIMain = NGUITools.AddChild(uiParent, ResManager.instance.getRes("pre_ui_chat_ui") as GameObject).AddComponent<ChatUIMain>();
            UISortManager.instance.insertExistPanel(_chatUIMain.GetComponent<UIPanel>(), _mainUI.GetComponent<UIPanel>(), 1);
            _chatUIMain.initComponent();
            _chatUIMain.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// 销毁窗口
    /// </summary>
    /// <param name="resName">资源名称</param>
    /// <param name="destroyResCache">摧毁资源缓存</param>
    public void destroyWin(string resName, bool destroyResCache)
    {
        // The shield is placed again only when the destroyed window was open, since closed windows
        // do not affect sortWindow.
        if (_windows.ContainsKey(resName))
        {
            WindowBase wb = _windows[resName];
            bool isOpen = _openList.Contains(wb);
            _openList.Remove(wb);
            _windows.Remove(resName);
            GameObject.Destroy(wb.gameObject);
            if (isOpen)
            {
                sortWindow();
            }
        }
        // The cache is cleared even when no window instance existed under this name.
        if (destroyResCache)
        {
            ResManager.instance.removeResCache(resName);
        }
    }

    /// <summary>
    /// 加载并打开窗口
    /// </summary>
    /// <param name="resName">资源名称</param>
    /// <param name="loadedHandler">加载成功</param>
    /// <param name="loadedInfo">传回信息</param>
    /// <param name="showLoadingIn">显示加载界面</param>
    /// <param name="showShield">显示遮罩</param>
    /// <param name="alpha">透明度</param>
    /// <param name="layer">层级</param>
    public void loadWindow(string resName, object updateData = null, LoadedWindowHandler loadedHandler = null, object loadedInfo = null, 
        bool showLoadingIn = true, bool showShield = true, float alpha = 0.5f ,int layer = 3 )
    {
        WindowBase win=null;
        _windows.TryGetValue(resName,out win);
        // The arguments travel as one object[] that loadedWindowHandler reads back by index, so
        // the order here and there must match.
        object[] info = new object[] { resName, updateData, loadedHandler, loadedInfo, showShield, alpha, layer };
        if (win == null)
        {
            ResManager.instance.load(resName, loadedWindowHandler, info, loadedWinErrorHandler, null, true);
        }
        else
        {
            // A cached window skips loading: the handler runs synchronously with no object and
            // works from the cached instance.
            loadedWindowHandler(null, info);
        }
    }

    private void loadedWindowHandler(object winObj, object info)
    {
        object[] param = info as object[];
        string name =param[0] as string;
        object updateData = param[1];
        LoadedWindowHandler loadedHandler = param[2] as LoadedWindowHandler;
        object loadedInfo = param[3];
        float alpha = (float)param[5];
        int layer = (int)param[6];
      
        WindowBase winBase=null;
        _windows.TryGetValue(name,out winBase);
        // First open: instantiate the prefab, name it, attach its panel, keep the listed layers,
        // run initComponent and then initEvent, and register the window in _windows and _topMes.
        if (winBase == null)
        {
            if (winObj == null)
            {
                MyLog.LogWarning("winObj is null " + param[0]);
                return;
            }
            if (!(winObj is GameObject))
            {
                MyLog.LogWarning(name + " is not GameObject,is " + winObj + " type:" + winObj.GetType());
                return;
            }
            GameObject newWinObj = winObj as GameObject;
            winBase = NGUITools.AddChild(uiParent, newWinObj).GetComponent<WindowBase>();
         
            winBase.windowName = name;
            winBase.panel = winBase.GetComponent<UIPanel>();
            
            int[] DinamicLayers = new int[] {LayerMask.NameToLayer("UI2"), LayerMask.NameToLayer("UIEffect"),LayerMask.NameToLayer("UI3D"), };
            UIUtil.addAlwayLayer(winBase.gameObject.transform, DinamicLayers);

            if (winBase == null)
            {
                MyLog.LogError("can not find windowbase, name " + name);
            }
            winBase.initComponent();
            winBase.initEvent();
            _windows[name] = winBase;
            addTopMes(name);
        }
        // isOpen is captured before opening, so the open tween below plays only when a closed
        // window opens, and never for pre_ui_role_create.
        bool isOpen = winBase.isOpen;
        if (!isOpen)
        {
            NGUITools.SetActive(winBase.gameObject, true);
            winBase.open();
            winBase.isOpen = true;
        }

        if(!isOpen && name != "pre_ui_role_create")
        {
            playWinOpen(winBase.gameObject);
        }

        // pre_ui_dialog_ui is always placed on layer 4, whatever layer the caller passed.
        if (name == "pre_ui_dialog_ui")
            layer = 4;
        // An already open window is also moved to the top and sorted again. updateByModle runs on
        // every call with the new data, before the caller's handler and the ui_open event.
        addOpenWin(winBase, layer);
        
        sortWindow();

        winBase.updateByModle(updateData);
        if (loadedHandler != null)
        {
            loadedHandler(winBase, loadedInfo);
        }
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("ui_open",new string[]{"win"},new object[]{name}));
    }

    public void playWinOpen(GameObject go)
    {
        TweenPosition tp = go.GetComponent<TweenPosition>();
        // Each tween is added once and then reused; if a template is missing the method returns,
        // so the tweens after it are skipped as well.
        if (_uiTween1 == null)
        {
            return;
        }
        if (tp == null )
        {  
            tp = go.AddComponent<TweenPosition>();
            // The start is the window's current position plus the template's from offset, captured
            // when the component is first added; e.g. a window at (0,0,0) with template from
            // (0,-0.2,0) slides from (0,-0.2,0) to (0,0,0).
            tp.from = go.transform.position + _uiTween1.from;
            tp.to = go.transform.position;
            tp.duration = _uiTween1.duration;
            tp.animationCurve = _uiTween1.animationCurve;
        }
        if (tp != null )
        {
            tp.resetToPlay();
        }

        TweenAlpha ta = go.GetComponent<TweenAlpha>();
        if (_uiTween2 == null)
        {
            return;
        }
        if(ta == null )
        {
            ta = go.AddComponent<TweenAlpha>();
            ta.from = _uiTween2.from;
            ta.to = _uiTween2.to;
            ta.duration = _uiTween2.duration;
            ta.animationCurve = _uiTween2.animationCurve;
        }
        if (ta != null )
        {
            ta.resetToPlay();
        }
        
        TweenScale ts = go.GetComponent<TweenScale>();
        if (_uiTween3 == null)
        {
            return;
        }
        if (ts == null )
        {
            // No scale tween is added when any child panel, inactive ones included, uses clipping.
            // The window's playOpen is then set false and ts stays null, so this check runs again
            // on every open.
            bool playTween = true;
            UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
            for (int i = 0; i < panels.Length;i++ )
            {
                if (panels[i].clipping != UIDrawCall.Clipping.None)
                {
                    go.GetComponent<WindowBase>().playOpen = false;
                    playTween = false;
                    break;
                }
            }
            if (playTween)
            {
                ts = go.AddComponent<TweenScale>();
                ts.from = _uiTween3.from;
                ts.to = _uiTween3.to;
                ts.duration = _uiTween3.duration;
                ts.animationCurve = _uiTween3.animationCurve;
                // Setting ignoreTimeScale to false makes the scale tween follow Time.timeScale.
                ts.ignoreTimeScale = false;
            }
        }
        if (ts != null )
        {
            ts.resetToPlay();
        }
    }

    private void loadedWinErrorHandler(string mes, object info)
    {
        MyLog.LogNormal("load win error:" + mes);
    }

    private void addOpenWin(WindowBase winBase,int layer)
    {
        UIPanel panel = winBase.panel;
        // Remove then Add moves an already open window to the end, keeping one entry per window
        // and marking it as the newest.
        _openList.Remove(winBase);
        _openList.Add(winBase);
        UISortManager.instance.addPanelToLayer(panel, layer, int.MaxValue);
    }

    /// <summary>
    /// Returns the index of the newest full-screen window, or -1 when none is full-screen; e.g. [A
    /// full, B not, C full] gives 2.
    /// </summary>
    private int getLastFullScreenWinIdx()
    {
        //倒序查找，获取第一个可以全屏的
        for (int i = _openList.Count - 1; i >= 0; i--)
        {
            if (_openList[i].isFullScreen)
            {
                return i;
            }
        }
        return -1;
    }

    private void setWinObj(string name ,WindowBase winBase)
    {
        _windows[name] = winBase;
    }


    public void closeAllWindow()
    {
        // Removing from _openList inside the loop is allowed because the loop iterates
        // _windows.Values. pre_ui_union_task stays open. Unlike closeWindow, this sends no events,
        // plays no sound, and sorts again after each window it closes.
        Dictionary<string, WindowBase>.ValueCollection ec = _windows.Values;
        foreach (WindowBase wb in ec)
        {
            if (wb != null && wb.isOpen && wb.windowName != "pre_ui_union_task")
            {
                wb.close();
                wb.isOpen = false;
                _openList.Remove(wb);

                NGUITools.SetActive(wb.gameObject, false);
                sortWindow();
            }
        }
    }

    public void closeWindow(string name)
    {
        // Null, empty, unknown or already closed names do nothing. Otherwise the window is hidden
        // and the windows are sorted again, then it raises check_quest_state and ui_close
        // (carrying the window) and plays the close sound.
        if (String.IsNullOrEmpty(name))
        {
            return;
        }
        WindowBase winBase=null;
        _windows.TryGetValue(name,out winBase);
        if (winBase != null && winBase.isOpen)
        {
            winBase.isOpen = false;
            winBase.close();
            _openList.Remove(winBase);
            NGUITools.SetActive(winBase.gameObject, false);
            sortWindow();
            MvcEventDispatcher.instance.dispatch(new EventBase("check_quest_state"));
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("ui_close",winBase));
            
            SoundController.instance.playUI("sound_close");
        }
    }

    public void returnWin()
    {
        // Closes only the newest full-screen window; windows opened after it that are not
        // full-screen stay open, e.g. [A full, B not] closes A and leaves B.
        int idx = getLastFullScreenWinIdx();
        if (idx >= 0)
        {
            closeWindow(_openList[idx].windowName);
        }
    }

    public WindowBase getWiondowBase(string name)
    {
        // Returns null for a name never instantiated or already removed by destroyWin.
        WindowBase winBase=null;
        _windows.TryGetValue(name,out winBase);
        return winBase;
    }

    //持续时间 超时回调
    public void showLoading(float shieldAlpha = 0.0f, float maxWait = 30f, SimpleDelegate.DyObjDelegate maxWaitCallback = null)
    {
        // The _isShowLoading flag makes repeated calls do nothing until hideLoading clears it, so
        // replay() starts once per show.
        if (!_isShowLoading)
        {
            if (_loading == null && loading == null)
                return;
            // Rebuilds the bar from the loading prefab when it is missing, adding LoadingUI if the
            // clone lacks one.
            if (_loading == null)
            {
                _loading = NGUITools.AddChild(uiParent, loading.transform.Find("barLoading").gameObject);
                _loadingUI = _loading.GetComponent<LoadingUI>();
                if (!_loadingUI)
                    _loadingUI = _loading.AddComponent<LoadingUI>();
            }
            NGUITools.SetActive(_loading, true);
            _isShowLoading = true;
            _loadingUI.replay();
        }
    }

    public void hideLoading()
    {
        // Does nothing unless showLoading set the flag.
        if (_isShowLoading && _loading != null)
        {
            _isShowLoading = false;
            _loadingUI.stop();
            NGUITools.SetActive(_loading, false);
        }
    }

    public void showConnectLoading(bool state)
    {
    }

    public void setLoadingValue(float value)
    {
        // Needs _loadingUI from initUI or showLoading; stops the bar's own animation before
        // showing a fixed value.
        _loadingUI.stop();
        _loadingUI.setValue(value);
    }

    private void sortWindow()
    {
        // The shield is instantiated lazily from pre_ui_shield on the first sort.
        if (_shield == null)
        {
            GameObject shield = ResManager.instance.getRes("pre_ui_shield") as GameObject;
            _shield = NGUITools.AddChild(uiParent, shield);
            this.shield = null;
        }
        int count = _openList.Count;
        int topCount = 0;
        int lastTopIdx = -1;

        // Counts active top panels and remembers the last active one; e.g. [p1 active, p2
        // inactive, p3 active] gives topCount 2 and lastTopIdx 2.
        for (int i = 0; i < _topPanels.Count; i++)
        {
            if (_topPanels[i].gameObject.activeSelf)
            {
                topCount ++;
                lastTopIdx = i;
            }
        }

        // The shield starts hidden and is shown only if one of the placements below applies; with
        // no open window and no active top panel it stays hidden.
        NGUITools.SetActive(_shield, false);
        for (int i = 0; i < count; i++)
        {
            
            // Only the newest open window matters: the shield takes its layer and index, but only
            // while no top panel is active.
            if(i == count - 1 && topCount <= 0)
            {
                int[] lAndI = UISortManager.instance.getPanelLayerAndIdx(_openList[i].panel);
                NGUITools.SetActive(_shield, true);
                UISortManager.instance.addPanelToLayer(_shield.GetComponent<UIPanel>(), lAndI[0], lAndI[1]);
            }
            else
            {
                
            }
        }

        // An active top panel wins over open windows: the shield goes to the layer and index of
        // the last active one.
        if (topCount > 0 )
        {
            int[] lAndI = UISortManager.instance.getPanelLayerAndIdx(_topPanels[lastTopIdx]);
            NGUITools.SetActive(_shield, true);
            UISortManager.instance.addPanelToLayer(_shield.GetComponent<UIPanel>(), lAndI[0], lAndI[1]);
        }

        // Unregistering first means several sorts in quick succession leave one pending refresh,
        // registered with a 0.1 interval.
        TimerUtil.instance.unregistRepeatFunc(updateAllRenderqueue);
        TimerUtil.instance.registRepeatFunc(updateAllRenderqueue, 0.1f, 1);
    }

    public void updateAllRenderqueue()
    {
        // GetComponentsInChildren without the include-inactive flag already skips objects in
        // inactive hierarchies; setQueue runs on each active RenderQuquneSet under every open
        // window.
        for (int j = 0; j < _openList.Count; j++)
        {
            RenderQuquneSet[] rqss = _openList[j].gameObject.GetComponentsInChildren<RenderQuquneSet>();
            for (int k = 0; k < rqss.Length; k++)
            {
                if (rqss[k].gameObject.activeSelf)
                {
                    rqss[k].setQueue();
                }
            }
        }
    }

    public int topPanelCount()
    {
        // Uses the same active-count rule that sortWindow uses to decide whether top panels take
        // the shield.
        int topCount = 0;

        for (int i = 0; i < _topPanels.Count; i++)
        {
            if (_topPanels[i].gameObject.activeSelf)
            {
                topCount++;
            }
        }
        return topCount;
    }

    private void shieldClick(GameObject go)
    {
        // A shield click closes the newest open window only when no top panel is active and that
        // window is full-screen; otherwise it does nothing.
        int topCount = 0;

        for (int i = 0; i < _topPanels.Count; i++)
        {
            if (_topPanels[i].gameObject.activeSelf)
            {
                topCount++;
            }
        }

        if (topCount == 0)
        {
            if (_openList.Count > 0)
            {
                if (_openList[_openList.Count - 1].isFullScreen)
                {
                    closeWindow(_openList[_openList.Count - 1].windowName);
                }
            }
        }
        
    }


    public void addTopPanel(UIPanel panel)
    {

        // Registering a top panel, like removing one below, sorts at once so the shield follows
        // it.
        _topPanels.Add(panel);
        sortWindow();
    }

    public void removeTopPanel(UIPanel panel)
    {
        _topPanels.Remove(panel);
        sortWindow();
    }


    private void setTopMes(string resName, bool isTop)
    {
        // Acts only for live windows registered in _topMes. The condition sends true on every
        // request but sends false only when the stored state is true: stored false with isTop
        // false does nothing, while stored true with isTop false calls topOrBottomUI(false) and
        // stores false.
        WindowBase wb = getWiondowBase(resName);
        if (wb && _topMes.ContainsKey(resName))
        {
            bool isMain = _topMes[resName];
            if (isTop || isMain != isTop)
            {
                wb.topOrBottomUI(isTop);
                _topMes[resName] = isTop;
            }

        }
    }

    private void addTopMes(string resName)
    {
        // New windows start with the flag false, so a first setTopMes(name, false) makes no call.
        _topMes[resName] = false;
    }
}
