using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
    static void initManifest()
    {
        if (GameSetting.instance == null)
        {
            new GameObject("GameController").AddComponent<GameSetting>();
        }
        GameSetting.instance.loadResFromBundle = true;
        GameResUpdateMan.instance.initConfig();
    }

    static void runFrames(System.Func<bool> done)
    {
        for (int i = 0; i < 30 && !done(); i++)
        {
            EngineHost.RunFrame(0.02f);
            ResManager.instance.update();
        }
    }

    [Fact]
    public void OnceTheSdkAnswersThePreloadingScreenIsBuiltFromThePreBundle()
    {
        initManifest();
        Assert.StartsWith("http://127.0.0.1:", GameResUpdateMan.instance.gameInfo.svrUrl);
        if (GameObject.Find("UI") == null)
        {
            new GameObject("UI").AddComponent<UIRoot>();
        }
        bool configOk = false;
        GameResUpdateMan.instance.initConfigCallback += () => configOk = true;
        FNSdkCallbackUnity.initState = 1;
        GameResUpdateMan.instance.checkSdkInit();
        runFrames(() => configOk);

        Assert.True(configOk);
        PreLoading preloading = GameResUpdateMan.instance._preloadingUI;
        Assert.NotNull(preloading._loadingMes);
        Assert.Same(UIManager.instance.uiParent.transform, preloading.transform.parent);
        // the config callback unloads the "pre" bundle; its assets stay cached for the start after it
        ResManager.instance.unLoadBoundle("pre");
        Assert.True(ResManager.instance.getRes("pre_ui_tip") is GameObject);
    }

    [Fact]
    public void TheLevelOneQueueCachesLuaLib()
    {
        initManifest();
        Dictionary<string, object> result = null;
        ResManager.instance.loadQueueByLevel(1, (res, info) => result = res);
        runFrames(() => result != null);

        Assert.NotNull(result);
        TextAsset lib = ResManager.instance.getRes("lua_lib.lua") as TextAsset;
        Assert.Contains("mylua_version", lib.text);
    }
}
