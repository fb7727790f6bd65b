/*
 * Wraps one asynchronous asset load from an already opened AssetBundle and passes its progress and
 * completion on to callbacks. A caller starts it with load for one named asset or loadAll for a
 * set of names, then must call update repeatedly until isFinished is true. Callbacks and their
 * params sit in three parallel lists matched by index. destroy clears these lists and the request
 * once the load ends.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BundleLoader {
		 public delegate void BundleLoaderCallBack (BundleLoader request,object param);

		private bool _isFinished;
		public bool isFinished {
			get {
					return _isFinished;
			}
			private set {
					_isFinished = value;
			}
		}

		private AssetBundleRequest _request;

		public AssetBundleRequest request {
			get {
					return _request; 
			}
		}
		private string _bundlePath;//bundle的唯一标识

		public string bundlePath {
			 get {
					return _bundlePath;
			}
		}

		private AssetBundle _bundle;

		public AssetBundle bundle {
			 get {
					return _bundle;
			}
		}

		private List<BundleLoaderCallBack> _finish;
		private List<BundleLoaderCallBack> _process;
		public List<object> _param;
		public void load(string bundlePath,AssetBundle bundle,Type type,BundleLoaderCallBack finish = null,object param=null,BundleLoaderCallBack process = null) {
				if (_finish == null) {
						_finish = new List<BundleLoaderCallBack> ();
				}
				if(_process == null) {
						_process = new List<BundleLoaderCallBack> ();
				}
				if(_param == null) {
						_param = new List<object> ();
				}

				// A second call joins the pending load only with the same path and bundle.
				// Callbacks are kept only when both finish and process are given, so the three
				// lists stay the same length.
				if((_bundlePath == null && _bundle == null) || (_bundlePath == bundlePath && _bundle == bundle)) {
						if(finish != null && process != null) {
								_finish.Add (finish);
								_process.Add (process);
								_param.Add (param);
						}
				}else{
						MyLog.LogError ("error load");
				}

				// Only the first call starts a request. If the bundle lacks the asset, finish
				// callbacks run at once and the loader is cleared, so update then does nothing.
				if(_request == null) {
						_bundle = bundle; _bundlePath = bundlePath;
						if(!bundle.Contains(bundlePath)) {
								_isFinished = true;
								callDelegateList (_finish);
								destroy ();
						}else{
								_isFinished = false;
								_isloadQueue = false;
								_request = bundle.LoadAssetAsync (bundlePath, type);
						}
				}
		}

		private bool _isloadQueue;
		private IList<string> _queuePaths;
		private IList<Type> _queueTypes;

		public Dictionary<string,UnityEngine.Object> queueResResult;

		public void loadAll(IList<string> bundlePaths,AssetBundle bundle,List<Type> types, BundleLoaderCallBack finish = null,System.Object param = null,BundleLoaderCallBack process = null) {
				if (_finish == null) {
						_finish = new List<BundleLoaderCallBack> ();
				}
				if(_process == null) {
						_process = new List<BundleLoaderCallBack> ();
				}
				if(_param == null) {
						_param = new List<object> ();
				}

				if(_bundle == null) {
						if(finish != null && process != null) {
								_finish.Add (finish);
								_process.Add (process);
								_param.Add (param);
						}
				}else{
						MyLog.LogError ("error load");
				}

				if(_request == null) {
						_bundle = bundle; _isFinished = false; _isloadQueue = true;
						_queuePaths = bundlePaths; _queueTypes = types;
						 // Every asset in the bundle is loaded. update then keeps only those whose
						 // name and exact type appear in bundlePaths and types.
						 _request = bundle.LoadAllAssetsAsync ();
				}
		}


		public void update () {
				if(_request == null)	return;

				// Process callbacks run on every update pass, including the pass that sees the
				// request done.
				callDelegateList (_process);

				if (_request.isDone) {
						_isFinished = true;

						if(!_isloadQueue) {
							callDelegateList (_finish);
						}else {
								Dictionary<string,UnityEngine.Object> ress = new Dictionary<string, UnityEngine.Object> ();
								var all = _request.allAssets;
								for(int i = 0; i < all.Length; i++) {
										// Names and types pair by index. With paths ["hero","bg"]
										// and types [Texture2D, AudioClip], a Texture2D named bg
										// is skipped. GetType().Equals needs the exact type, so
										// subclasses do not match.
										int index = _queuePaths.IndexOf (all[i].name);
										if(index >= 0) {
												var tp = _queueTypes[index];
												if(all[i].GetType ().Equals (tp)){
														// When two matching assets share a name, the first
														// is kept and the later one is only logged.
														if(!ress.ContainsKey (all[i].name)) {
																ress.Add (all[i].name,all[i]);
														}else{
																 MyLog.LogError ("bundl has multy res bundl:" + _bundle.name + " res:" + all[i].name);
														}
												}
										}
								}

								queueResResult = ress;
								if(_finish != null) {
										for(int i = 0,max = _finish.Count;i < max;i++) {
												if(_finish[i] != null) {
														try{
																_finish[i] (this,_param[i]);
														}catch(Exception e) {
																MyLog.LogExption (e);
														}
												}
										}
								}
						}

						// destroy leaves _isFinished and queueResResult alone, so both stay
						// readable after the load ends.
						destroy ();
				} 
		}

		private void callDelegateList (List<BundleLoaderCallBack> calls) {
				if (calls == null)
						return;
			for (int i = 0; i < calls.Count; i++) {
				try{
					if (calls [i] != null) {
						calls [i] (this,_param[i]);
					}
				}catch(Exception e) {
						MyLog.LogExption (e);
				}
			}
		}

		private void destroy () {
				_request = null;
				_bundle = null;
				_bundlePath = null;
				_finish = null;
				_process = null;
				_param = null;
		}
}
