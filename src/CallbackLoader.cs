/*
 * Downloads or reads one resource at a time and reports progress and completion to registered
 * callbacks. Two separate paths share the object. load drives a bare WWW with LoaderCallBack
 * lists. loadFile builds a CallBackLoaderInfo that uses WWW, AssetBundle.LoadFromFileAsync or a
 * synchronous file read, chosen from the path. update must be called repeatedly to poll the active
 * load, retry WWW errors up to maxTryCount times and then fire the callbacks, with callbacks and
 * params paired by list index.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

public class CallbackLoader {
		 public delegate void LoaderCallBack (WWW www,object param);
		 public delegate void LoaderInfoCallBack (CallBackLoaderInfo loadInfo,object param);
		private WWW _www;
		private string _url;

		/// <summary>
		/// Drops per-load state without disposing _www, unlike destroy. The before and after hooks
		/// and _tryCount keep their values.
		/// </summary>
		public void reset() {
			_www = null;
			_isFinished = false;
			_finish = null;
			_process = null;
			_param = null;
			_curCallBackInfo = null;
			_finishCallbacks = null;
			_processCallbacks = null;
			_paramLists = null;
		}

		private bool _isFinished;
		public bool isFinished {
				get {
						return _isFinished;
				}
				private set {
						_isFinished = value;
				}
		}
			
		public void load(string url,LoaderCallBack finish = null,object param = null,LoaderCallBack process = null) {
				if (_finish == null) {
						_finish = new List<LoaderCallBack> ();
				}
				if(_process == null) {
						_process = new List<LoaderCallBack> ();
				}
				if(_param == null) {
						_param = new List<object> ();
				}


				// A new WWW starts only when none is in flight. Later calls attach callbacks to it
				// if the url matches.
				if(_www == null) {
						_isFinished = false;_www = new WWW (url);_url = url;
				}
				if(_www.url.Equals (url)) {
						// Either callback may be null, so the lists can hold null entries, which
						// callDelegateList skips.
						if(finish != null || process !=null) {
								_finish.Add (finish);
								_process.Add (process);
								_param.Add (param);
						}
				}else{
					MyLog.LogError ("error load");
				}
		}

		/// <summary>
		/// Upper bound on reloads after an error. One _tryCount is shared by the load and loadFile
		/// paths.
		/// </summary>
		public int maxTryCount = 3;
		public class CallBackLoaderInfo {
			public const int LoadTypeWWW = 1;
			public const int LoadTypeAssetBundle = 2;
			public const int LoadTypeTxt = 3;
			public const int LoadTypeFile = 4;
			public const int LoadTypeImage = 5;
			public object resObj;
			public string error;
			public float progress;
			public bool isDone;
			public string url;
			public WWW www;
			public AssetBundleCreateRequest bundleReques;
			public int loadType;

			public object callbackShareObj;//此对象在自己定义的对象中，用来保存可以被共性的对象（如表中的Table对象其结构代表的就是一张表，）
			public void setResObj() {
				if(www != null) {
						if(!string.IsNullOrEmpty (www.error)) {
							error = www.error;
						}else {
							// The url extension picks which WWW property to read. If that gives
							// null or the extension is unknown, the bundle, text, texture and raw
							// bytes are tried in that order.
							if(url.EndsWith (".assetbundle")){
								 resObj = www.assetBundle;
							}else if(url.EndsWith (".txt") || url.EndsWith (".json")) {
								 resObj = www.text;
							}else if(url.EndsWith (".png") || url.EndsWith (".jpg")) {
								 resObj = www.texture;
							}

							if(resObj == null) {
									if(www.assetBundle != null) {
											resObj = www.assetBundle;
									}else if(www.text != null) {
											resObj = www.text;
									}else if(www.texture != null) {
											resObj = www.texture;
									}else{
											resObj = www.bytes;
									}
							}
						}
				} else if(bundleReques != null) {
					// A finished bundle request with no bundle becomes an error message instead of
					// a result.
					if(bundleReques.isDone) {
							if(bundleReques.assetBundle != null) {
									resObj = bundleReques.assetBundle;
							}else{
									error = "bundle request fail url:" + url;
							}
					}
				}
			}

			public void updateSelf() {
					// Once isDone is set, polling stops, so the result is filled in only once.
					if(isDone)return;

					if(www != null) {
							progress = www.progress;
							if(www.isDone || www.error != null) {
									isDone = true;
									setResObj ();
							}
					}else if(bundleReques != null) {
							progress = bundleReques.progress;
							if(bundleReques.isDone) {
									isDone = true;
									setResObj ();
							}
					}
			}

			/// <summary>
			/// Clears result and error and opens a fresh WWW on the same url, so updateSelf polls
			/// it again from zero progress.
			/// </summary>
			public void reloadWWW() {
				if(www != null) {
						www.Dispose ();
				}
				isDone = false;
				error = null;
				progress = 0;
				resObj = null;
				www = new WWW (url);
			}

			public static int calLoadTypeByUrl(string url) {
				if(url.StartsWith ("http://") || url.StartsWith ("https://") || url.StartsWith ("file://") || url.StartsWith ("jar:file://")) {
						return LoadTypeWWW;
				}else if(url.EndsWith (".assetbundle")){
						return LoadTypeAssetBundle;
				}else if(url.EndsWith (".txt") || url.EndsWith (".json")) {
						return LoadTypeTxt;
				}else if(url.EndsWith (".png") || url.EndsWith (".jpg")) {
						return LoadTypeImage;
				}else{
						return LoadTypeFile;
				}
			}
		}

		private CallBackLoaderInfo _curCallBackInfo;
		/// <summary>
		/// destroy and reset never clear these hooks, so they wrap the finish callbacks of every
		/// loadFile load on this loader.
		/// </summary>
		public LoaderInfoCallBack beforeFinishCallBack;
		public object beforeFinishCallBackParam;
		public List<LoaderInfoCallBack> _finishCallbacks;
		private List<LoaderCallBack> _finish;
		public LoaderInfoCallBack afterFinishCallBack;
		public object afterFinishCallBackParam;
		public List<LoaderInfoCallBack> _processCallbacks;
		private List<LoaderCallBack> _process;
		public List<object> _paramLists;
		private List<object> _param;


	 public string curUrl {
		 get {
				 if(_curCallBackInfo != null) {
						 return _curCallBackInfo.url;
				 }else if(_www != null) {
						 return _www.url;
				 }
				 return null;
		 }
	 }

	 private int _tryCount;
	 /// <summary>
	 /// 加载文件，作为文件通过callbackinfo获取
	/// </summary>
	/// <param name="path">Path.</param>
	/// <param name="finish">Finish.</param>
	/// <param name="param">Param.</param>
	/// <param name="process">Process.</param>
	public void loadFile(string path,LoaderInfoCallBack finish = null,object param = null,LoaderInfoCallBack process = null) {
		if (_finishCallbacks == null) {
			_finishCallbacks = new List<LoaderInfoCallBack> ();
		}
		if(_processCallbacks == null) {
			_processCallbacks = new List<LoaderInfoCallBack> ();
		}
		if(_paramLists == null) {
			_paramLists = new List<object> ();
		}

		// Only one path loads at a time. A call for the same path just adds callbacks, while a
		// different path is logged and ignored.
		if(_curCallBackInfo != null) {
				if(_curCallBackInfo.url.Equals (path)) {
						if(finish != null || process !=null) {
								_finishCallbacks.Add (finish);
								_processCallbacks.Add (process);
								_paramLists.Add (param);
						}
				}else{
						MyLog.LogError ("error load curloadInfo:" + _curCallBackInfo.url + " newLoad:" + path);
				}
		}else{
				_isFinished = false;
				if(finish != null || process !=null) {
						_finishCallbacks.Add (finish);
						_processCallbacks.Add (process);
						_paramLists.Add (param);
				}
				_curCallBackInfo = new CallBackLoaderInfo ();
				_curCallBackInfo.url = path;
				_curCallBackInfo.loadType = CallBackLoaderInfo.calLoadTypeByUrl (path);

				if(_curCallBackInfo.loadType == CallBackLoaderInfo.LoadTypeWWW){
						_curCallBackInfo.www = new WWW (path);
			} else if(_curCallBackInfo.loadType == CallBackLoaderInfo.LoadTypeAssetBundle) {
					_curCallBackInfo.bundleReques = AssetBundle.LoadFromFileAsync (path);
				}else if(_curCallBackInfo.loadType == CallBackLoaderInfo.LoadTypeTxt) {
						// Text, image and other local files are read synchronously, so the info is
						// already done when loadFile returns and the next update fires the finish
						// callbacks. A read failure sets error and isDone instead of throwing.
						try {
								_curCallBackInfo.resObj = File.ReadAllText (path);
								_curCallBackInfo.isDone = true;
								_curCallBackInfo.progress = 1f;
						} catch (System.Exception e) {
								_curCallBackInfo.isDone = true;
								_curCallBackInfo.error = e.Message;
								MyLog.LogExption (e);
						}
			} else if(_curCallBackInfo.loadType == CallBackLoaderInfo.LoadTypeFile || _curCallBackInfo.loadType == CallBackLoaderInfo.LoadTypeImage) {
						try {
								byte[] info = File.ReadAllBytes (path);
								_curCallBackInfo.resObj = info;
								_curCallBackInfo.isDone = true;
								_curCallBackInfo.progress = 1;
						} catch (System.Exception e) {
								_curCallBackInfo.isDone = true;
								_curCallBackInfo.error = e.Message;
								MyLog.LogExption (e);
						}
			}
		}
	}


	public void update () {
			if(_www != null && !_isFinished) {
					if(!string.IsNullOrEmpty (_www.error) && _tryCount < maxTryCount) {
					_www.Dispose ();
					_www = new UnityEngine.WWW (_url);
					_tryCount++;
					}else{
							callDelegateList (_process, _www, _param);
							if(_www.isDone || _www.error != null) {
									_isFinished = true;
					// The state is cleared before the callbacks run so a callback that calls load
					// again starts a fresh download with its own list.
					var orignalFinish = _finish;
					var orignalParam = _param;
					var finishedWww = _www;
					_www = null;
						destroy ();
					callDelegateList (orignalFinish, finishedWww, orignalParam);
					try {
							finishedWww.Dispose ();
					} catch (System.Exception e) {
							MyLog.LogExption (e);
					}
					}
			}
		}
		
	  // For the loadFile path, updateSelf refreshes progress and result before the process
	  // callbacks see the info.
	  if(_curCallBackInfo != null && !_isFinished) {
			_curCallBackInfo.updateSelf ();
			callDelegateList (_processCallbacks, _curCallBackInfo, _paramLists);

			if(_curCallBackInfo.isDone || _curCallBackInfo.error != null) {
							// Only WWW-backed infos retry. File reads and bundle requests go
							// straight to completion even with an error.
							if(_curCallBackInfo.www != null && !string.IsNullOrEmpty (_curCallBackInfo.error) && _tryCount < maxTryCount) {
									MyLog.LogWarning ("tyrcount:" + _tryCount + " url:" + _curCallBackInfo.url + " loaderror:" + _curCallBackInfo.error);
									_curCallBackInfo.reloadWWW ();
									_tryCount++;
							}else{
						_isFinished = true;
							var orignalFinish = _finishCallbacks;		
						var orignalInfo = _curCallBackInfo;
						var orignalParam = _paramLists;
						// The state is cleared before the callbacks run so a callback that calls
						// loadFile again starts a fresh load with its own list.
						destroy ();
						// beforeFinishCallBack sees the info before the finish list and
						// afterFinishCallBack after it. Each hook call is wrapped, so a failing
						// hook does not stop the rest.
						try{
								if(beforeFinishCallBack != null) {
										beforeFinishCallBack (orignalInfo,beforeFinishCallBackParam);
								}
						}catch (Exception e) {
								MyLog.LogExption (e);
						}
						callDelegateList (orignalFinish, orignalInfo, orignalParam);
						try{
										if(afterFinishCallBack != null) {
												afterFinishCallBack (orignalInfo,afterFinishCallBackParam);
										}
						}catch (Exception e) {
								MyLog.LogExption (e);
						}
			}
		}
		}
	}

		/// <summary>
		/// Calls each non-null entry with the param at the same index. An exception from one
		/// callback is logged and the loop goes on.
		/// </summary>
		private void callDelegateList (List<LoaderCallBack> calls, WWW www, List<object> param) {
				if (calls == null)
						return;
				for (int i = 0; i < calls.Count; i++) {
					try{
						if (calls [i] != null) {
							calls [i] (www,param[i]);
						}
					}catch (Exception e) {
							MyLog.LogExption (e);
					}
				}
		}

	private void callDelegateList (List<LoaderInfoCallBack> calls, CallBackLoaderInfo info, List<object> param) {
		if (calls == null)
				return;
		for (int i = 0; i < calls.Count; i++) {
			try{
				if (calls [i] != null) {
					calls [i] (info,param[i]);
				}
			}catch (Exception e) {
					MyLog.LogExption (e);
			}
		}
	}

	/// <summary>
	/// Disposes any in-flight WWW and clears per-load state. The hooks, maxTryCount and _tryCount
	/// are left as they are.
	/// </summary>
	private void destroy () {
			 try {
					if(_www != null) {
							_www.Dispose ();
					}
			} catch (System.Exception e) {
					MyLog.LogExption (e);
			}
			_www = null;
			_finish = null;
			_process = null;
			_param = null;
			_curCallBackInfo = null;
			_finishCallbacks = null;
			_processCallbacks = null;
			_paramLists = null;
	}
}
