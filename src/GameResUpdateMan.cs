using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// Start of the game before the preloading: reads the game info and the resource manifest from
/// the streaming assets, hands the manifest to ResManager, shows the preloading screen from the
/// "pre" bundle and then raises initConfigCallback. The resources are the local ones, so nothing
/// is downloaded.
/// </summary>
public class GameResUpdateMan
{
	private const string GAME_INFO_FILE = "gameinfo.json";
	private const string RES_CONFIG_FILE = "resconfig.json";
	private const string PRE_BUNDLE = "pre";
	private const string PRELOADING_UI = "pre_ui_pre_preloading";
	/// <summary>
	/// Steps of the progress bar; the game reports the last two, 6 for the preloaded bundles and
	/// 7 for the config tables.
	/// </summary>
	private const int MAX_STEP = 7;

	private static GameResUpdateMan _instance;

	public static GameResUpdateMan instance
	{
		get {
			if (_instance == null) {
				_instance = new GameResUpdateMan();
			}
			return _instance;
		}
	}

	public event Action initConfigCallback;
	public GameInfo gameInfo;
	public PreLoading _preloadingUI;
	/// <summary>
	/// Set once the preloaded resources are released and the config tables are read.
	/// </summary>
	public bool realeasedPreRes = false;
	private bool _sdkChecked = false;
	private string _updateInfo;

	/// <summary>
	/// Reads the game info and the manifest once. The manifest is a list of bundles, each
	/// {name, level, version, unload, bNameHead, res:[{name, path, type}]}.
	/// </summary>
	public void initConfig()
	{
		if (gameInfo != null) {
			return;
		}
		gameInfo = JsonMapper.ToObject<GameInfo>(readStreamingText(GAME_INFO_FILE));
		List<ResConfig> resList = new List<ResConfig>();
		List<BundleInfo> bundleList = new List<BundleInfo>();
		JsonData bundles = JsonMapper.ToObject(readStreamingText(RES_CONFIG_FILE))["bundles"];
		for (int i = 0; i < bundles.Count; i++) {
			JsonData bNode = bundles[i];
			BundleInfo bInfo = new BundleInfo();
			bInfo.name = (string)bNode["name"];
			bInfo.level = (int)bNode["level"];
			bInfo.version = (int)bNode["version"];
			bInfo.unload = (int)bNode["unload"];
			bInfo.bNameHead = (string)bNode["bNameHead"];
			bundleList.Add(bInfo);
			JsonData res = bNode["res"];
			for (int j = 0; j < res.Count; j++) {
				resList.Add(new ResConfig(new ResConfigData(res[j], bInfo)));
			}
		}
		ResManager.instance.callInitedConfig(resList, bundleList.ToArray());
	}

	private string readStreamingText(string fileName)
	{
		return File.ReadAllText(Application.streamingAssetsPath + "/" + fileName);
	}

	/// <summary>
	/// Goes on once the SDK has answered, whether its init went well or not, and only once.
	/// </summary>
	public void checkSdkInit()
	{
		if (FNSdkCallbackUnity.initState == 0 || _sdkChecked) {
			return;
		}
		if (FNSdkCallbackUnity.initState == 2) {
			MyLog.LogWarning("sdk init failed");
		}
		_sdkChecked = true;
		initConfig();
		ResManager.instance.loadBundl(ResManager.instance.getBundleConfig(PRE_BUNDLE), preBundleLoaded);
	}

	/// <summary>
	/// Every asset of the "pre" bundle is cached before the bundle is unloaded in the config
	/// callback, so the preloading screens can be built again later.
	/// </summary>
	private void preBundleLoaded(CallbackLoader.CallBackLoaderInfo loadInfo, object info)
	{
		if (!string.IsNullOrEmpty(loadInfo.error)) {
			MyLog.LogError("load pre bundle error:" + loadInfo.error);
			return;
		}
		List<ResConfig> allRes = ResManager.instance.getAllResConfig();
		for (int i = 0; i < allRes.Count; i++) {
			if (allRes[i].bInfo != null && allRes[i].bInfo.name == PRE_BUNDLE) {
				ResManager.instance.getRes(allRes[i].rInfo.name);
			}
		}
		GameObject preloadingPfab = ResManager.instance.getRes(PRELOADING_UI) as GameObject;
		GameObject preloadingObj = NGUITools.AddChild(UIManager.instance.uiParent, preloadingPfab);
		_preloadingUI = preloadingObj.GetComponent<PreLoading>();
		_preloadingUI.showObj(true, false, false, false);
		if (initConfigCallback != null) {
			initConfigCallback();
		}
	}

	/// <summary>
	/// Step p of 0..1 is drawn on the preloading bar as part of all MAX_STEP steps.
	/// </summary>
	public void setUpProcess(int step, float p)
	{
		_preloadingUI.setBarProcess(Mathf.Clamp01((step - 1 + p) / MAX_STEP), false);
	}

	/// <summary>
	/// The atlases draw from the textures of the bundles they came with; the preloaded bundles
	/// are released without unloading their assets, so there is nothing to bind again.
	/// </summary>
	public void bindAtlasTexture()
	{
	}

	/// <summary>
	/// Resources are local, so only a new game version announced by the SDK needs an update; it is
	/// shown once on the main map.
	/// </summary>
	public void checkShouldUpdateGame(bool show)
	{
		if (show && !string.IsNullOrEmpty(_updateInfo)) {
			MessageBoxManager.instance.addMes(_updateInfo);
			_updateInfo = null;
		}
	}

	public void sdkUpdateCallBack(string info)
	{
		MyLog.LogWarning("sdk update " + info);
		_updateInfo = info;
	}
}
