/*
 * Maps resource names to files or AssetBundles through config tables and keeps loaded objects in a
 * resource cache and a bundle cache. callInitedConfig must run first: it builds the name
 * dictionaries, and load and getRes refuse to work until it has. A request is answered at once
 * from the caches when possible. Otherwise it joins the pending-request list of a CallbackLoader
 * keyed by URL, so one fetch serves every caller of the same file or bundle. For bundle-backed
 * resources, the downloaded bundle is handed to a BundleLoader that loads every asset configured
 * for that bundle, caches them and unloads the bundle, and each waiting request is then answered
 * from the cache. update must be called every frame to drive the loaders and the simulated editor
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using System.IO;

/// <summary>
/// Reached through the lazily created instance; every construction rewrites the static URL fields.
/// </summary>
public class ResManager
{
	/// <summary>
	/// Level numbers of the kind compared with BundleInfo.level in loadQueueByLevel.
	/// </summary>
	public const int PRELOAD_LEVEL = 1;
	public const int FIGHT_LEVEL = 2;

	/// <summary>
	/// Streaming-assets root ending in "/", so relative bundle paths can be appended directly.
	/// </summary>
	private static string _streamingURL;
	/// <summary>
	/// Persistent-data root ending in "/"; loadBundl and loadByConfig look here first for a file
	/// before using streaming assets.
	/// </summary>
	private static string _dataURL;
	/// <summary>
	/// Root used by getConfigUrlPath for bundle paths; set to the streaming root.
	/// </summary>
	private static string _baseURL;

	/// <summary>
	/// Prefixes that convertPlatformUrl adds when a path lacks them.
	/// </summary>
	private string _fileUrlHead = "file://";
	private string _androidFileUrlHead = "jar:file://";

	private static ResManager _instance;

	/// <summary>
	/// Type strings matched against rInfo.type; getTypeByTypeStr turns them into the Type passed to
	/// LoadAsset.
	/// </summary>
	public const string RES_TYPE_IMAGE = "UnityEngine.Texture2D";
	public const string RES_TYPE_PREFAB = "UnityEngine.GameObject";
	public const string RES_TYPE_TXT = "UnityEngine.TextAsset";
	public const string RES_TYPE_AUDIO = "UnityEngine.AudioClip";
	public const string RES_ASSBUNDLE = "assetbundle";
	public const string RES_TYPE_DATA = "byte[]";
	/// <summary>
	/// Full config list; scanned in order to collect every resource that shares a bundle and to
	/// pick bundles by level.
	/// </summary>
	private List<ResConfig> _resConfig2;
	private BundleInfo[] _bundleInfo;

	/// <summary>
	/// Keyed by bundle name; after loadConfigBundleLoadAllFinish an entry lasts only until its
	/// assets are cached, because the bundle is then unloaded.
	/// </summary>
	private Dictionary<string, ResCacheInfo> _bundleCaches;
	/// <summary>
	/// Keyed by rInfo.name; getRes serves from here first.
	/// </summary>
	private Dictionary<string, ResCacheInfo> _resCaches;

	/// <summary>
	/// Active loaders driven by update and removed once isFinished is true.
	/// </summary>
	private List<CallbackLoader> _loaders;
	private List<BundleLoader> _bundleLoaders;
	private List<string> _releaseBds = new List<string>();
	/// <summary>
	/// Name lookups built by callInitedConfig; with duplicate names the later list entry wins.
	/// </summary>
	private Dictionary<string, ResConfig> _resConfigDic;
	private Dictionary<string, BundleInfo> _bundleInfoDic;

	private ResQueueLoader2 _queueLoader;

	/// <summary>
	/// Paths are stored with a trailing slash so that _dataURL + "ui/main.assetbundle" forms a full
	/// path.
	/// </summary>
	public ResManager()
	{
		if (Application.platform == RuntimePlatform.Android) {
			_streamingURL = string.Format ("{0}/", Application.streamingAssetsPath);
		} else {
			_streamingURL = string.Format ("{0}/", Application.streamingAssetsPath);
		}
		if (Application.platform == RuntimePlatform.Android) {
			_dataURL = string.Format ("{0}/", Application.persistentDataPath);
		} else {
			_dataURL = string.Format ("{0}/", Application.persistentDataPath);
		}

		_baseURL = _streamingURL;

		_bundleCaches = new Dictionary<string, ResCacheInfo> ();
		_resCaches = new Dictionary<string, ResCacheInfo> ();
		_loaders = new List<CallbackLoader> ();
		_bundleLoaders = new List<BundleLoader> ();
		_queueLoader = new ResQueueLoader2 (this);

	}

	public static string convertUrlCurPlatm(string path)
	{
		string url = null;
		if (Application.platform == RuntimePlatform.Android) {
			url = "jar:file://" + path;
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			url = path;
		} else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer){
			url = "file://" + path;
		}
		return url;
	}

	/// <summary>
	/// Created on first access, without locking.
	/// </summary>
	public static ResManager instance
	{
		get {
			if (_instance == null) {
				_instance = new ResManager ();
			}
			return _instance;
		}
	}

	public BundleInfo[] bundleInfo
	{
		get { return _bundleInfo; }
	}

	private bool _initedConfig = false;

	public bool initedConfig
	{
		get { return _initedConfig; }
	}

	/// <summary>
	/// Must run before load or getRes, which log an error and return while _initedConfig is false.
	/// </summary>
	public void callInitedConfig(List<ResConfig> rinfolist, BundleInfo[] binfos)
	{
		_resConfig2 = rinfolist;
		_bundleInfo = binfos;
		_resConfigDic = new Dictionary<string, ResConfig>();
		for (int i = 0; i < _resConfig2.Count; i++) {
			_resConfigDic[_resConfig2[i].rInfo.name] = _resConfig2[i];
		}
		_bundleInfoDic = new Dictionary<string, BundleInfo>();
		for (int i = 0; i < _bundleInfo.Length; i++) {
			_bundleInfoDic [_bundleInfo[i].name] = _bundleInfo[i];
		}
		_initedConfig = true;
	}

	/// <summary>
	/// Exceptions from one loader are logged so the rest still update, and a finished loader is
	/// removed without advancing the index, so the next one moves into slot i.
	/// </summary>
	public void update()
	{
		int i = 0;
		while (i < _loaders.Count) {
			try {
				_loaders[i].update();
			} catch(Exception ex) {
				MyLog.LogExption(ex);
			}

			if (_loaders [i].isFinished) {
				_loaders.RemoveAt (i);
			} else {
				i++;
			}
		}
		int j = 0;
		while (j < _bundleLoaders.Count) {
			try {
				_bundleLoaders[j].update();
			} catch(Exception ex) {
				MyLog.LogExption(ex);
			}

			if (_bundleLoaders [j].isFinished) {
				_bundleLoaders.RemoveAt (j);
			} else {
				j++;
			}
		}
		// Delayed editor callbacks fire here, so editor-mode loads finish only while update keeps
		// being called.
		checkEditorLoadCallback();
	}

	/// <summary>
	/// The param given to load is passed back unchanged to each of these callbacks.
	/// </summary>
	public delegate void LoadFinish(object asset, object param);
	public delegate void LoadError(string error, object param);
	public delegate void LoadProcess(float process, object param);

	/// <summary>
	/// Drops the cache entry before unloading; Unity's Unload(true) also destroys assets loaded
	/// from the bundle, while Unload(false) keeps them alive.
	/// </summary>
	public void unLoadBoundle(string bdName, bool force = false)
	{
		string bStr = bdName;
		if (!_bundleCaches.ContainsKey (bStr)) {
			return;
		}
		ResCacheInfo rci = _bundleCaches[bStr];
		_bundleCaches.Remove (bStr);
		if (rci != null) {
			AssetBundle a = rci.res as AssetBundle;
			if (a != null) {
				a.Unload (force);
			}
		}
	}

	/// <summary>
	/// Finds the cache entry holding this exact bundle object by reference and unloads it by key;
	/// only the first match is removed.
	/// </summary>
	public void unLoadBoundle(AssetBundle bdObj, bool force = false)
	{
		string bStr = bdObj.name;
		foreach (KeyValuePair<string, ResCacheInfo> kvp in _bundleCaches) {
			if (kvp.Value.res != null && kvp.Value.res == bdObj) {
				unLoadBoundle (kvp.Key, force);
				break;
			}
		}
	}

	private bool containBundle(string bName)
	{
		return _bundleCaches.ContainsKey (bName);
	}

	public void removeResCache(string resName)
	{
		if (_resCaches.ContainsKey (resName)) {
			_resCaches.Remove(resName);
		}
	}

	/// <summary>
	/// Keys are collected first and removed after the loop, because removing from a Dictionary
	/// while enumerating it throws InvalidOperationException.
	/// </summary>
	public void removeResCacheByUnload(int unload)
	{
		List<string> removeList = new List<string> ();
		foreach(KeyValuePair<string, ResCacheInfo> kvp in _resCaches){
			ResConfig cfg = null;
			_resConfigDic.TryGetValue(kvp.Key, out cfg);
			if (cfg != null) {
				if (cfg.bInfo != null) {
					if (cfg.rInfo != null && cfg.bInfo.unload == unload) {
						removeList.Add (kvp.Key);
					}
				}
			}
		}
		for (int i = 0; i < removeList.Count; i++) {
			_resCaches.Remove (removeList [i]);
		}
	}

	/// <summary>
	/// Same two-pass removal as removeResCacheByUnload, matching on bundle name; resources without
	/// a bundle are never removed.
	/// </summary>
	public void removeResCacheByBundleName(string bName)
	{
		List<string> removeList = new List<string> ();
		foreach (KeyValuePair<string, ResCacheInfo> kvp in _resCaches) {
			ResConfig cfg = null;
			_resConfigDic.TryGetValue (kvp.Key, out cfg);
			if (cfg != null) {
				if (cfg.bInfo != null) {
					if (cfg.rInfo != null && cfg.bInfo.name == bName) {
						removeList.Add (kvp.Key);
					}
				}
			}
		}
		for (int i = 0; i < removeList.Count; i++) {
			_resCaches.Remove (removeList [i]);
		}
	}

	/// 清空等待加载的回调列表。删除掉的回调不再调用。
	/// 不能清除队列加载。
	public void removeLoadCallBack(LoadFinish finish)
	{
		if (finish == null) {
			return;
		}
		for (int i = 0; i < _loaders.Count; i++) {
			CallbackLoader cl = _loaders[i];
			if (cl._paramLists != null && cl._paramLists.Count > 0) {
				setLoadResParamInfoFinishNull(cl._paramLists[0], finish);
			}
		}
		for (int i = 0; i < _bundleLoaders.Count; i++) {
			if (_bundleLoaders[i]._param != null && _bundleLoaders[i]._param.Count > 0) {
				setLoadResParamInfoFinishNull(_bundleLoaders[i]._param[0], finish);
			}
		}
	}

	/// <summary>
	/// Handles both list shapes: resource requests held directly by a file loader, or a bundle
	/// request list whose first entry's pInfo holds the resource requests added by loadByConfig.
	/// </summary>
	private void setLoadResParamInfoFinishNull(object checkObj,  LoadFinish finish)
	{
		if (checkObj is List<loadResParamInfo>) {
			List<loadResParamInfo> lrpList = checkObj as List<loadResParamInfo>;
			for (int i = 0; i < lrpList.Count; i++) {
				if (lrpList[i].finish == finish) {
					lrpList[i].finish = null;
				}
			}
		} else if (checkObj is List<loadBundleParamInfo>) {
			List<loadBundleParamInfo> lbpList = checkObj as List<loadBundleParamInfo>;
			List<loadResParamInfo> lrpList = lbpList[0].pInfo as List<loadResParamInfo>;
			if (lrpList != null) {
				for (int i = 0; i < lrpList.Count; i++) {
					if (lrpList[i].finish == finish) {
						lrpList[i].finish = null;
					}
				}
			}
		} 
	}

	/// <summary>
	/// Cached results invoke finish synchronously before load returns; otherwise finish arrives
	/// later from update. An unknown name reports "no resconfig" plus the name through error.
	/// </summary>
	public void load (string resName, LoadFinish finish, object param = null, LoadError error = null, LoadProcess process = null, bool uniqueFinish = true)
	{
		if (!_initedConfig) {
			MyLog.LogError("ResManager has not inited");
			return;
		}
		object r = getRes (resName);
		if (r != null) {
			try {
				if (finish != null) {
					finish (r, param);
				}
			} catch(Exception ex) {
				MyLog.LogExption(ex);
			}
			return;
		}
		ResConfig config = getResConfigByName2 (resName, _resConfig2);
		if (config == null) {
			try {
				if (error != null) {
					error ("no resconfig " + resName, param);
				}
			} catch(Exception ex) {
				MyLog.LogExption(ex);
			}
			return;
		}
		loadByConfig (config, finish, param, error, process, uniqueFinish);
	}

	/// <summary>
	/// One waiting request; beginLoadTime feeds the slow-load warning after a bundle finishes.
	/// </summary>
	private class loadResParamInfo
	{
		public ResConfig config;
		public LoadFinish finish;
		public object param;
		public LoadError error;
		public LoadProcess process;
		public float beginLoadTime;
	}

	/// <summary>
	/// Lookup order: the resource cache (refreshing lastCallTime), then a cached bundle, from which
	/// the asset is loaded synchronously and cached under its name with the bundle's level. Null
	/// means the caller must start an asynchronous load.
	/// </summary>
	public object getRes(string resName)
	{
		if (!_initedConfig) {
			MyLog.LogError("ResManager has not inited");
			return null;
		}
		ResCacheInfo resCache = null;
		ResCacheInfo bundleCache = null;

		ResConfig config = getResConfigByName2 (resName, _resConfig2);
		if (config == null) {
			return null;
		}
		_resCaches.TryGetValue (config.rInfo.name, out resCache);
		if (resCache != null) {
			resCache.lastCallTime = Time.realtimeSinceStartup;
			return resCache.res;
		}
		if (config.bInfo == null) {
			return null;
		}
		_bundleCaches.TryGetValue (config.bInfo.name, out bundleCache);

		if (bundleCache != null) {
			AssetBundle bundle = bundleCache.res as AssetBundle;
			if (bundle != null) {
				if (bundle.Contains (config.rInfo.name)) {
					object resObj = bundle.LoadAsset (config.rInfo.name, getTypeByTypeStr(config.rInfo.type));
					addResToCache (config.rInfo.name, resObj, config.bInfo.level, _resCaches);
					return resObj;
				} else {
					// A config with an empty resource name returns null without a warning.
					if (!string.IsNullOrEmpty(config.rInfo.name)) {
						MyLog.LogWarning(config.bInfo.name + " bundle not contain " + config.rInfo.name);
					}
					return null;
				}
			} else {
				MyLog.LogError("bundle cache is null name:" + config.bInfo.name);
			}
		}
		return null;
	}

	/// <summary>
	/// Converts the URL, then reuses any unfinished loader already fetching the same URL string.
	/// </summary>
	public void loadSimple(string url, CallbackLoader.LoaderCallBack finish, object param = null, CallbackLoader.LoaderCallBack process = null)
	{
		url = convertPlatformUrl (url);
		CallbackLoader cl = getOrCreateLoadingLoader (url);
		cl.load (url, finish, param, process);
	}

	
	/// <summary>
	/// One waiting bundle request; pInfo carries the caller's data, which for resource loads is the
	/// List&lt;loadResParamInfo&gt;.
	/// </summary>
	private class loadBundleParamInfo
	{
		public BundleInfo bundlelInfo;
		public CallbackLoader.LoaderInfoCallBack finish;
		public object pInfo;
		public CallbackLoader.LoaderInfoCallBack process;
	}


	//加载bundle包
	public void loadBundl(BundleInfo bundleInfo, CallbackLoader.LoaderInfoCallBack finish, object pInfo = null, CallbackLoader.LoaderInfoCallBack process = null, bool uniqueFinish = true)
	{
		if (_bundleCaches.ContainsKey(bundleInfo.name) && _bundleCaches[bundleInfo.name] != null) {
			AssetBundle bundle = _bundleCaches [bundleInfo.name].res as AssetBundle;
			if (bundle != null) {
				CallbackLoader.CallBackLoaderInfo cinfo = new CallbackLoader.CallBackLoaderInfo ();
				cinfo.isDone = true;
				cinfo.loadType = 2;
				cinfo.resObj = bundle;
				finish (cinfo, pInfo);
				return;
			}
		}
		loadBundleParamInfo lip = new loadBundleParamInfo ();
		lip.finish = finish;
		lip.process = process;
		lip.pInfo = pInfo;
		lip.bundlelInfo = bundleInfo;
		if (isUseEditorLoadDelay ()) {
			CallbackLoader.CallBackLoaderInfo cinfo = new CallbackLoader.CallBackLoaderInfo ();
			createEditorResLoadCallBack (loadBundleFinish, bundleInfo, new List<loadBundleParamInfo> (){ lip });
			return;
		}
		string path = calBundInfoPath (bundleInfo);
		CallbackLoader cl = null;
		string pUrl = null;
		string dataPath = _dataURL + path;
		// A copy under persistent data takes precedence over streaming assets, and its plain path,
		// without any URL prefix, becomes the loader key.
		if (System.IO.File.Exists (dataPath)) {
			MyLog.LogWarning("load res at data path " + _dataURL + path);
			cl = getOrCreateLoadingLoader(dataPath);
			pUrl = dataPath;
		}
		if (cl == null) {
			string url = _streamingURL + path;
			url = convertPlatformUrl (url);
			cl = getOrCreateLoadingLoader (url);
			pUrl = url;
		}
		
		// A non-null curUrl marks a loader already fetching this URL, so the request joins its
		// list instead of starting a second fetch; with uniqueFinish, a request with the same
		// finish and bundle name is skipped.
		if (cl.curUrl != null) {
			//添加回调			
			if (cl._paramLists.Count > 0) {
				List<loadBundleParamInfo> lpList = cl._paramLists [0] as List<loadBundleParamInfo> ; 
				if (uniqueFinish) {
					if (!loadBundleParamInfoContainFinish(lpList, finish, lip.bundlelInfo)) {
						lpList.Add (lip);
					}
				} else {
					lpList.Add (lip);
				}
			}
		} else {
			cl.loadFile (pUrl, loadBundleFinish, new List<loadBundleParamInfo> (){ lip }, loadBundleProcess);
		}
	}

	/// <summary>
	/// Checks both URL forms a bundle can load from and, unlike getOrCreateLoadingLoader, does not
	/// skip finished loaders.
	/// </summary>
	private CallbackLoader getLoadingCallBackLoader(BundleInfo bInfo)
	{
		string path = calBundInfoPath (bInfo);
		string dPath = _dataURL + path;
		string url = _streamingURL + path;
		url = convertPlatformUrl (url);
		for (int i = 0; i < _loaders.Count; i++) {
			CallbackLoader cl = _loaders[i];
			if (cl.curUrl != null) {
				if (cl.curUrl.Equals(dPath) || cl.curUrl.Equals(url)) {
					return cl;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Runs once per fetch: the bundle is named and cached under its config name and level, then
	/// every waiting request is called, even after an error.
	/// </summary>
	private void loadBundleFinish(CallbackLoader.CallBackLoaderInfo loadInfo, object param)
	{
		List<loadBundleParamInfo> bList = param as List<loadBundleParamInfo>;
		if (!string.IsNullOrEmpty(loadInfo.error))
			MyLog.LogError(bList[0].bundlelInfo.name + " load bundle error:" + loadInfo.error);
		if (loadInfo.resObj is AssetBundle) {
			AssetBundle bundle = loadInfo.resObj as AssetBundle;
			bundle.name = bList [0].bundlelInfo.name;
		}

		if (loadInfo.resObj != null)
			addBundleObjToCache (bList [0].bundlelInfo.name, loadInfo.resObj, bList [0].bundlelInfo.level);
		callLoadBundleParamInfoFinish (loadInfo, bList);
	}

	private void loadBundleProcess(CallbackLoader.CallBackLoaderInfo loadInfo, object param)
	{
		List<loadBundleParamInfo> bList = param as List<loadBundleParamInfo>;
		callLoadBundleParamInfoProcess (loadInfo, bList);
	}

	/// <summary>
	/// True when a request with the same finish delegate and bundle name is already waiting.
	/// </summary>
	private bool loadBundleParamInfoContainFinish(IList<loadBundleParamInfo> bList, CallbackLoader.LoaderInfoCallBack finish, BundleInfo binfo)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList[i] != null && bList[i].finish == finish && bList[i].bundlelInfo.name == binfo.name) {
				return true;
			}
		}
		return false;
	}

	private void callLoadBundleParamInfoFinish(CallbackLoader.CallBackLoaderInfo loadInfo, IList<loadBundleParamInfo> bList)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].finish != null) {
				bList [i].finish (loadInfo, bList [i].pInfo);
			}
		}
	}

	private void callLoadBundleParamInfoProcess(CallbackLoader.CallBackLoaderInfo loadInfo, IList<loadBundleParamInfo> bList)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].process != null) {
				bList [i].process (loadInfo, bList [i].pInfo);
			}
		}
	}

	private class EditorResCacheBundleInfo
	{
		public BundleInfo bdInfo;
	}

	/// <summary>
	/// Simulates load latency: created at Time.time 10, the callback fires on the first update at
	/// or after a random moment between 10.1 and 10.5 seconds of scaled game time.
	/// </summary>
	private class EditorResLoadCallbackInfo
	{
		public CallbackLoader.LoaderInfoCallBack func;
		public CallbackLoader.CallBackLoaderInfo callInfo;
		public object pInfo;
		public float callEndTime;

		public EditorResLoadCallbackInfo(CallbackLoader.LoaderInfoCallBack pfunc, CallbackLoader.CallBackLoaderInfo pcallInfo, object ppInfo)
		{
			callEndTime = Time.time + UnityEngine.Random.Range(0.1f, 0.5f);
			func = pfunc;
			callInfo = pcallInfo;
			pInfo = ppInfo;
		}

		public void callFunc()
		{
			if (func != null) {
				func(callInfo, pInfo);
			}
		}
	}

	private List<EditorResLoadCallbackInfo> _editorLoadCallBackList = new List<EditorResLoadCallbackInfo>();

	/// <summary>
	/// After RemoveAt, i-- keeps the loop on the element that moved into slot i.
	/// </summary>
	private void checkEditorLoadCallback()
	{
		for (int i = 0; i < _editorLoadCallBackList.Count; i++) {
			if (Time.time >= _editorLoadCallBackList[i].callEndTime) {
				try {
					_editorLoadCallBackList[i].callFunc();
				}
				catch(Exception ex) {
					MyLog.LogExption(ex);
				}
				_editorLoadCallBackList.RemoveAt(i);
				i--;
			}
		}
	}

	/// <summary>
	/// Builds a done info whose resObj is whatever the caller passes, and queues it for
	/// checkEditorLoadCallback.
	/// </summary>
	private void createEditorResLoadCallBack(CallbackLoader.LoaderInfoCallBack finish, object resObj, object pInfo)
	{
		CallbackLoader.CallBackLoaderInfo cinfo = new CallbackLoader.CallBackLoaderInfo ();
		cinfo.isDone = true;
		cinfo.resObj = resObj;
		EditorResLoadCallbackInfo info = new EditorResLoadCallbackInfo (finish, cinfo, pInfo);
		_editorLoadCallBackList.Add (info);
	}

	/// <summary>
	/// True in the editor unless the game setting asks to load from bundles.
	/// </summary>
	public bool isUseEditorLoadDelay()
	{
		return Application.isEditor && !GameSetting.instance.loadResFromBundle;
	}

	/// <summary>
	/// Resources without a bundle are fetched from their own path; bundle resources go through
	/// loadBundl, and every caller waiting on the same bundle shares one list of resource requests.
	/// </summary>
	public void loadByConfig(ResConfig config, LoadFinish finish, object param = null, LoadError error = null, LoadProcess process = null, bool uniqueFinish = true)
	{
		loadResParamInfo lip = new loadResParamInfo ();
		lip.config = config;
		lip.finish = finish;
		lip.param = param;
		lip.error = error;
		lip.process = process;
		lip.beginLoadTime = Time.realtimeSinceStartup;
		if (config.bInfo == null) {
			if (isUseEditorLoadDelay ()) {
				object o = editorGetRes(config);
				createEditorResLoadCallBack (loadConfigResFinish, o, new List<loadResParamInfo>() {lip});
				return;
			}
			// In this branch config.bInfo is null, so url is rInfo.path; the data-path shortcut
			// applies only when that path lies under the persistent-data root and the file exists.
			string url = config.bInfo != null ? _dataURL + calBundInfoPath (config.bInfo) : config.rInfo.path;
			CallbackLoader cl = null;
			if (url.StartsWith (_dataURL) && File.Exists (url)) { 
				MyLog.LogWarning("load from data path:" + url);
				// Text files found there are read synchronously and finish gets the string itself,
				// before loadByConfig returns.
				if (config.rInfo.type == RES_TYPE_TXT && config.bInfo == null) {
					string txt = null;
					txt = File.ReadAllText(url);
					if (finish != null) {
						try {
							finish(txt, param);
						} catch(Exception ex) {
							MyLog.LogExption(ex);
						}
					}
					return;
				}
				cl = getOrCreateLoadingLoader(url);
			} 
			if (cl == null) {
				url = getConfigUrlPath(config);
				cl = getOrCreateLoadingLoader(url);
			}
			if (cl.curUrl != null) {
				//添加回调
				if (cl._paramLists.Count > 0) {
					List<loadResParamInfo> lpList = cl._paramLists[0] as List<loadResParamInfo>; 
					if (uniqueFinish) {
						// With uniqueFinish, a second request with the same finish and resource
						// name updates the stored param instead of adding an entry: load("a", f,
						// p1) then load("a", f, p2) calls f once, with p2.
						loadResParamInfo tlip = loadResParamInfoGet(lpList, finish, lip.config); 
						if (tlip == null) {
							lpList.Add (lip);
						} else {
							tlip.param = param;
						}
					} else {
						lpList.Add (lip);
					}
				}
			} else {
				cl.loadFile(url, loadConfigResFinish, new List<loadResParamInfo>() {lip}, loadConfigResProcess);
			}
		} else {
			// When a loader for this bundle is already running, the request goes into the resource
			// list held by pInfo of that loader's first bundle entry.
			CallbackLoader cl = getLoadingCallBackLoader(config.bInfo);
			if (cl == null) {
				loadBundl(config.bInfo, loadConfigBundleFinish, new List<loadResParamInfo>(){lip}, loadConfigBundleProcess);
			} else {
				List<loadBundleParamInfo> lbpList = cl._paramLists[0] as List<loadBundleParamInfo>;
				List<loadResParamInfo> lpList = lbpList[0].pInfo as List<loadResParamInfo>; 
				if (uniqueFinish) {
					loadResParamInfo tlip = loadResParamInfoGet(lpList, finish, lip.config); 
					if (tlip == null) {
						lpList.Add (lip);
					} else {
						tlip.param = param;
					}
				} else {
					lpList.Add (lip);
				}
			}
		}
	}

	private object editorGetRes(ResConfig config)
	{
		return null;
	}

	/// <summary>
	/// Hands the loader's raw result to every waiter; the result is not put in the resource cache.
	/// </summary>
	private void loadConfigResFinish(CallbackLoader.CallBackLoaderInfo loadInfo, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;
		if (string.IsNullOrEmpty (loadInfo.error)) {
			object robj = loadInfo.resObj;
			callResParamInfoFinish(lpList, robj);
		} else {
			string errStr = "load res error:" + loadInfo.error;
			MyLog.LogError(errStr);
			callResParamInfoError(lpList, loadInfo.error);
		}
	}

	private void loadConfigResProcess(CallbackLoader.CallBackLoaderInfo loadInfo, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;
		callResParamInfoProcess (lpList, loadInfo.progress);
	}

	/// <summary>
	/// Called once per bundle fetch with the shared request list.
	/// </summary>
	private void loadConfigBundleFinish(CallbackLoader.CallBackLoaderInfo loadInfo, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;

		if (isUseEditorLoadDelay ()) {
			ResConfig cfg = lpList [0].config;
			for (int i = 0; i < _resConfig2.Count; i++) {
				if (_resConfig2 [i].bInfo != null) {
					if (_resConfig2 [i].bInfo == cfg.bInfo) {
						object o = editorGetRes (_resConfig2 [i]);
						addResObjToCache (_resConfig2 [i].rInfo.name, o, 1);
					}
				}
			}
			if (lpList.Count > 0) {
				float lt = Time.realtimeSinceStartup - lpList[0].beginLoadTime;
				if (lt > 3.0f && !Application.isEditor) {
					MyLog.LogWarning("load and release bundle " + lpList[0].config.bInfo.name + " time:" + lt);
				}
			}
			for (int n = 0; n < lpList.Count; n++) {
				if (lpList [n].finish != null || lpList[n].error != null) {
					object obj = getRes(lpList[n].config.rInfo.name);
					try {
						if (obj != null) {				
							if (lpList [n].finish != null) {
								lpList [n].finish (obj, lpList[n].param);
							}
						} else {
							MyLog.LogError("bundle can not load " + lpList[n].config.rInfo.name);
							if (lpList[n].error != null) {
								lpList [n].error ("bundle can not load " + lpList[n].config.rInfo.name, lpList[n].param);
							}
						}
					}
					catch(Exception ex) {
						MyLog.LogExption(ex);
					}
				}
			}
			return;
		}

		// A new BundleLoader, whose bundle is still null, is started on every resource configured
		// for the same BundleInfo reference; if one is already running for this bundle, the
		// requests join its list.
		if (string.IsNullOrEmpty (loadInfo.error)) {
			AssetBundle bundle = loadInfo.resObj as AssetBundle;
			if (bundle != null) {
				ResConfig cfg = lpList[0].config;
				BundleLoader bloader = getOrCreateLoadingBundleLoader(bundle);
				if (bloader.bundle == null) {
					List<string> allRNameList = new List<string>();
					List<Type> typeList = new List<Type>();
					for (int i = 0; i < _resConfig2.Count; i++) {
						if (_resConfig2[i].bInfo != null) {
							if (_resConfig2[i].bInfo == cfg.bInfo) {
								allRNameList.Add(_resConfig2[i].rInfo.name);
								typeList.Add(getTypeByTypeStr(_resConfig2[i].rInfo.type));
							}
						}
					}
					bloader.loadAll(allRNameList, bundle, typeList, loadConfigBundleLoadAllFinish, lpList, loadConfigBundleLoadAllProcess);
				} else {
					List<loadResParamInfo> lpList2 = bloader._param [0] as List<loadResParamInfo>;
					lpList2.AddRange (lpList);
				}
			} else {
				MyLog.LogError("loadConfigBundleFinish null :" + lpList[0].config.rInfo.name);
			}
		} else {
			callResParamInfoError (lpList, loadInfo.error);
		}
	}

	/// <summary>
	/// Downloading fills the first half of reported progress: a bundle download at 0.6 reports 0.3.
	/// </summary>
	private void loadConfigBundleProcess(CallbackLoader.CallBackLoaderInfo loadInfo, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;
		callResParamInfoProcess (lpList, loadInfo.progress / 2);
	}

	/// <summary>
	/// Caches every loaded asset at level 1, then unloads the bundle with force false so the cached
	/// assets survive, which also removes the bundle cache entry. Each request is then answered
	/// through getRes from the resource cache.
	/// </summary>
	private void loadConfigBundleLoadAllFinish(BundleLoader bloader, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;
		Dictionary<string, UnityEngine.Object> queueResResult = bloader.queueResResult;
		foreach (KeyValuePair<string, UnityEngine.Object> kvp in queueResResult) {
			addResObjToCache (kvp.Key, kvp.Value, 1);
		}
		if (bloader.bundle != null) {
			unLoadBoundle(bloader.bundle, false);
		}
		if (lpList.Count > 0) {
			float lt = Time.realtimeSinceStartup - lpList[0].beginLoadTime;
			// Warns when the first request took more than 3 seconds from load call to completion.
			if (lt > 3.0f) {
				MyLog.LogWarning("load and release bundle " + lpList[0].config.bInfo.name + " time:" + lt);
			}
		}
		for (int n = 0; n < lpList.Count; n++) {
			if (lpList [n].finish != null || lpList[n].error != null) {
				object obj = getRes(lpList[n].config.rInfo.name);
				if (obj != null) {				
					if (lpList [n].finish != null) {
						lpList [n].finish (obj, lpList[n].param);
					}
				} else {
					MyLog.LogError("bundle can not load " + lpList[n].config.rInfo.name);
					if (lpList[n].error != null) {
						lpList [n].error ("bundle can not load " + lpList[n].config.rInfo.name, lpList[n].param);
					}
				}
			}
		}
	}

	/// <summary>
	/// Asset loading fills the second half of progress: a request progress of 0.4 reports 0.5 + 0.2
	/// = 0.7.
	/// </summary>
	private void loadConfigBundleLoadAllProcess(BundleLoader bloader, object info)
	{
		List<loadResParamInfo> lpList = info as List<loadResParamInfo>;
		callResParamInfoProcess (lpList, 0.5f + bloader.request.progress / 2);
	}

	private bool loadResParamInfoContainFinish(IList<loadResParamInfo> bList, LoadFinish finish, ResConfig cfg)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList[i] != null && bList[i].finish == finish && bList[i].config.rInfo.name == cfg.rInfo.name) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first request matching both the finish delegate and the resource name, or null.
	/// </summary>
	private loadResParamInfo loadResParamInfoGet(IList<loadResParamInfo> bList, LoadFinish finish, ResConfig cfg)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList[i] != null && bList[i].finish == finish && bList[i].config.rInfo.name == cfg.rInfo.name) {
				return bList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Fan-out helpers call each request's callback with its own param; null callbacks, including
	/// ones nulled by removeLoadCallBack, are skipped.
	/// </summary>
	private void callResParamInfoFinish(IList<loadResParamInfo> bList, object resObj)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].finish != null) {
				bList [i].finish (resObj, bList [i].param);
			}
		}
	}

	private void callResParamInfoError(IList<loadResParamInfo> bList, string errMes)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].error != null) {
				bList [i].error (errMes, bList [i].param);
			}
		}
	}

	private void callResParamInfoProcess(IList<loadResParamInfo> bList, float p)
	{
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].process != null) {
				bList [i].process (p, bList [i].param);
			}
		}
	}

	public void addQueueLoad(string resName)
	{
		_queueLoader.addRes (resName);
	}

	public void startQueueLoad(ResQueueLoader2.QueueLoadFinish finisHandler, object info = null, ResQueueLoader2.QueueLoadProcess processHandler = null)
	{
		_queueLoader.startLoad (finisHandler, info, processHandler);
	}

	/// <summary>
	/// Adds every name, then starts the queue with the given handlers.
	/// </summary>
	public void loadqueue(string[] resNames, ResQueueLoader2.QueueLoadFinish finisHandler, object info = null, ResQueueLoader2.QueueLoadProcess processHandler = null)
	{
		for (int i = 0; i < resNames.Length; i++) {
			_queueLoader.addRes (resNames[i]);
		}
		_queueLoader.startLoad (finisHandler, info, processHandler);
	}

	/// <summary>
	/// Each bundle of the given level contributes only its first listed resource; loading that one
	/// resource pulls in the whole bundle, because the bundle path loads every asset configured for
	/// it.
	/// </summary>
	public void loadQueueByLevel(int blevel, ResQueueLoader2.QueueLoadFinish finisHandler, object info = null, ResQueueLoader2.QueueLoadProcess processHandler = null)
	{
		List<BundleInfo> bInfoList = new List<BundleInfo> ();
		List<string> rNameList = new List<string> ();
		for (int i = 0; i < _resConfig2.Count; i++) {
			if (_resConfig2[i].bInfo != null && _resConfig2[i].bInfo.level == blevel && !bInfoList.Contains(_resConfig2[i].bInfo)) {
				bInfoList.Add(_resConfig2[i].bInfo);
				rNameList.Add(_resConfig2[i].rInfo.name);
			}
		}
		loadqueue (rNameList.ToArray (), finisHandler, info, processHandler);
	}

	/// <summary>
	/// "UnityEditor.MonoScript" is loaded as TextAsset; unknown strings fall back to object.
	/// </summary>
	private Type getTypeByTypeStr(string typeStr)
	{
		switch (typeStr) {
		case RES_TYPE_IMAGE:
			return typeof(Texture2D);
		case RES_TYPE_PREFAB:
			return typeof(GameObject);
		case RES_TYPE_TXT:
			return typeof(TextAsset);
		case "UnityEditor.MonoScript":
			return typeof(TextAsset);
		case RES_TYPE_AUDIO:
			return typeof(AudioClip);
		case "UnityEngine.RuntimeAnimatorController":
			return typeof(RuntimeAnimatorController);
		case "UnityEngine.Object":
			return typeof(UnityEngine.Object);
		case RES_TYPE_DATA:
			return typeof(byte[]);
		default :
			return typeof(object);
		}
	}

	/// <summary>
	/// Matched by bundle reference; a newly created loader has a null bundle, which
	/// loadConfigBundleFinish takes to mean it has not started.
	/// </summary>
	private BundleLoader getOrCreateLoadingBundleLoader(AssetBundle bundle)
	{
		for (int i = 0; i < _bundleLoaders.Count; i++) {
			if (_bundleLoaders[i].bundle == bundle) {
				return _bundleLoaders[i];
			}
		}
		BundleLoader bloader = new BundleLoader ();
		_bundleLoaders.Add (bloader);
		return bloader;
	}

	private CallbackLoader getOrCreateLoadingLoader(string url)
	{
		for (int i = 0; i < _loaders.Count; i++) {
			CallbackLoader loader = _loaders[i];
			if (!loader.isFinished && loader.curUrl != null) {
				if (url.Equals(loader.curUrl)) {
					return loader;
				}
			}
		}

		CallbackLoader cl = new CallbackLoader();
		_loaders.Add (cl);
		return cl;
	}

	/// <summary>
	/// Dictionary lookup by name, falling back to getResConfigByName2.
	/// </summary>
	public ResConfig getResConfig(string name)
	{
		if (_resConfigDic != null && _resConfigDic.ContainsKey(name)) {
			return _resConfigDic[name];
		}
		return getResConfigByName2 (name, _resConfig2);
	}

	public BundleInfo getBundleConfig(string name)
	{
		if (_bundleInfoDic != null && _bundleInfoDic.ContainsKey(name)) {
			return _bundleInfoDic[name];
		}
		return getBundleConfigByName (name, _bundleInfo);
	}

	public List<ResConfig> getAllResConfig()
	{
		return _resConfig2;
	}

	public BundleInfo[] getAllBundleInfo()
	{
		return _bundleInfo;
	}

	/// <summary>
	/// lastCallTime is set on insert and refreshed by getRes cache hits; level comes from the
	/// bundle or is given by the caller.
	/// </summary>
	private class ResCacheInfo
	{
		public object res;
		public float lastCallTime;
		public int level;
	}

	public void addResObjToCache(string key, object res, int level)
	{
		addResToCache (key, res, level, _resCaches);
	}

	public void addBundleObjToCache(string key, object res, int level)
	{
		addResToCache (key, res, level, _bundleCaches);
	}

	/// <summary>
	/// Empty keys are ignored, and null objects are logged and not stored; an existing entry with
	/// the same key is replaced.
	/// </summary>
	private void addResToCache(string key, object res, int level, Dictionary<string, ResCacheInfo> dict)
	{
		if (string.IsNullOrEmpty (key))
			return;
		if (res == null) {
			MyLog.LogError("add res to cache null, key " + key + "  " + (dict == _resCaches ? "rescache" : "bundlecache"));
			return;
		}
		ResCacheInfo info = new ResCacheInfo ();
		info.res = res;
		info.lastCallTime = Time.realtimeSinceStartup;
		info.level = level;

		dict[key] = info;
	}

	/// <summary>
	/// Forward slash wins: "a/b\\c.txt" gives "a", and a backslash is only searched when no "/"
	/// exists. A path with no separator is returned unchanged.
	/// </summary>
	private string getDirectoryPath(string fPath)
	{
		int id = fPath.LastIndexOf ("/");
		if (id >= 0) {
			return fPath.Substring(0, id);
		} else {
			id = fPath.LastIndexOf("\\");
			if (id >= 0) {
				return fPath.Substring(0, id);
			}
		}
		return fPath;
	}

	/// <summary>
	/// Bundle resources resolve under _baseURL; other resources use rInfo.path. Both get the
	/// platform prefix.
	/// </summary>
	private string getConfigUrlPath(ResConfig config)
	{
		string path = config.bInfo != null ? _baseURL + calBundInfoPath (config.bInfo) : config.rInfo.path;
		path = convertPlatformUrl (path);
		return path;
	}

	private string convertPlatformUrl(string fp)
	{
		if (fp.StartsWith ("http:") || fp.StartsWith ("https:")) {
			return fp;
		}
		if (isWinMode ()) {
			if (!fp.StartsWith (_fileUrlHead)) {
				fp = _fileUrlHead + fp;
			}
		} else if (Application.platform == RuntimePlatform.Android) { 
			if (!fp.StartsWith (_androidFileUrlHead)) {
				fp = _androidFileUrlHead + fp;
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) { 
			//ipone 不需要前缀了。。。。。。。。。
		} else {
			if (!fp.StartsWith (_fileUrlHead)) {
				fp = _fileUrlHead + fp;
			}
		}
		return fp;
	}

	/// <summary>
	/// With bNameHead "ui" and name "main" this gives "ui/main.assetbundle"; with an empty head,
	/// "main.assetbundle".
	/// </summary>
	private string calBundInfoPath(BundleInfo bdInfo)
	{
		return (string.IsNullOrEmpty(bdInfo.bNameHead) ? string.Empty : bdInfo.bNameHead + "/") + bdInfo.name + ".assetbundle";
	}

	private string calBundInfoPath(BundleInfo bdInfo, string extend)
	{
		return (string.IsNullOrEmpty(bdInfo.bNameHead) ? string.Empty : bdInfo.bNameHead + "/") + bdInfo.name + extend;
	}

	/// <summary>
	/// Given the master array after init, the dictionary decides and a miss returns null without
	/// scanning; any other list is scanned for its first match.
	/// </summary>
	private BundleInfo getBundleConfigByName(string name, IList<BundleInfo> bundles)
	{
		if (_bundleInfoDic != null && bundles == _bundleInfo) {
			if (_bundleInfoDic.ContainsKey(name)) {
				return _bundleInfoDic[name];
			}
			return null;
		}
		for (int i = 0; i < bundles.Count; i++) {
			if (bundles[i].name.Equals(name)) {
				return bundles[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Same dictionary-or-scan rule as getBundleConfigByName; the warning is logged only when a
	/// scan finds nothing.
	/// </summary>
	private ResConfig getResConfigByName2(string name, IList<ResConfig> configs)
	{
		if (_resConfigDic != null && configs == _resConfig2) {
			if (_resConfigDic.ContainsKey(name)) {
				return _resConfigDic[name];
			}
			return null;
		}
		for (int i = 0; i < configs.Count; i++) {
			if (configs[i].rInfo.name.Equals(name)) {
				return configs[i];
			}
		}
        MyLog.LogWarning("can not find resconfig " + name);
		return null;
	}

	/// <summary>
	/// Any editor session counts as Windows-style file URLs, whatever the host OS.
	/// </summary>
	private bool isWinMode()
	{
		return Application.isEditor;
	}
}
