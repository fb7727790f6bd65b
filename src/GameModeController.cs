/*
 * Boots the client and drives it through a fixed sequence of game states: preloading, login, the
 * main map and the fight phases. Awake and Start register UI types, add helper components and hook
 * SDK and resource callbacks. The resource config callback then chains level-1 loading, Lua setup
 * and JSON config setup into checkLoginSvr. After that, MVC events move the game on: login_ok,
 * enter_map_ok, enter_dungeon and the fight_* events each call changeState. changeState runs
 * exitState on the old state and enter on the new one. A change requested while another is running
 * goes into a queue that Update drains one entry per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Text;
using XLua;
using LitJson;
using static Landebex;

/// <summary>
/// Marked for stateless xLua hotfix, so Lua patches can replace its methods. The only instance is
/// published through the static instance property when Awake runs.
/// </summary>
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class GameModeController : MonoBehaviour{
		/// <summary>
		/// Logged by Awake outside the editor, so device logs show which build of this code is
		/// running.
		/// </summary>
		public static int DllVersion=61;
	/// <summary>
	/// Assigned in Awake and never cleared, so instance is null only before the first Awake.
	/// </summary>
	static GameModeController __instance=null;
	public static GameModeController instance{get{return __instance;}}
	/// <summary>
	/// True from entering NORMAL until loadedNormalMap finishes, which covers both the async and
	/// the forced scene load.
	/// </summary>
	public static bool isLoadingMap=false;
	/// <summary>
	/// Changed only by changeState and by returnLogin, which writes it directly without running
	/// exitState or enter.
	/// </summary>
	GAME_STATE _curState = GAME_STATE.INIT;
	public GAME_STATE curState{get{return _curState;}}
	/// <summary>
	/// The state before the current one. enter(FIGHTING) reads it to choose between start and
	/// resume, and loadedNormalMap reads it to tell whether the player just came back from a fight.
	/// </summary>
	GAME_STATE _lastState = GAME_STATE.INIT;
	PreLoading _preloading=null;
	GameObject _fightPreLoading=null;
	GameObject _UIRoot = null;
	SceneLoader _sceneLoader = null;
	int _nextDungeonType = 0;
	public static string loadUiAfterDng=null;//副本结束后打开的UI
	public static object loadUiAfterDngData=null;//打开UI的参数
	GameObject _uiLight=null;
	GameObject _gameLight=null;
	int _checkLogIdx=0;
	float _tmpTime = 0;
	/// <summary>
	/// FIFO queue of states requested while changeState was busy. checkNextState removes and
	/// applies one entry per Update, so a chain of nested requests settles over several frames.
	/// </summary>
	List<GAME_STATE> _changingNextState = new List<GAME_STATE>();
	/// <summary>
	/// Reentrancy guard that is set for the whole exitState/enter/dispatch sequence and cleared in
	/// a finally block.
	/// </summary>
	bool isChangingState = false;
	GAME_STATE _tempLastState;
	const string scene_main="scene_main";
	/// <summary>
	/// Set by changeNormalForce so that enter(NORMAL) loads the main scene synchronously instead of
	/// going through SceneLoader. No shown code sets it back to false.
	/// </summary>
	bool _isChangeNormalForce=false;
	/// <summary>
	/// Lets loadedNormalMap know it is the first main-map entry since startup or since returnLogin,
	/// which resets it to true.
	/// </summary>
	bool _firstEnterNormal=true;
	/// <summary>
	/// Used as the numeric threshold in isFightState and as the batch size in initJson, so changing
	/// it affects both.
	/// </summary>
	const int loginGiftLimitLv=10;
	int _loaTimeIdx = 1;
	bool isPreLoaded=false;
	EventBase _resultEvent;
	/// <summary>
	/// Runs before Start, so instance and the GameSetting component exist by the time other
	/// objects' Start methods run. The order matters: GameSetting is added and filled before
	/// gameInit, and SoundController is added before its instance is used.
	/// </summary>
	void Awake(){
		string mInfo="staticParamDic ";
		foreach (KeyValuePair<string,object> var in ParamMono.staticParamDic){  
			mInfo += var.Key+":"+var.Value+",";	
		}
		if(!Application.isEditor){
			MyLog.LogWarning(mInfo);
		}
		// The log string built above holds every key and value in ParamMono.staticParamDic and is
		// only written outside the editor.
		QualitySettings.shadowDistance = 150;
		__instance = this;
		if(!Application.isEditor){
			MyLog.LogWarning("d:"+DllVersion);
		}

		// GameSetting is filled from the param object named GameSettingInitData on this
		// GameObject; the false argument is passed through to getParamMono as it stands.
		GameSetting  settingScript = this.gameObject.AddComponent<GameSetting>();
		ParamMono.initDataFromKPData(settingScript,ParamMono.getParamMono(this.gameObject,"GameSettingInitData", false));
		gameInit ();
		Transform mobileTrans = this.transform.Find("mobile");
		if(mobileTrans!=null){
			if(mobileTrans.GetComponent<MobileControl>()==null){
				mobileTrans.gameObject.AddComponent<MobileControl>();
			}
			if(mobileTrans.GetComponent<FNSdkCallbackUnity>()==null){
				mobileTrans.gameObject.AddComponent<FNSdkCallbackUnity>();
			}
		}
		// Tries the absolute path first and then any object named AudioManager. The following
		// GetComponent call assumes one of the two lookups succeeded.
		GameObject audioObj = GameObject.Find("/GameController/AudioManager");
		if(audioObj == null){
			audioObj = GameObject.Find("AudioManager");
		}
		// SoundController is created only once. SetCamera(null) runs only on that first creation.
		if(audioObj.GetComponent<SoundController>()==null){
					audioObj.AddComponent<SoundController>();
			SoundController.instance.SetCamera(null);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Aspect ratio check. For example, 1024x768 gives 1.33, which is below 1.53, so the UIRoot
		// becomes ConstrainedOnMobiles and fits both width and height. At 1920x1080 (1.78) the
		// UIRoot keeps its scene settings.
		float ratio =(float)Screen.width/(float)Screen.height;
		if(ratio<1.53f){
			UIRoot ur = GameObject.FindObjectOfType<UIRoot>();
			if(ur){
				ur.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;
				ur.fitWidth = true;
				ur.fitHeight = true;
			}
		}
	}
	/// <summary>
	/// Increments the counter on every call and logs it with t, so successive check points can be
	/// told apart.
	/// </summary>
	void checkLog(int t){
		_checkLogIdx++;
		MyLog.LogWarning("check point " + _checkLogIdx + " t:" + t);
	}
	/// <summary>
	/// Fills ParamMono's name-to-type table so that param objects can create these components by
	/// name. The key usually matches the type name, but "TankEquipUI" maps to TankFactoryEquipUI.
	/// </summary>
	void gameInit(){
		ParamMono.pNameToAutoCreateType["TankUnlockUI"]=typeof(TankUnlockUI);
		ParamMono.pNameToAutoCreateType["TankFactoryUI"]=typeof(TankFactoryUI);
				ParamMono.pNameToAutoCreateType[typeof(UISpriteCombine).ToString()]=typeof(UISpriteCombine);
				ParamMono.pNameToAutoCreateType[typeof(TweenShake).ToString()]=typeof(TweenShake);
				ParamMono.pNameToAutoCreateType[typeof(TweenBezier).ToString()]=typeof(TweenBezier);
				ParamMono.pNameToAutoCreateType[typeof(TweenCardFlip).ToString()]=typeof(TweenCardFlip);
				ParamMono.pNameToAutoCreateType[typeof(TweenNumber).ToString()]=typeof(TweenNumber);
			 ParamMono.pNameToAutoCreateType["ResetNumNameUI"] = typeof(ResetNumNameUI);
			 ParamMono.pNameToAutoCreateType["GMConfigEditorUI"] = typeof(GMConfigEditorUI);
			 ParamMono.pNameToAutoCreateType["GameCameraAction"] = typeof(GameCameraAction);
			 ParamMono.pNameToAutoCreateType["WindowBase"] = typeof(WindowBase);
			 ParamMono.pNameToAutoCreateType["PreLoading"] = typeof(PreLoading);
			 ParamMono.pNameToAutoCreateType["LoginUI"] = typeof(LoginUI);
			 ParamMono.pNameToAutoCreateType["RoleInfoUI"] = typeof(RoleInfoUI);
			 ParamMono.pNameToAutoCreateType["FIghtPreLoading"] = typeof(FIghtPreLoading);
			 ParamMono.pNameToAutoCreateType["MainUI"] = typeof(MainUI);
			 ParamMono.pNameToAutoCreateType["FightUI"] = typeof(FightUI);
			 ParamMono.pNameToAutoCreateType["FightNumManager"] = typeof(FightNumManager);
			 ParamMono.pNameToAutoCreateType["DialogUI"] = typeof(DialogUI);
			 ParamMono.pNameToAutoCreateType["DebugPanel"] = typeof(DebugPanel);
			 ParamMono.pNameToAutoCreateType["ChatSetting"] = typeof(ChatSetting);
			 ParamMono.pNameToAutoCreateType["ChatUIParent"] = typeof(ChatUIParent);
			 ParamMono.pNameToAutoCreateType["TweenListShow"] = typeof(TweenListShow);
			 ParamMono.pNameToAutoCreateType["LoadingUI"] = typeof(LoadingUI);
			 ParamMono.pNameToAutoCreateType["MesLoadingUI"] = typeof(MesLoadingUI);
			 ParamMono.pNameToAutoCreateType["StartNumShow"] = typeof(StartNumShow);
			 ParamMono.pNameToAutoCreateType["NGUILabelHyperText"] = typeof(NGUILabelHyperText);
			 ParamMono.pNameToAutoCreateType["PlayerMoveInByRange"] = typeof(PlayerMoveInByRange);
			 ParamMono.pNameToAutoCreateType["RichText"] = typeof(RichText);
			 ParamMono.pNameToAutoCreateType["AutoHide"] = typeof(AutoHide);
			 ParamMono.pNameToAutoCreateType["DebugUI"] = typeof(DebugUI);
			 ParamMono.pNameToAutoCreateType["WarfareResultMineUI"] = typeof(WarfareResultMineUI);
			 ParamMono.pNameToAutoCreateType["WarfareResultUI"] = typeof(WarfareResultUI);
			 ParamMono.pNameToAutoCreateType["ObjMethDebug"] = typeof(ObjMethDebug);
			 ParamMono.pNameToAutoCreateType["NewFriendUI"] = typeof(NewFriendUI);
			 ParamMono.pNameToAutoCreateType["MainUIMallView"] = typeof(MainUIMallView);
			 ParamMono.pNameToAutoCreateType["MainUIRankView"] = typeof(MainUIRankView);
			 ParamMono.pNameToAutoCreateType["VisitorViewUI"] = typeof(VisitorViewUI);
			 ParamMono.pNameToAutoCreateType["MilitaryRankUI"] = typeof(MilitaryRankUI);
			 ParamMono.pNameToAutoCreateType["OccupyResultView"] = typeof(OccupyResultView);
            ParamMono.pNameToAutoCreateType["StoreUI"] = typeof(StoreUI);
            ParamMono.pNameToAutoCreateType["AchievementUI"] = typeof(AchievementUI);
            ParamMono.pNameToAutoCreateType["ShareUI"] = typeof(ShareUI);
            ParamMono.pNameToAutoCreateType["SigninAwardUI"] = typeof(SigninAwardUI);
            ParamMono.pNameToAutoCreateType["NoviceTeachingUI"] = typeof(NoviceTeachingUI);
            ParamMono.pNameToAutoCreateType["NoticeUI"] = typeof(NoticeUI);
            ParamMono.pNameToAutoCreateType["Joystick"] = typeof(Joystick);
            ParamMono.pNameToAutoCreateType["WarSystemUI"] = typeof(WarSystemUI);
            ParamMono.pNameToAutoCreateType["HighLadderResultUI"] = typeof(HighLadderResultUI);
            ParamMono.pNameToAutoCreateType["GamePKShowUI"] = typeof(GamePKShowUI);
            ParamMono.pNameToAutoCreateType["GMCodeUI"] = typeof(GMCodeUI);
            ParamMono.pNameToAutoCreateType["AwardOfferUI"] = typeof(AwardOfferUI);
            ParamMono.pNameToAutoCreateType["BagUI"] = typeof(BagUI);
            ParamMono.pNameToAutoCreateType["MilitaryRankUpShow"] = typeof(MilitaryRankUpShow);
            ParamMono.pNameToAutoCreateType["HandbookUI"] = typeof(HandbookUI);
            ParamMono.pNameToAutoCreateType["TreeLineView"] = typeof(TreeLineView);
            ParamMono.pNameToAutoCreateType["TankEquipUI"] = typeof(TankFactoryEquipUI);
            ParamMono.pNameToAutoCreateType["MailUI"] = typeof(MailUI);
			ParamMono.pNameToAutoCreateType["UISetGameConfig"]=typeof(UISetGameConfig);
		// Every UIButton click goes to clickCallBack. Every NGUI AddChild goes to
		// nguiaddChildHandler, which sets up ParamMono data on the new child. The "getRes" param
		// delegate resolves resources through getResParam.
		EventDelegate.Add(UIButton.everyClick,clickCallBack);
		NGUITools.addChildCallBack = nguiaddChildHandler;
		ParamMono.paramDelegateDic.Add("getRes",getResParam);
		
		ZipUtil.initUtil();
	}
	/// <summary>
	/// Called from releasePreResFinish once level-1 resources are loaded. Any exception is logged
	/// and swallowed, and initedLua runs either way.
	/// </summary>
	void gameInitLua(){
		try{
				// One LuaEnv is shared. An existing MyLuaBehaviour.libLuaMan is reused, otherwise
				// a new one is created, and the result is written back so both holders point to
				// the same environment.
				if(MyLuaBehaviour.libLuaMan!=null)
				{
					MyLuaManager.instance.luaMan=MyLuaBehaviour.libLuaMan;
				}else{
					MyLuaManager.instance.luaMan = new LuaEnv();
				}
				MyLuaBehaviour.libLuaMan = MyLuaManager.instance.luaMan;
				// The loader is registered before lua_lib runs, so any require inside the library
				// is resolved through loadLuaBytesRes.
				MyLuaManager.instance.luaMan.AddLoader(loadLuaBytesRes);
				TextAsset libAse = getResParam("lua_lib.lua.txt") as TextAsset;
				if(libAse!=null){
					string libStrScript = libAse.text;
					MyLuaManager.instance.luaMan.DoString(libStrScript, "chunk", null);
					// Reading mylua_version confirms the library chunk defined its globals; the
					// value itself is not used.
					object o = MyLuaManager.instance.getLuaVar("mylua_version");
				}else{
					MyLog.LogWarning("lua libtxt is null");
				}
		}catch(Exception e){
			MyLog.LogExption(e);
		}
		initedLua();
	}
	void initedLua(){
	}
	/// <summary>
	/// Runs for every NGUITools.AddChild. A null child is ignored.
	/// </summary>
	void nguiaddChildHandler(GameObject go,GameObject parent){
		if(go != null){
			TransformUtil.initAllParamMono(go);
		}
	}
	/// <summary>
	/// Resolves a file name to a loaded asset by its name without the extension. Once ResManager's
	/// config is ready, the lookup goes through ResManager. Before that, it falls back to the
	/// AssetBundle stored under "akbundle" in ParamMono.staticParamDic. p must be a string, because
	/// it is cast directly.
	/// </summary>
	static object getResParam(object p){
		object r = null;
		string fName = (string)p;
		string sName = Path.GetFileNameWithoutExtension(fName);
		string fileExt = Path.GetExtension((string)p);
		if(ResManager.instance.initedConfig){
			r = ResManager.instance.getRes(sName);
		}else{
			// Before the resource config is ready, "akbundle" is the only source. If it is absent,
			// r stays null, and the warning is logged only on mobile.
			if(ParamMono.staticParamDic.ContainsKey("akbundle")){
				AssetBundle bundle = ParamMono.staticParamDic["akbundle"] as AssetBundle;
				if(bundle!=null){
					r = bundle.LoadAsset(sName);
				}else{
					MyLog.LogWarning("akbundle is null");
				}
			}else{
				if(Application.isMobilePlatform){
					MyLog.LogWarning("parammono not contain akbundle");
				}
			}
		}
		if(r==null){
			MyLog.LogWarning("getResParam null name:"+p);
		}
		return r;
	}
	/// <summary>
	/// xLua custom loader. The name is normalised to end in .lua and written back through ref, and
	/// the bytes are read from a TextAsset named with an extra .txt. For example, require "battle"
	/// becomes "battle.lua" and then "battle.lua.txt"; getResParam strips only the last extension,
	/// so it looks up the resource "battle.lua".
	/// </summary>
	static byte[] loadLuaBytesRes(ref string resname){
		if(!resname.EndsWith(".lua")){
			resname +=".lua";
		}
		Byte[] strBuff =null; 
		if(strBuff==null){
			// The .txt suffix gives getResParam an extension to remove, so the asset name keeps
			// its .lua part.
			string fName = resname+".txt";
			object res = getResParam(fName);
			if(res!=null){
				TextAsset txtAsset = res as TextAsset;			
				if(txtAsset != null){
					strBuff = txtAsset.bytes;
			}

			}
		}
		// Returns null when the asset is missing or is not a TextAsset.
		if(strBuff==null)
		{
			MyLog.LogWarning("load lua byte fail res:"+resname);
		}
		return strBuff;
	}		
	/// <summary>
	/// Plays the click sound only for buttons that have clickSound set, and only after
	/// GameResUpdateMan reports the preloaded resources as released. Clicks during early loading
	/// make no sound.
	/// </summary>
	private void clickCallBack(){
    	if(UIButton.current!=null && UIButton.current.clickSound && GameResUpdateMan.instance.realeasedPreRes){
    		SoundController.instance.playUI("sound_click");
    	}
	}
	/// <summary>
	/// Plays the sound only when the toggle is being switched on.
	/// </summary>
	private void clickTogCallBack(){
		if(UIToggle.current!=null && UIToggle.current.value && GameResUpdateMan.instance.realeasedPreRes){
			SoundController.instance.playUI("sound_click");
		}
	}
	// Use this for initialization
	void Start () {
		// The controller and the "UI" root survive scene loads, because the game switches scenes
		// (scene_main, scene_none, fight scenes) while keeping this object alive.
		try{
			Application.runInBackground=true;
			DontDestroyOnLoad(this.gameObject);
			_UIRoot = GameObject.Find("UI");
			DontDestroyOnLoad(_UIRoot);
			// resManagerInitConfigOK is the entry point of the whole startup chain and runs once
			// GameResUpdateMan has loaded its resource config.
			GameResUpdateMan.instance.initConfigCallback+=resManagerInitConfigOK;
			if(transform.Find("uiLight")!=null){
				_uiLight = transform.Find("uiLight").gameObject;
			}
			if(transform.Find("gameLight")!=null){
				_gameLight = transform.Find("gameLight").gameObject;
			}
			if(_fightPreLoading){
				_fightPreLoading.SetActive(false);
			}
			// HandlerRegister.register() runs here, after SceneLoader exists and before SDK
			// initialisation.
			_sceneLoader = new SceneLoader();
				HandlerRegister.register();

			// In the editor, the SDK init callback is called directly with a fixed platform-0
			// payload. On devices, the real SDK init is started instead.
			if(Application.isEditor){
				FNSdkCallbackUnity.Instance.FnSdkInitOK("{\"platform\":\"0\",\"device\":\"pc editor\"}"+FNSdkCallbackUnity.SeparatorChar+"{\"rawFnPid\":\"0\"}"); 
			}else{
				FNSdk.Instance().initFnSdk();
			}
			// PlayerPrefs key skipallguid: 0 or absent means guides are shown, and any other value
			// skips them all.
			int stopGuid = PlayerPrefs.GetInt("skipallguid",0);
			GameSetting.instance.skipAllGuid = (stopGuid==0)?false:true;
		}catch(Exception e){
			MyLog.LogExption(e);
		}
	}
	void OnDestroy () {  
    }
    void OnDisable () {  
    }
    void OnApplicationQuit()  
    {  
        NetManager.instance.close();  
    }  
    void OnApplicationPause(){ 
    }
	/// <summary>
	/// Ticks every manager once per frame in a fixed order. An exception from any of them is logged
	/// and the remaining ticks are skipped for that frame.
	/// </summary>
	void Update () {
		try{
			LoginControl.instance.update();
			NetManager.instance.update();
	       	TimerUtil.instance.update(Time.deltaTime);
	       	ResManager.instance.update();
	       	IconMananger.instance.update();
			ThreadSyncUtil.update();
			StartCoroutineFunObj.update();
			PoolObjManager.update();
			UISortManager.instance.update();
			// If the SceneLoader is missing, it is recreated, and ticking resumes the next frame.
			if(_sceneLoader==null){
				MyLog.LogWarning("sceneloader is null");
				_sceneLoader = new SceneLoader();
			}else{
				_sceneLoader.update();
			}
			// The dungeon scene is updated only in these five fight states. FIGHT_END and the
			// non-fight states do not tick it.
			if(_curState == GAME_STATE.FIGHT_READY || _curState == GAME_STATE.FIGHTING || _curState==GAME_STATE.FIGHT_READY_END ||
				_curState == GAME_STATE.FIGHTING_STOP  
			   || _curState == GAME_STATE.FIGHT_LOADING){
				DungeonSceneMan.instance.update();
			}
			if(Input.GetKeyUp(KeyCode.Escape)){
					showQuitBox();
			}
		}catch(Exception e){
			MyLog.LogWarning(e+":"+e.Message+"  stack:"+e.StackTrace);
			MyLog.LogExption(e);
		}
		// Outside the try block, so queued state changes are still applied on frames where a
		// manager threw.
		checkNextState();
	}
	/// <summary>
	/// On mobile, or when mobileLogin is set, the SDK's own exit dialog is shown. Otherwise the
	/// quit prompt appears only before login, so Escape does nothing once the player is logged in
	/// on desktop.
	/// </summary>
	private void showQuitBox(){
		if(GameSetting.instance.mobileLogin || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			FNSdk.Instance().ShowExitDialog();
			return;
		}
		   if(!LoginControl.instance.isLogined){
				MyLog.LogWarning("show quit box");
				MessageBoxManager.instance.clearMes();
				MessageBoxManager.instance.setMode(2);
				MessageBoxManager.instance.addMes(UIUtil.getLanguageTip(67),quitClickHandler,null,new int[]{0,1});
		}
	}
	//退出
	private void quitClickHandler(int result,object par){
		// Result 0 is the first of the two buttons passed to addMes; any other result leaves the
		// game running.
		if(result == 0){
			Application.Quit();
		}
	}
	/// <summary>
	/// Startup step one. It unloads the "pre" bundle and takes over the preloading UI that
	/// GameResUpdateMan created. It switches to PRELOADING and starts the level-1 load queue, whose
	/// progress goes to preProcessHanlder and whose completion goes to preLoadedHandler.
	/// </summary>
	private void resManagerInitConfigOK(){
		ResManager.instance.unLoadBoundle("pre");
		_preloading = GameResUpdateMan.instance._preloadingUI;
		changeState(GAME_STATE.PRELOADING);
		_preloading._loadingMes.text = "加载游戏资源";
		_preloading.showObj(true,false,false,false);
		_preloading.loadNotice();
		_tmpTime = Time.realtimeSinceStartup;
		FNSdk.Instance().sendTbEventLog(201);
		// The "-debugui" launch option turns on the debug UI, which initJsonFinish adds.
		List<string> optionList  = new List<string>(GameResUpdateMan.instance.gameInfo.option);
		GameData.debugui = optionList.Contains("-debugui");
		ResManager.instance.loadQueueByLevel(1,preLoadedHandler,null,preProcessHanlder);
		try{
			// The toggle click sound is hooked only when reflection finds a public field named
			// everyClick on UIToggle. Any failure is logged and startup continues.
			FieldInfo argInfo = typeof(UIToggle).GetField("everyClick");
			if(argInfo!= null){
				EventDelegate.Add(UIToggle.everyClick,clickTogCallBack);
			}
		}catch(Exception e){
			MyLog.LogExption(e);
		}
	}
	/// <summary>
	/// Reports queue progress as step 6 of GameResUpdateMan's progress display; totalProcess is
	/// passed through unchanged.
	/// </summary>
	private void preProcessHanlder(float totalProcess,object info){
		_preloading._loadingMes.text = "加载中";
		GameResUpdateMan.instance.setUpProcess(6,totalProcess);
	}
	/// <summary>
	/// Runs exitState(old), sets _curState, runs enter(new), forces a GC and dispatches
	/// game_mode_change with the old and new values. Asking for the current state does nothing. A
	/// request made during another change, for example enter(FIGHT_READY) asking for FIGHTING, is
	/// queued and applied in a later Update.
	/// </summary>
	public void changeState(GAME_STATE state){
		
		if(state==_curState){
			return;
		}
		// The same-state check above compares only with _curState and not with queued entries, so
		// one state can appear in the queue more than once.
		if(isChangingState){
			MyLog.LogWarning("call change game state when changing state, last:"+_lastState+" cur:"+
				             _curState+" call:"+state);
			_changingNextState.Add(state);
			return; 
		}else{
			isChangingState = true;
		}
		// _lastState is updated before exitState runs, so exit and enter handlers both see the
		// previous state in _lastState.
		_lastState = _curState;
		_tempLastState = _lastState;
		try{
		exitState(_tempLastState);
		_curState = state;
		enter(state);
		System.GC.Collect();
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("game_mode_change",new string[]{"old","new"},new object[]{_tempLastState,state}));
		}finally{
			isChangingState=false;
		}
	}
	/// <summary>
	/// Applies at most one queued state per frame, in the order the requests were made.
	/// </summary>
	private void checkNextState(){
		if(_changingNextState.Count>0){
			GAME_STATE g = _changingNextState[0];
			_changingNextState.RemoveAt(0);
			this.changeState(g);
		}
	}
	/// <summary>
	/// Sets the force flag before changing state, so enter(NORMAL) takes the synchronous LoadScene
	/// path. If the current state is already NORMAL, only the flag changes.
	/// </summary>
	public void changeNormalForce(){
		_isChangeNormalForce = true;
		changeState(GAME_STATE.NORMAL);
		MyLog.LogWarning("enter noram force !");
	}
	/// <summary>
	/// Undoes what enter set up for the state being left: it removes the event listeners added in
	/// enter and hides that state's UI. States with no case need no cleanup.
	/// </summary>
	private void exitState(GAME_STATE state){
		switch(state){
			case GAME_STATE.LOGIN:
				UIManager.instance.closeWindow("pre_ui_login");
				MvcEventDispatcher.instance.removeEventListener("login_ok",loginOKHandler);
				break;
			case GAME_STATE.PRELOADING:
				if(_preloading){
					NGUITools.SetActive(_preloading.gameObject,false);
				}
				break;
			case GAME_STATE.NORMAL:
				if(UIManager.instance.mainUI != null){
					NGUITools.SetActive(UIManager.instance.mainUI.gameObject,false);
                    NGUITools.SetActive(UIManager.instance.chatUIMain.gameObject, false);
				}
				MessageBoxManager.instance.clearMesAndHide();
				if(UIManager.instance.mainUI != null){
					UIManager.instance.mainUI.baoxiangUI.clear();
				}
				MvcEventDispatcher.instance.dispatch(new EventBase("chat_close"));
				if(_uiLight){
					_uiLight.SetActive(false);
				}

				ToolTipManager.instance.resetUIState();
				GameResUpdateMan.instance.checkShouldUpdateGame(false);
				break;
			case GAME_STATE.FIGHTING:
				MvcEventDispatcher.instance.removeEventListener("fight_result",fightResultHandler);
				MvcEventDispatcher.instance.removeEventListener("fight_stop",fightStopHandler);
				MvcEventDispatcher.instance.removeEventListener("fight_quit",fightQuitHandler);
				NGUITools.SetActive(DungeonSceneMan.instance.fightUI.gameObject,false);
				NGUITools.SetActive(DungeonSceneMan.instance.fightNum.gameObject,false);
				break;
			case GAME_STATE.FIGHTING_STOP:
				MvcEventDispatcher.instance.removeEventListener("fight_quit",fightQuitHandler);
				MvcEventDispatcher.instance.removeEventListener("fight_continue",fightContinueHandler);
				break;
			case GAME_STATE.FIGHT_LOADING:
				NGUITools.SetActive(_fightPreLoading,false);
				break;
			case GAME_STATE.FIGHT_READY_END: 
				MvcEventDispatcher.instance.removeEventListener("fight_ready_end_finish",readyEndFinishHandler);
				break;
			case GAME_STATE.FIGHT_END:
				ToolTipManager.instance.resetUIState();
				MvcEventDispatcher.instance.removeEventListener("fight_end_finish",fightEndFinishHandler);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Sets up the new state: UI, event listeners and scene loads. Every listener added here should
	/// have a matching removal in exitState or in the handler itself, or it will fire again on the
	/// next visit.
	/// </summary>
	private void enter(GAME_STATE state){
		switch(state){
			case GAME_STATE.LOGIN:
				UIManager.instance.loadWindow("pre_ui_login");
				MvcEventDispatcher.instance.addEventListener("login_ok",loginOKHandler);
				break;
			case GAME_STATE.NORMAL:
				// The main map is always reached through a load. The fight preloading screen is
				// shown first and hidden by loadedNormalMap.
				DungeonSceneMan.instance.cleanMap();
				ResManager.instance.removeResCacheByUnload(11);
				isLoadingMap=true;
				_fightPreLoading.SetActive(true);
				_fightPreLoading.GetComponent<FIghtPreLoading>().updateUI();
				// Fight resources are cleaned only when the previous state counts as a fight state
				// under isFightState.
				if(isFightState(_lastState)){
					FightUtil.cleanFightResAndData();
				}
				// Forced path: the scene loads synchronously and loadedNormalMap runs right away.
				// The normal path waits for SceneLoader's callback in a later frame.
				if(_isChangeNormalForce){
					SceneManager.LoadScene(scene_main);
					loadedNormalMap();
				}else{
					_sceneLoader.loadScene(scene_main,loadedNormalMap);
				}
				
				break;
			// FIGHT_READY is a pass-through state. It prepares the dungeon with _nextDungeonType
			// and then requests FIGHTING, which is queued because this change is still running.
			case GAME_STATE.FIGHT_READY:
				MvcEventDispatcher.instance.addEventListener("fight_net_disconect",fightDisconnectHandler);
				
				SoundController.instance.stopBGPlay();
				DungeonSceneMan.instance.ready(_nextDungeonType);
				if(_gameLight!=null){
					_gameLight.SetActive(true);
				}
				changeState(GAME_STATE.FIGHTING);
				break;
			case GAME_STATE.FIGHTING:
				// Coming back from a pause resumes the running dungeon; coming from any other
				// state starts it.
				if(_lastState!=GAME_STATE.FIGHTING_STOP)
					DungeonSceneMan.instance.start();
				else
					DungeonSceneMan.instance.resumeGame();
				NGUITools.SetActive(DungeonSceneMan.instance.fightNum.gameObject,true);
				MvcEventDispatcher.instance.addEventListener("fight_result",fightResultHandler);
				MvcEventDispatcher.instance.addEventListener("fight_quit",fightQuitHandler);
				MvcEventDispatcher.instance.addEventListener("fight_stop",fightStopHandler);
				// The map background track is chosen cyclically. For example, with p4 = "a,b,c"
				// and fightMapId 5, the index is (5-1) % 3 = 1, so "b" plays. fightMapId 0 would
				// give a negative index.
				CommonConfig cfg = GameData.itn.cfg.getCommonConfig(37);
				string[] mapBgSounds = cfg.p4.Split(',');
				int bgIdx = TeamDungeonController.instance.fightMapId-1;
				bgIdx =bgIdx % mapBgSounds.Length;
				SoundController.instance.playBG(mapBgSounds[bgIdx],true);
				break;
			case GAME_STATE.FIGHTING_STOP:
				DungeonSceneMan.instance.pauseGame();
				MvcEventDispatcher.instance.addEventListener("fight_quit",fightQuitHandler);
				MvcEventDispatcher.instance.addEventListener("fight_continue",fightContinueHandler);
				break;
			case GAME_STATE.FIGHT_READY_END:
				NGUITools.SetActive(DungeonSceneMan.instance.fightUI.gameObject,false);
				MvcEventDispatcher.instance.addEventListener("fight_ready_end_finish",readyEndFinishHandler);
				
				break;
			case GAME_STATE.FIGHT_END:
				NGUITools.SetActive(DungeonSceneMan.instance.fightUI.gameObject,false);
				NGUITools.SetActive(DungeonSceneMan.instance.fightNum.gameObject,false);
				MvcEventDispatcher.instance.addEventListener("fight_end_finish",fightEndFinishHandler);
				break;
			// Stores the current exp as oldExp before the fight, and loads scene_none so the
			// previous map is released while the loading screen shows.
			case GAME_STATE.FIGHT_LOADING:
				GameData.itn.mp.oldExp = GameData.itn.mp.exp;
				SceneManager.LoadScene("scene_none");
				System.GC.Collect();
				UIManager.instance.closeAllWindow();
				NGUITools.SetActive(_fightPreLoading,true);
				_fightPreLoading.GetComponent<FIghtPreLoading>().updateUI();
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Called when the main scene finishes loading. It hides the loading screen, listens for the
	/// one-shot enter_test and enter_dungeon events, and rebuilds the main UI and chat. It then
	/// runs the checks that depend on _lastState.
	/// </summary>
	void loadedNormalMap(){
		if(_fightPreLoading){
			_fightPreLoading.SetActive(false);
		}
		// The first-entry flag is captured before it is cleared, so the notice window check at the
		// end still sees it.
		bool isFirstEnterMap=_firstEnterNormal;
		_firstEnterNormal=false;
		isLoadingMap=false;
		
		MvcEventDispatcher.instance.addEventListener("enter_test",enterTestHandler);
		MvcEventDispatcher.instance.addEventListener("enter_dungeon",enterDungeonHandler);
		GainItemManager.instance.mode = 2;
		MessageBoxManager.instance.setMode(2);	
		UIManager.instance.initMainUI();
		NGUITools.SetActive(UIManager.instance.mainUI.gameObject,true);
		UIManager.instance.mainUI.updateByModle();
		NGUITools.SetActive(UIManager.instance.chatUIMain.gameObject, true);
		UIManager.instance.chatUIMain._minichat.gameObject.SetActive(true);
		UIManager.instance.chatUIMain.updateByMoble();
		if(PlayerProtoHandler.isNeedNewName){
			PlayerProtoHandler.openChangeNameUI();
			PlayerProtoHandler.isNeedNewName=false;
		}
		if(_uiLight!=null){
			_uiLight.SetActive(true);
		}
		MvcEventDispatcher.instance.removeEventListener("fight_net_disconect",fightDisconnectHandler);
		
		
		// After a fight, the UI queued in loadUiAfterDng opens, unless a guide has already
		// started.
		if(_lastState == GAME_STATE.FIGHTING || _lastState == GAME_STATE.FIGHT_END || _lastState == GAME_STATE.FIGHTING_STOP){
			if(!PlayerProtoHandler.isGuidStart){
				openUIAfterDng();
			}
		}
		if(_lastState == GAME_STATE.FIGHT_END && MilitaryRankUpShow.data != null){
			UIManager.instance.loadWindow("pre_ui_military_rank_up_show", MilitaryRankUpShow.data);
		}
		// While a rename is still pending, the guide check is skipped and isGuidStart keeps its
		// previous value.
		if(!PlayerProtoHandler.isNeedNewName){
			PlayerProtoHandler.isGuidStart = GuidControl.instance.checkGuid(false);
		}

		GameResUpdateMan.instance.checkShouldUpdateGame(true);
		string sound = "sound_main_1";
		SoundController.instance.playBG(sound,true);
		Time.timeScale = 1;
		// The notice window opens only on the first map entry of a session, for mobile login, and
		// after guide 2 is finished.
		if(isFirstEnterMap && GameSetting.instance.mobileLogin && GuidControl.instance.finishedGuid2){
			UIManager.instance.loadWindow("pre_ui_notice_ui");
		}
		CommandAfterFightToMain.instance.execute();
		TankUnlockUI.checkOpen();
		MvcEventDispatcher.instance.dispatch(new EventBase("enter_main_map"));
		// A team-dungeon can-join message stored before login is replayed once here and then
		// cleared.
		if(TeamDungeonProtoHandler.canJoinProtoBeforeLogin!=null){
			TeamDungeonProtoHandler.canjoin(TeamDungeonProtoHandler.canJoinProtoBeforeLogin);
			TeamDungeonProtoHandler.canJoinProtoBeforeLogin=null;
		}
	}
	/// <summary>
	/// Fight states are those whose enum value is at least loginGiftLimitLv (10), so the enum order
	/// decides which states count.
	/// </summary>
	public bool isFightState(GAME_STATE state){
		return (int)state>=loginGiftLimitLv;
	}
	public bool isNormalState(GAME_STATE state){
		return state==GAME_STATE.NORMAL;
	}
	/// <summary>
	/// Level-1 load finished. It reports step 6 as complete and moves on to Lua and config setup.
	/// </summary>
	private void preLoadedHandler(Dictionary<string,System.Object> r,System.Object info){
		_tmpTime = Time.realtimeSinceStartup;
		FNSdk.Instance().sendTbEventLog(202);
		GameResUpdateMan.instance.setUpProcess(6,1);
		releasePreResFinish(null);
		return;
	}
	/// <summary>
	/// Lua must be ready before initJson, which runs as a coroutine and calls initJsonFinish when
	/// done.
	/// </summary>
	private void releasePreResFinish(object info){
		gameInitLua();
		logSinceTime();
		StartCoroutineFunObj.starFuncStatic(initJson(),initJsonFinish,null);
	}
	/// <summary>
	/// Initialises game configs one JSON at a time and yields a frame every 10 items to keep the
	/// loading screen responsive. Progress is idx/configCount. For example, with 40 configs and idx
	/// 10, step 7 reports 0.25.
	/// </summary>
	IEnumerator initJson(){
		int idx = 0;
		float configCount;
			configCount = GameData.itn.cfg.loadAndInitGameConfig(1);
		yield return 0;
		bool finish = false;
		while(!finish){
			_preloading._loadingMes.text = "初始化"+idx;
				finish = GameData.itn.cfg.initNextJson();
			idx++;
			GameResUpdateMan.instance.setUpProcess(7,idx/configCount);
			if(idx%loginGiftLimitLv==0){
				yield return 0;
			}
		}
		yield return 1;
	}
	/// <summary>
	/// Final step of startup. It creates the fight preloading screen, unloads the "config" bundle
	/// and initialises the UI managers. It sets isPreLoaded and then tries to log in.
	/// </summary>
	void initJsonFinish(object info){
		GameResUpdateMan.instance.realeasedPreRes = true;
		FNSdk.Instance().sendTbEventLog(203);
		GameResUpdateMan.instance.bindAtlasTexture();
		GameObject fPfab= null;
		// A preloading prefab stored in staticParamDic takes priority over the ResManager resource
		// pre_ui_pre_fightPreloading.
		if(ParamMono.staticParamDic.ContainsKey("pre_ui_pre_preloading_gen")){
			fPfab= ParamMono.staticParamDic["pre_ui_pre_preloading_gen"] as GameObject;
			MyLog.LogWarning("staticParamDic pre_ui_pre_preloading_gen");
		}
		if(fPfab==null){
			fPfab = ResManager.instance.getRes("pre_ui_pre_fightPreloading") as GameObject;
		}
		_fightPreLoading = NGUITools.AddChild(UIManager.instance.uiParent,fPfab);
		_fightPreLoading.SetActive(false);
		UIManager.instance.fightLoading = _fightPreLoading;
		ResManager.instance.unLoadBoundle("config");

		UIManager.instance.initUI();
		GainItemManager.instance.initUI();
		MessageBoxManager.instance.initUI();
		ToolTipManager.instance.initUI();
		IconMananger.instance.initAtlas();
		UIUtil.setMobileNotify();
		// Frame-rate setup is skipped in the Windows editor; the config entry read here is not
		// used afterwards.
		if(Application.platform != RuntimePlatform.WindowsEditor){
		CommonConfig cfgCommon = GameData.itn.cfg.getCommonConfig(14);
		initGameConfig();		}
		// The network send timeout comes from the p5 field of common config 57.
		NetManager.instance.sendProtoTimeOut = GameData.itn.cfg.getCommonConfig(57).p5;
		//初始化调试器
		if(GameData.debugui){
			NGUITools.AddChild(_UIRoot,ResManager.instance.getRes("pre_ui_debug_ui") as GameObject);
		}
		// Must be set before checkLoginSvr, which returns immediately while it is false.
		isPreLoaded=true;
		checkLoginSvr();
		
	}
	
	/// <summary>
	/// Reads the frame rate from PlayerPrefs key targetFrameRate, defaulting to 45.
	/// </summary>
	private void initGameConfig(){
		Application.targetFrameRate =PlayerPrefs.GetInt("targetFrameRate",45);
		int intOption =PlayerPrefs.GetInt("targetFrameRate",Application.targetFrameRate);
	}
	/// <summary>
	/// Called from both initJsonFinish and sdkLoginOK, so login proceeds only after both preloading
	/// and, where needed, SDK login have finished. Each gate returns early and waits for the other
	/// path to call this again.
	/// </summary>
	public void checkLoginSvr(){
		if(!isPreLoaded){
			return;
		}
		if(!LoginControl.instance.selectedSvr && GameSetting.instance.mobileLogin){
			return;
		}
		if(Application.isMobilePlatform && !LoginControl.instance.sdkLogined && GameSetting.instance.mobileLogin){
			_preloading._loadingMes.text = "登录验证中";
			return;
		}
		_preloading._loadingMes.text = "登录服务器中";
		_preloading.setBarProcess(1,false);
		// In the editor, or without mobile login, the game shows the local login window through
		// the LOGIN state. Otherwise it logs the server choice with the SDK and sends the login
		// request directly.
		if(Application.isEditor || !GameSetting.instance.mobileLogin){
			_preloading.gameObject.SetActive(false);
			changeState(GAME_STATE.LOGIN);
		}else{
			FNSdk.Instance().LogSelectServer("1",GameData.itn.mp.sdkUserInfo.uName,GameData.itn.svrData.sID+"");
			LoginControl.instance.sendLogin();
		}
	}
	/// <summary>
	/// Resets the session to the server list. Outside the Windows editor, it does nothing unless a
	/// kick is in progress or the SDK login is still active. It sets _curState directly, so
	/// exitState and enter do not run and no game_mode_change event is sent.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	public void returnLogin(string msg){
		MyLog.LogWarning("returnLogin "+msg);
		if(!LoginControl.instance.isKicking && !LoginControl.instance.sdkLogined && Application.platform != RuntimePlatform.WindowsEditor){
			return;
		}
		_curState = GAME_STATE.PRELOADING;
		_lastState = GAME_STATE.INIT;
		_firstEnterNormal = true;
		LoginControl.instance.isNewRoleCreated = false;
		// A return caused by a fresh SDK login ("sdklogined") keeps sdkLogined true, so the player
		// does not have to authenticate again.
		if(msg != "sdklogined"){
			LoginControl.instance.sdkLogined = false;
		}
		LoginControl.instance.selectedSvr = false;
		LoginControl.instance.initedDataFromSvr = false;
		LoginControl.instance.needRoleCreate = false;
		SceneManager.LoadScene("scene_none");
		UIManager.instance.closeAllWindow();
		if(UIManager.instance.fightLoading!=null){
			UIManager.instance.fightLoading.SetActive(false);
		}
		if(UIManager.instance.mainUI!=null){
			UIManager.instance.mainUI.gameObject.SetActive(false);
		}
		if(DungeonSceneMan.instance.fightUI!=null){
			DungeonSceneMan.instance.fightUI.gameObject.SetActive(false);
		}
		GameData.itn.reLogin();
		NetManager.instance.close();
		GuidControl.instance.reLogin();
		SoundController.instance.stopBGPlay();
		LoginControl.instance.returnLogin();
		// The existing preloading UI is reused when possible. Otherwise the "pre" bundle is loaded
		// again and returnLoginLoadedHndler3 rebuilds the UI.
		if(_preloading!=null){
			_preloading.gameObject.SetActive(true);
			_preloading.loadSvrList();
			_preloading.showObj(false,false,true,false);
		}else{
			BundleInfo preBundleInfo = ResManager.instance.getBundleConfig("pre");
			ResManager.instance.loadBundl(preBundleInfo,returnLoginLoadedHndler3,null,null,true);
		}
	}
	/// <summary>
	/// Recreates the preloading UI from the reloaded "pre" bundle and registers it with
	/// GameResUpdateMan and this controller. The bundle is then unloaded with false, so the created
	/// objects stay alive. On a load error it only logs.
	/// </summary>
	private void returnLoginLoadedHndler3(CallbackLoader.CallBackLoaderInfo loadInfo,object info){
		if(!string.IsNullOrEmpty(loadInfo.error)){
			MyLog.LogError("load bundle error:"+loadInfo.error);
			return;
		}
		AssetBundle preBundle = loadInfo.resObj as AssetBundle;
		GameObject preloadingPfab = ResManager.instance.getRes("pre_ui_pre_preloading") as GameObject;
		GameObject preloadingObj = NGUITools.AddChild(UIManager.instance.uiParent,preloadingPfab);
		PreLoading preloading = preloadingObj.GetComponent<PreLoading>();
		preloading.showObj(false,false,true,false);
		GameResUpdateMan.instance._preloadingUI = preloading;
		_preloading = preloading;
		if(preBundle!=null){
			ResManager.instance.unLoadBoundle(preBundle,false);
		}
		preloading.loadSvrList();
	}
	/// <summary>
	/// Only on mobile: passes the focus flag to LoginControl.
	/// </summary>
	void OnApplicationFocus(bool isFocus) {
		if(Application.isMobilePlatform){
			MyLog.LogWarning("app focus " + isFocus);
			LoginControl.instance.applicationFocus = isFocus;
		}
	}
	private float _focusTime = 0;
	/// <summary>
	/// Handles focus messages sent as strings. "false" records the time focus was lost. Any other
	/// value measures the time away, and if it exceeds the timeout, the network connection closes
	/// while in NORMAL or FIGHTING. For example, with the default 60 s, 90 s away closes it.
	/// </summary>
	void OnMobileFocus(string mes) {
		if(Application.isMobilePlatform){
			MyLog.LogWarning("OnMobileFocus "+mes);
			if(mes=="false"){
				LoginControl.instance.applicationFocus = false;
				_focusTime = Time.realtimeSinceStartup;
			}else{
				float delta = Time.realtimeSinceStartup - _focusTime;
				CommonConfig timeOutCfg = GameData.itn.cfg.getCommonConfig(17);
				float timeOut = 60L;
				// Common config 17's p5 replaces the 60-second default when the entry exists.
				if(timeOutCfg!=null){
					timeOut = (float)(timeOutCfg.p5);
				}
				if(delta > timeOut){
					if(_curState == GAME_STATE.NORMAL || _curState == GAME_STATE.FIGHTING){
						NetManager.instance.close();
					}
				}
				LoginControl.instance.applicationFocus = true;
			}
		}
	}
	/// <summary>
	/// Resets the timing base and advances the step counter; nothing else reads them in this class.
	/// </summary>
	void logSinceTime(){
		_tmpTime = Time.realtimeSinceStartup;
		_loaTimeIdx++;
	}
	[System.Reflection.Obfuscation(Exclude=true)]
    private void sdkUpdateCallBack(string info){
		GameResUpdateMan.instance.sdkUpdateCallBack(info);
	}

	/// <summary>
	/// Receives the SDK user as JSON. A different non-"0" uid triggers a return to login before the
	/// new user is stored.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
    private void sdkLoginOK(string info){
		UIManager.instance.showConnectLoading(false);
		MyLog.LogWarning("sdk login ok");
		SdkUserInfo ln = JsonMapper.ToObject<SdkUserInfo>(info);
		if(GameData.itn.mp.sdkUserInfo.uid != "0" && GameData.itn.mp.sdkUserInfo.uid!=ln.uid){
			returnLogin("old uid:"+GameData.itn.mp.sdkUserInfo.uid+" new uid:"+ln.uid);
		}
		GameData.itn.mp.sdkUserInfo = ln;
		// A uid of 250 or more UTF-8 bytes is cut to its first 32 characters.
		if(System.Text.Encoding.UTF8.GetByteCount(GameData.itn.mp.sdkUserInfo.uid)>=250){
			MyLog.LogError("sdk_uid is too long!"+GameData.itn.mp.sdkUserInfo.uid);
			GameData.itn.mp.sdkUserInfo.uid = GameData.itn.mp.sdkUserInfo.uid.Substring(0,32);
		}
		LoginControl.instance.sdkLogined = true;
		LoginControl.instance.isKicking = false;
		if(GameSetting.instance.mobileLogin){
			FNSdk.Instance().LogLoginFinish(GameData.itn.mp.sdkUserInfo.uid);
		}
		// Listens for login_ok here too, because on mobile the LOGIN state, which normally adds
		// this listener, is skipped.
		MvcEventDispatcher.instance.addEventListener("login_ok",loginOKHandler);
		checkLoginSvr();
		

	}

	/// <summary>
	/// One-shot handler that removes itself and switches to LOGIN.
	/// </summary>
	void connectSvr(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("svr_login_in",connectSvr);
		changeState(GAME_STATE.LOGIN);
		
	}
	/// <summary>
	/// Listened for from FIGHT_READY onwards and removed in loadedNormalMap. A string payload is
	/// shown as a message before the game returns to the main map.
	/// </summary>
	void fightDisconnectHandler(EventBase eb){
		string mes = null;
		if(eb is EventSimpleParam){
			mes = (eb as EventSimpleParam).objParams as string;
		}
		if(!string.IsNullOrEmpty(mes)){
			MessageBoxManager.instance.addMes(mes);
		}
		changeState(GAME_STATE.NORMAL);
	}
	/// <summary>
	/// Step between login and map. It waits for enter_map_ok and unsubscribes itself so it runs
	/// once per login.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	private void loginOKHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("login_ok",loginOKHandler);
		MvcEventDispatcher.instance.addEventListener("enter_map_ok",enterMapOk);
		
	}
	/// <summary>
	/// First entry to the map after login. It hides the preloading UI, switches to NORMAL, applies
	/// sound distances from common config 29 and starts the repeating heartbeat and proto-count
	/// timers.
	/// </summary>
	void enterMapOk(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("enter_map_ok",enterMapOk);
		FNSdk.Instance().setPlayerInfo(string.Empty);
		if(_preloading){
			_preloading.gameObject.SetActive(false);
		}
		changeState(GAME_STATE.NORMAL);
		CommonConfig cfg = GameData.itn.cfg.getCommonConfig(24);
		// The heartbeat interval is the p5 field of common config 24.
		float hearT = cfg.p5;
		CommonConfig cfgSdkSound = GameData.itn.cfg.getCommonConfig(29);
		SoundController.instance.minDis = cfgSdkSound.p6[0];
		SoundController.instance.MaxDis = cfgSdkSound.p6[1];
		SoundController.instance.ActorMaxDis = cfgSdkSound.p6[2];
		SoundController.instance.otherVolumScale =cfgSdkSound.p6[3];
		// Each call registers the repeat timers again; returnLogin, shown here, does not remove
		// them.
		TimerUtil.instance.registRepeatFunc(sendTimeHeart,hearT,-1);
		CommonConfig cfgCheck = GameData.itn.cfg.getCommonConfig(55);
		_checkProtoMaxCount1 =(int)(cfgCheck.p6[1]);
		_checkProtoMaxCount2 =(int)(cfgCheck.p6[2]);
		TimerUtil.instance.registRepeatFunc(checkProtoCount,cfgCheck.p6[0],-1);
	}
	/// <summary>
	/// Sends the time sync while in the main map or a fight, and also sends battle heart proto 1714
	/// during fights. It sends nothing before login.
	/// </summary>
	private void sendTimeHeart(){
		if(LoginControl.instance.isLogined){
			if(isNormalState(_curState) || isFightState(_curState)){
					SysProtoHandler.sendGetTimeProto(false, false);
			}
			if(isFightState(_curState)){
				Proto_MSG_BATTLE_HEART msg = new Proto_MSG_BATTLE_HEART();
				msg.isConfirm = false;
				NetManager.instance.sendProto(1714,msg);
			}
		}
	}
	/// <summary>
	/// Snapshot of NetManager.protoCounts from the last check, one slot per proto id below 3072.
	/// NetManager.protoCounts and ProtoDataUtil.protoType must each have at least this many
	/// entries.
	/// </summary>
	private int[] _protoCheckCount = new int[3072];
	private int _checkProtoMaxCount1 = 0;
	private int _checkProtoMaxCount2 = 0;
	/// <summary>
	/// Compares each proto's count against the previous snapshot. For example, a count that was 500
	/// and is now 530 gives 30, which is checked against the limit for its type, 1 or 2; other
	/// types are never flagged.
	/// </summary>
	private void checkProtoCount(){
		int len = _protoCheckCount.Length;
		int[] allPoto = NetManager.instance.protoCounts;
		int[] resultProtoTypes = ProtoDataUtil.protoType;
		for(int i=0;i< len;i++){
			int dValue = allPoto[i] - _protoCheckCount[i];
			_protoCheckCount[i]= allPoto[i];
			// && binds tighter than ||, so each type is compared only with its own limit.
			if(resultProtoTypes[i]==1 && dValue >_checkProtoMaxCount1 || (resultProtoTypes[i]==2 && dValue>_checkProtoMaxCount2)){
				MyLog.LogWarning("proto is too much id:"+i+" total:"+allPoto[i]+" curCount:"+dValue);
			}
		}

	}
	/// <summary>
	/// Reads the fight scene name from the "fightName" key of the DynamicObj and loads that scene,
	/// which leads to FIGHT_READY.
	/// </summary>
	private void fightResLoadedHandler(Dictionary<string,System.Object> resList,System.Object info){
		string fName = ((info as DynamicObj)["fightName"] as string);
		_sceneLoader.loadScene(fName,loadedFightScene);
			
			
	}
	/// <summary>
	/// Loads the test scene named in testName; it is entered as dungeon type 99 once loaded.
	/// </summary>
	void enterTestHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("enter_test",enterTestHandler);
		EventSimpleParam p = e as EventSimpleParam;
		string testName = p.dObjParams["testName"] as string;
		_sceneLoader.loadScene(testName,loadActivitySceneHandler);
	}
	private void loadActivitySceneHandler(){
		_nextDungeonType = 99;
		changeState(GAME_STATE.FIGHT_READY);
	}
	/// <summary>
	/// Parameters of the enter_dungeon event, kept so the level-2 load queue can pass them on.
	/// </summary>
	private object _enterDungeonEnterLoadingParam;
	/// <summary>
	/// One-shot: removes itself and reads type and dungeonID from the event. "type" is unboxed
	/// straight to int, so it must be an int. Both dungeonID branches then call the same loading
	/// step.
	/// </summary>
	void enterDungeonHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("enter_dungeon",enterDungeonHandler);
		EventSimpleParam p = e as EventSimpleParam;
		_nextDungeonType = (int)(p.dObjParams["type"]);
		int diff = ConvertTry.toInt32(p.dObjParams["dungeonID"]);
		_enterDungeonEnterLoadingParam = p.dObjParams;
		NGUITools.SetActive(_fightPreLoading,true);
		if(diff==1){
			enterDungeonEnterLoading();
		}else{
			enterDungeonEnterLoading();
		}
	}
	/// <summary>
	/// Switches to FIGHT_LOADING before the level-2 queue starts, so the scene is already
	/// scene_none while dungeon resources load.
	/// </summary>
	void enterDungeonEnterLoading(){
		changeState(GAME_STATE.FIGHT_LOADING);
		ResManager.instance.loadQueueByLevel(2,dungeonResLoadedHandler,_enterDungeonEnterLoadingParam);
	}
	/// <summary>
	/// Picks the battle scene from the comma list in common config 56's p4, at index fightMapId-1,
	/// using CollectionUtil.getItemAtIdxCirculaion.
	/// </summary>
	void dungeonResLoadedHandler(Dictionary<string,System.Object> resList,System.Object info){
		string[] mapScenes = (GameData.itn.cfg.getCommonConfig(56).p4.Split(','));
		int curMapIdx = TeamDungeonController.instance.fightMapId-1;
		string mapScene = CollectionUtil.getItemAtIdxCirculaion(mapScenes,curMapIdx);
		_sceneLoader.loadScene(mapScene,loadedTeamBattleScene);
	}
	void loadedTeamBattleScene(){
		loadFirstSceneHandler();
	}
	void gettedTeamPlayer(EventBase eb){
		MvcEventDispatcher.instance.removeEventListener("team_palyer_getted",gettedTeamPlayer);
		changeState(GAME_STATE.FIGHT_READY);
	}
	void loadedTempleScence(){
		changeState(GAME_STATE.FIGHT_READY);
	}
	/// <summary>
	/// A single callback slot, so a second loadScence call before the first load finishes replaces
	/// the first callback.
	/// </summary>
	SimpleDelegate.VoidDelegate _scenceFunc =null;
	/// <summary>
	/// Public scene load that shows the fight preloading screen and calls func after the loading
	/// screen is hidden.
	/// </summary>
	public void loadScence(string sName,SimpleDelegate.VoidDelegate func){
		if(_fightPreLoading){
			_fightPreLoading.SetActive(true);
		}
		_scenceFunc = func;
		_sceneLoader.loadScene(sName,loadedFScence);
	}
	void loadedFScence(){
		if(_fightPreLoading){
			_fightPreLoading.SetActive(false);
		}
		if(_scenceFunc!=null){
			_scenceFunc();
		}
	}
	void loadedPvPScence(EventBase eb){
		loadedPvPScence();
	}
	void loadedPvPScence(){
		changeState(GAME_STATE.FIGHT_READY);
	}
	void loadedPvPTimeHandler(EventBase eb){
		loadedPvPTimeHandler();
	}
	void loadedPvPTimeHandler(){
		changeState(GAME_STATE.FIGHT_READY);
	}
	void loadedWarSceneHandler(){
		changeState(GAME_STATE.FIGHT_READY);
	}
	/// <summary>
	/// Waits for team_palyer_getted; gettedTeamPlayer then removes the listener and moves to
	/// FIGHT_READY.
	/// </summary>
	void loadedDefHandler(){
		MvcEventDispatcher.instance.addEventListener("team_palyer_getted",gettedTeamPlayer);
	}
	void loadFirstSceneHandler(){
		changeState(GAME_STATE.FIGHT_READY);
	}
	/// <summary>
	/// One-shot dialog_finish handler that starts the fight.
	/// </summary>
	void startDramaDunHandler(EventBase e){
			MvcEventDispatcher.instance.removeEventListener("dialog_finish",startDramaDunHandler);
			changeState(GAME_STATE.FIGHTING);
	}
	private void loadedFightScene(){
		changeState(GAME_STATE.FIGHT_READY);
	}

	/// <summary>
	/// One-shot. It keeps the result event, moves to FIGHT_READY_END, shows any pending dialog,
	/// pauses the dungeon and swaps the background music for the result sound from common config
	/// 49.
	/// </summary>
	void fightResultHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("fight_result",fightResultHandler);
		_resultEvent = e;
		changeState(GAME_STATE.FIGHT_READY_END);
		heroCam();
		stopFight();
		SoundController.instance.playUI(GameData.itn.cfg.getCommonConfig(49).p4);
		SoundController.instance.stopBGPlay();
		
	}
	private void stopFight(){
		DungeonSceneMan.instance.pauseGame();
	}
	private void heroCam(){
		sendFightResultDelay();
	}

	/// <summary>
	/// Shows the dialog lines queued in DialogUI._chatBeforDungeon. The static list is replaced
	/// with an empty one first, so those lines are shown only once.
	/// </summary>
	private void sendFightResultDelay()
	{
		if(DialogUI._chatBeforDungeon!=null && DialogUI._chatBeforDungeon.Count>0){
			List<string[]> oldChats = DialogUI._chatBeforDungeon;
			DialogUI._chatBeforDungeon = new List<string[]>();
			MvcEventDispatcher.instance.addEventListener("dialog_finish",dngDialogFinish);
			UIManager.instance.loadWindow("pre_ui_dialog_ui",oldChats.ToArray());
		}
	}
	private void dngDialogFinish(EventBase eb){
		MvcEventDispatcher.instance.removeEventListener("dialog_finish",dngDialogFinish);
	}
	/// <summary>
	/// Added in enter(FIGHTING) and removed in exitState(FIGHTING); the pause itself happens in
	/// enter(FIGHTING_STOP).
	/// </summary>
	void fightStopHandler(EventBase e){
		changeState(GAME_STATE.FIGHTING_STOP);
	}
	/// <summary>
	/// Subscribed in both FIGHTING and FIGHTING_STOP, so the player can quit while running or
	/// paused. The map is cleaned before NORMAL starts loading.
	/// </summary>
	void fightQuitHandler(EventBase e){
		DungeonSceneMan.instance.cleanMap();
		changeState(GAME_STATE.NORMAL);
	}
	/// <summary>
	/// Going back to FIGHTING with _lastState FIGHTING_STOP makes enter resume the dungeon instead
	/// of restarting it.
	/// </summary>
	void fightContinueHandler(EventBase e){
		changeState(GAME_STATE.FIGHTING);
	}
	/// <summary>
	/// Opens the result window before switching to FIGHT_END, whose enter hides the fight UI and
	/// waits for fight_end_finish.
	/// </summary>
	void readyEndFinishHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("fight_ready_end_finish",readyEndFinishHandler);
		MvcEventDispatcher.instance.removeEventListener("fight_reward_result",readyEndFinishHandler);
		openWinUI();
		changeState(GAME_STATE.FIGHT_END);
	}
	/// <summary>
	/// Picks the result window: the occupy result when a capture area is set, then the high-ladder
	/// result for 5v5, otherwise the warfare result for watch mode or for the player's own fight.
	/// </summary>
	private void openWinUI(){
		if(TeamDungeonController.instance._occupyFightData.capArea != null){
			UIManager.instance.loadWindow("pre_ui_occupy_result", new object[]{TeamDungeonController.instance.calOccupyResult()});
		}else if(DungeonSceneMan.instance.isTeam5V5Type){
			UIManager.instance.loadWindow("pre_ui_highLadder_result");
		}else{
			if(TeamDungeonController.instance.isWatchMode){
				UIManager.instance.loadWindow("pre_ui_warfare_result");
			}else{
				UIManager.instance.loadWindow("pre_ui_warfare_result_mine");
			}
		}
	}

	/// <summary>
	/// Last fight step. The player returns to the main map, where loadedNormalMap sees _lastState
	/// FIGHT_END.
	/// </summary>
	void fightEndFinishHandler(EventBase e){
		MvcEventDispatcher.instance.removeEventListener("fight_end_finish",fightEndFinishHandler);
		
		changeState(GAME_STATE.NORMAL);
	}
	
	/// <summary>
	/// Opens the stored UI once with its data and then clears both statics so it does not open
	/// again on later map entries.
	/// </summary>
	void openUIAfterDng(){
		if(loadUiAfterDng!=null){
			MyLog.LogWarning("open ui after dng "+loadUiAfterDng+":"+loadUiAfterDngData);
			UIUtil.openUI(loadUiAfterDng,loadUiAfterDngData);
			loadUiAfterDng = null;
			loadUiAfterDngData = null;
		}
	}
}
