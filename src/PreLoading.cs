/*
 * Runs the pre-game screen: a progress bar, a notice view, a start view with the chosen server,
 * and a server list, with showObj setting which of the four are active. loadNotice calls noticeOk,
 * which shows the loading view and starts the login-server check; with mobile login it also calls
 * loadSvrList to download the server list. loadedSvrList parses the list, drops servers that need
 * a newer app version, preselects the saved or last server and builds one icon per server. The
 * start button leads through selectSvrOK to setSelectSvr, which saves the choice, sets the login
 * address and resumes the login check. Update polls the active loaders each frame and drives the
 * tank animation from the bar value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class PreLoading : MonoBehaviour {

	private GameObject _loadingObj;
	private UIProgressBar _loadingBar;
    private TweenProgressBar _loadingBarTn;
	public UILabel _loadingMes;

	private GameObject _noticeObj;
	private UIButton _OkBtn;
	private UIScrollView _cView;
	private UILabel _content;
    private bool _autoLoading = true;
	private GameObject _startObj;
	

	private SvrIcon _lastIcon;
	private UIButton _startBtn;
	private UIButton _selectBtn;
	
	private GameObject _svrObj;
	private SvrIcon _svrLastIcon;
	private UIEventListener _svrbg;
    private UIScrollView _svrView;
    private UIGrid _sGrid;
    private GameObject _svrIcon;

	private Transform _transform;

    /// <summary>
    /// Server list from the last successful download, after version filtering; null until then, and
    /// getSvrData returns null while it is.
    /// </summary>
    private List<SvrData> _svrDatas;
    /// <summary>
    /// sID of the selected server, not a list index.
    /// </summary>
    private int _curSelect = 0;

    private UILabel _versionMes;

    private AudioSource _bmg;
    public GameObject _boxObj;
    public UILabel _boxMes;
    public UIButton _boxOKBtn;
    public UIButton _boxCaBtn;

    private GameObject[] _tObjs;
    private Animator _tankAnimator;
    private UISprite _loadingLogo;
    private string _curApkVersion;
    private bool _loadingNotice;

	void Awake() {
		_transform = this.transform;

		_loadingObj = TransformUtil.tryGetGameObject(_transform, "loadingObj");
		_loadingBar = TransformUtil.tryGetCompoent<UIProgressBar>(_transform, "loadingObj/loadingBar");
        _loadingBarTn = TransformUtil.tryGetCompoent<TweenProgressBar>(_transform, "loadingObj/loadingBar");

        // Adds the tween if the prefab lacks one, since setBarProcess uses it on every call.
        if (_loadingBarTn == null)
        {
            _loadingBarTn = _loadingBar.gameObject.AddComponent<TweenProgressBar>();
        }
        _loadingBarTn.duration = 1.5f;

		_loadingMes = TransformUtil.tryGetCompoent<UILabel>(_transform, "loadingObj/loadingMes").GetComponent<UILabel>();
		

		_noticeObj = TransformUtil.tryGetGameObject(_transform, "noticeObj");
		_OkBtn = TransformUtil.tryGetCompoent<UIButton>(_transform, "noticeObj/OkBtn");
		_cView = TransformUtil.tryGetCompoent<UIScrollView>(_transform, "noticeObj/cView");
		_content = TransformUtil.tryGetCompoent<UILabel>(_transform, "noticeObj/cView/content");

        _versionMes = TransformUtil.tryGetCompoent<UILabel>(_transform, "versionObj/versionMes");

		_startObj = TransformUtil.tryGetGameObject(_transform, "startObj");
		_lastIcon = new SvrIcon(_transform.FindChild("startObj/lastIcon"));
		_startBtn = TransformUtil.tryGetCompoent<UIButton>(_transform, "startObj/startBtn");
		_selectBtn = TransformUtil.tryGetCompoent<UIButton>(_transform, "startObj/selectBtn");

		_svrObj = TransformUtil.tryGetGameObject(_transform, "svrObj");
		_svrbg = TransformUtil.tryGetCompoent<UIEventListener>(_transform, "svrObj/svrbg");
        _svrLastIcon = new SvrIcon(_transform.FindChild("svrObj/svrLastIcon")); ;
        _svrView = TransformUtil.tryGetCompoent<UIScrollView>(_transform, "svrObj/svrView");
        _sGrid = TransformUtil.tryGetCompoent<UIGrid>(_transform, "svrObj/svrView/sGrid");


        _boxObj = TransformUtil.tryGetGameObject(_transform, "boxObj");
        _boxOKBtn = TransformUtil.tryGetCompoent<UIButton>(_transform, "boxObj/boxOKBtn");
        _boxCaBtn = TransformUtil.tryGetCompoent<UIButton>(_transform, "boxObj/boxCaBtn");
        _boxMes = TransformUtil.tryGetCompoent<UILabel>(_transform, "boxObj/boxMes");

        _svrIcon = TransformUtil.tryGetGameObject(_transform, "svrObj/svrView/sGrid/svrIcon");

        _tankAnimator = TransformUtil.tryGetCompoent<Animator>(_transform, "loadingObj/Tank2_2");
        _bmg = TransformUtil.tryGetCompoent<AudioSource>(_transform, "bmg");

        // The server icon template is moved out of the grid so that destroyAllChild on the grid,
        // run on every list load, does not destroy it; it stays inactive and is cloned once per
        // server.
        _svrIcon.transform.parent = _svrObj.transform;
        _svrIcon.gameObject.SetActive(false);
        _boxObj.SetActive(false);

        EventDelegate.Add(_OkBtn.onClick, btnClickHandler);
        EventDelegate.Add(_startBtn.onClick, btnClickHandler);
        EventDelegate.Add(_selectBtn.onClick, btnClickHandler);

        _svrbg.onClick = svrbgClick;
		_tObjs = new GameObject[]{_loadingObj, _noticeObj, _startObj, _svrObj};

        _content.text = string.Empty;
        string ver = FNSdk.Instance().getCurApkVersion();
        if (ver != null)
        {
            _versionMes.text = ver;
        }

        _lastIcon.tf.gameObject.SetActive(false);

        _bmg.loop = true;
        _bmg.Play();
		if(SoundController.instance != null){
			_bmg.volume = SoundController.instance.bgVolum;
		}

        // The bar starts at half; later non-immediate progress values are mapped into the upper
        // half.
        setBarProcess(0.5f, true);

        UISortManager.instance.addPanelToLayer(GetComponent<UIPanel>(), 7, int.MaxValue);
        updateLogo();
    }

    public void updateLogo()
    {

        _loadingLogo = TransformUtil.tryGetCompoent<UISprite>(transform, "bgObj/Logo");
        // The logo is swapped only when the SDK reports isZZSDK and the sprite exists.
        if (FNSdk.Instance().isZZSDK() && _loadingLogo)
        {
            _loadingLogo.spriteName = "pic_Logo_Loading_2";
        }
    }

    CallbackLoader _noticeLoader;
	CallbackLoader _svrListLoader;

    /// <summary>
    /// With now, jumps straight to p and disables the tween. Otherwise tweens from the current
    /// value to 0.5 + p * 0.5, clamped to 0..1, over the 1.5 seconds set in Awake; p = 0.4 ends at
    /// 0.7 and p = 1 ends at 1.
    /// </summary>
    public void setBarProcess(float p, bool now) {
        if (now)
        {
            _loadingBar.value = p;
            _loadingBarTn.enabled = false;
        }
        else { 
            _loadingBarTn.from = _loadingBar.value;
            _loadingBarTn.to = Mathf.Clamp01(0.5f + p * 0.5f);
            _loadingBarTn.resetToPlay();
        }
    }
	public void noticeOk() {
        // On a mobile device with mobile login set but no SDK login yet, starts the SDK login
        // first; the login-server check follows in either case.
        if (Application.isMobilePlatform && !LoginControl.instance.sdkLogined && GameSetting.instance.mobileLogin)
        {
            MyLog.LogWarning("not sdk login " + Application.platform + " " + LoginControl.instance.sdkLogined + " " + GameSetting.instance.mobileLogin);
            LoginControl.instance.fnsdkLogin();
        }
        // Both settings run the same check and show only the loading view.
        if (GameSetting.instance.mobileLogin == false)
        {
                UIUtil.getGameMode().checkLoginSvr();
                showObj(true, false, false, false);      
        }
        else
        {
            UIUtil.getGameMode().checkLoginSvr();
            showObj(true, false, false, false);              
        }
	}

    /// <summary>
    /// The start button returns right after selectSvrOK. The select button opens the server list
    /// only once the current selection resolves to a loaded server.
    /// </summary>
    private void btnClickHandler()
    {
		if(UIButton.current == _OkBtn){
			noticeOk();
		}else if(UIButton.current == _startBtn){
            selectSvrOK(); 
            return;
		}else if(UIButton.current == _selectBtn){
            GameData.itn.svrData = getSvrData(_curSelect);
            if (GameData.itn.svrData == null)
            {
                MyLog.LogWarning("not init svr");
                return;
            }
            _svrObj.SetActive(true);
		}
	}


    /*============================svrChoose============================*/
    void svrbgClick(GameObject go) {
        _svrObj.SetActive(false);
    }

    /// <summary>
    /// Without mobile login only the login-server check runs and the selection is not stored. With
    /// mobile login, a missing SDK login on a mobile device starts the SDK login and nothing else
    /// happens on this click.
    /// </summary>
    private void selectSvrOK()
    {
        if (GameSetting.instance.mobileLogin == false)
        {
            UIUtil.getGameMode().checkLoginSvr();
        }
        else
        {
            if (Application.isMobilePlatform && !LoginControl.instance.sdkLogined && GameSetting.instance.mobileLogin)
            {
                MyLog.LogWarning("not sdk login");
                LoginControl.instance.fnsdkLogin();
                return;
            }
            setSelectSvr();
        }
    }

    /// <summary>
    /// Stores the selected server's id under "lastSvr", which loadedSvrList reads back on the next
    /// load. It then points the network manager at the server's address and port, shows the loading
    /// view and resumes the login check. Does nothing if _curSelect matches no loaded server.
    /// </summary>
    private void setSelectSvr()
    {
        
        GameData.itn.svrData = getSvrData(_curSelect);

        if (GameData.itn.svrData == null)
        {
            MyLog.LogWarning("not init svr");
            return;
        }

        PlayerPrefs.SetInt("lastSvr", GameData.itn.svrData.sID);
        NetManager.instance.setLoginIP(GameData.itn.svrData.sIP, GameData.itn.svrData.port);
        
        showObj(true, false, false, false);
        LoginControl.instance.selectedSvr = true;
        UIUtil.getGameMode().checkLoginSvr();
    }


	/// <summary>
	/// Each flag sets one view active or inactive; every call sets all four.
	/// </summary>
	public void showObj(bool showLoading, bool showNotice, bool showStarObj, bool showSvrList) {
		_loadingObj.SetActive(showLoading);
		_noticeObj.SetActive(showNotice);
		_startObj.SetActive(showStarObj);
		_svrObj.SetActive(showSvrList);
	}
	
    /// <summary>
    /// A non-null _svrListLoader makes this a no-op; the retry after a failed load clears it first.
    /// </summary>
    public void loadSvrList()
    {
        if (_svrListLoader == null)
        {
            MyLog.LogNormal("load svr list");
            LoginControl.instance.fnsdkLogin();
            _selectBtn.GetComponent<UILabel>().text = "获取服务器列表中";
            _loadingMes.text = "获取服务器列表中";
            _svrListLoader = new CallbackLoader();
			_svrListLoader.load(GameResUpdateMan.instance.gameInfo.svrUrl, loadedSvrList);
        }
    }


    /// <summary>
    /// On success, parses the JSON into SvrData entries. On failure, shows the start view with a
    /// failure text and a message box whose confirm handler, svrClick, retries the download.
    /// </summary>
    private void loadedSvrList(WWW www, object info)
    {
        if (string.IsNullOrEmpty(www.error))
        {
            _selectBtn.GetComponent<UILabel>().text = "点击选区";
            UIManager.instance.showConnectLoading(false);
            MyLog.LogWarning("load svr list:" + www.text);
            _svrDatas = JsonMapper.ToObject<List<SvrData>>(www.text);
            // The version is read only once; in the editor it is overridden with a fixed value.
            if (string.IsNullOrEmpty(_curApkVersion))
            {
                _curApkVersion = FNSdk.Instance().getCurApkVersion();
            }

            if (Application.isEditor)
            {
                _curApkVersion = "10.0.0.0";
            }
            
            // Servers whose apkversion is set and higher than the app version are removed. ii is
            // stepped back so the entry that shifts into the removed slot is still checked.
            // Servers with no apkversion always stay.
            for (int ii = 0; ii < _svrDatas.Count; ii++)
            {
                if (!string.IsNullOrEmpty(_svrDatas[ii].apkversion))
                {
                    bool showSvr = compareVersion(_curApkVersion, _svrDatas[ii].apkversion) >= 0;
                    if (!showSvr)
                    {
                        _svrDatas.RemoveAt(ii); ii--;
                    }
                }
            }
            
		    // The last entry becomes the fallback selection. An empty list after filtering has none,
		    // so nothing is selected.
		    int newSvr = _svrDatas.Count > 0 ? _svrDatas[_svrDatas.Count-1].sID : 0;; 

            // Preselects the server saved by setSelectSvr, falling back to newSvr when none is
            // saved or the saved one is no longer in the filtered list.
            int lastSvr = PlayerPrefs.GetInt("lastSvr", newSvr);
            if (getSvrData(lastSvr) == null)
            {
                lastSvr = newSvr;
            }
		    _svrLastIcon.update(getSvrData(lastSvr));
            _curSelect = lastSvr;
		
		    // Old icons are removed before rebuilding, so repeated loads do not duplicate entries.
		    TransformUtil.destroyAllChild(_sGrid.transform);

            for (int i = 0, count = _svrDatas.Count; i < count; i++) {
			    GameObject svrMesObj = NGUITools.AddChild(_sGrid.gameObject, _svrIcon);
                svrMesObj.SetActive(true);
			    SvrIcon icon = new SvrIcon(svrMesObj.transform); 
			    
			    // Clicking an icon selects its server through sClick.
			    icon.click = sClick;
			    icon.update(_svrDatas[i]);
		    }
		
		    _sGrid.Reposition();
		    _svrView.ResetPosition();


            updateCurSvr();

            // A single server is chosen automatically; otherwise the start view waits for the
            // player's choice.
            if (_svrDatas.Count == 1)
            {
                setSelectSvr();
            }
            else
            {
                showObj(false, false, true, false); 
            }
        }
        else
        {
            showObj(false, false, true, false);
            _selectBtn.GetComponent<UILabel>().text = "获取服务器列表失败,点击返回退出游戏";
            UIManager.instance.showConnectLoading(false);

            MessageBoxManager.instance.addMes("获取服务器列表失败,点击确定重新加载", svrClick, null, null);
        }
    }

    /// <summary>
    /// noticeOk runs first, and the list load follows only with mobile login.
    /// </summary>
    public void loadNotice()
    {
        noticeOk();

        if (GameSetting.instance.mobileLogin)
        {
            loadSvrList(); 
        }
    }


    /// <summary>
    /// Fills the notice text, or on failure an error message that includes the request error.
    /// </summary>
    private void loadedNotice(WWW tw, object info) {
        if (string.IsNullOrEmpty(tw.error))
        {
            _content.text = tw.text;
        }
        else
        {
            _content.text = "获取公告失败,error:" + tw.error;

        }
    }

    /// <summary>
    /// Each loader is advanced by calling its update every frame while it exists.
    /// </summary>
    void Update()
    {
        if (_noticeLoader != null)
        {
            _noticeLoader.update();
        }
        if (_svrListLoader != null)
        {
            _svrListLoader.update();
        }
        if (_tankAnimator != null && _tankAnimator.isActiveAndEnabled)
        {
            // State 2 once the bar passes 0.93, otherwise state 1.
            _tankAnimator.SetInteger("state", _loadingBar.value > 0.93 ? 2 : 1);
        }
    }

    /// <summary>
    /// Choosing a server updates the start view's icon and closes the list.
    /// </summary>
    private void sClick(SvrIcon icon)
    {
        _curSelect = icon.data.sID;
        updateCurSvr();
        _svrObj.SetActive(false);
    }

    /// <summary>
    /// Linear search by sID; returns null when the list is not loaded or no entry matches.
    /// </summary>
    private SvrData getSvrData(int id)
    {
        if (_svrDatas == null)
        {
            return null;
        }

        for (int i = 0; i < _svrDatas.Count; i++)
        {
            if (_svrDatas[i].sID == id)
            {
                return _svrDatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The start view's server icon is shown and updated only when the selection resolves;
    /// otherwise it keeps its previous state.
    /// </summary>
    private void updateCurSvr()
    {
        SvrData svrData = getSvrData(_curSelect);
        if (svrData != null)
        {
            _lastIcon.tf.gameObject.SetActive(true);
            _lastIcon.update(svrData);
        }
    }

    /// <summary>
    /// Message box confirm handler: clears the loader so that loadSvrList's guard lets a new
    /// download start.
    /// </summary>
    void svrClick(int result, object info) {
        _svrListLoader = null;
        loadSvrList();
    }

    public static int compareVersion(string v1, string v2) { //v1 > v2 return >0 , v1==v2 return 0 , v1< v2 return < 0 
        return calVersionV(v1) - calVersionV(v2);
    }

    /// <summary>
    /// A null or empty version scores 0. Each part multiplies the running total by 100 before being
    /// added: "1.2.3" gives (1*100+2)*100+3 = 10203 and "1.10.0" gives 11000, so the second
    /// compares higher. Convert.ToInt32 throws on a non-numeric part.
    /// </summary>
    static int calVersionV(string v) {
        if (string.IsNullOrEmpty(v))
        {
            return 0;
        }
        string[] splited = v.Split('.');
        int result = 0;
        for (int i = 0; i < splited.Length; i++)
        {
            result *= 100;
            result += Convert.ToInt32(splited[i]);

        }
        return result;
    }

    /// <summary>
    /// Binds one server entry; the start view icon, the list header icon and each list icon all use
    /// it.
    /// </summary>
    class SvrIcon
    {
        public Transform tf;
        public UILabel num, sName;
        public UILabel[] states;
        public UISprite bg;
        public IconClick click;
        public int sid;
        public SvrData data;

        public SvrIcon(Transform t)
        {
            tf = t;
            num = TransformUtil.tryGetCompoent<UILabel>(tf, "num");
            sName = TransformUtil.tryGetCompoent<UILabel>(tf, "sName");
            bg = TransformUtil.tryGetCompoent<UISprite>(tf, "bg");
            states = TransformUtil.getChildComponentByPreName<UILabel>(t, "state");
            UIEventListener area = TransformUtil.tryGetCompoent<UIEventListener>(tf, "area");
            if (area)
            {
                area.onClick = eClick;
            }
        }

        void eClick(GameObject go) {
            if (click != null)
            {
                click(this);
            }
        }

        /// <summary>
        /// A null entry leaves the icon unchanged.
        /// </summary>
        public void update(SvrData svrData) {
            if (svrData == null)
            {
                return;
            }
            data = svrData; 
            update(data.sID, data.sID, data.sName,data.state);
        }

        /// <summary>
        /// Shows only the state label at index state - 1, so state 1 shows states[0], and a state
        /// of 0 or one beyond the labels shows none. The number and name labels are optional.
        /// </summary>
        public void update(int sID, int tnum, string name, int state)
        {
            sid = sID;
            if (num)
            {
                num.text = tnum + "区";
            }
            if (sName)
            {
                sName.text = name;
            }

            for (int i = 0; i < states.Length; i++)
            {
                states[i].gameObject.SetActive((state - 1 == i) ? true : false);
            }


        }

        public delegate void IconClick(SvrIcon icon);

    }
}
