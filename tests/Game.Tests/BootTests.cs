/*
 * Starts the shared game and asserts on boot work that becomes visible within a frame limit: the
 * preloading screen built under the UI parent, and lua_lib.lua cached by the resource manager.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void ThePreloadingScreenIsBuiltFromThePreBundleAndItsAssetsOutliveTheBundle()
    {
        SharedGame.start();
        // The game server URL must point at the loopback address.
        Assert.StartsWith("http://127.0.0.1:", GameResUpdateMan.instance.gameInfo.svrUrl);
        Assert.True(Boot.FramesUntil(() => GameResUpdateMan.instance._preloadingUI != null, 100));
        PreLoading preloading = GameResUpdateMan.instance._preloadingUI;
        Assert.NotNull(preloading._loadingMes);
        Assert.Same(UIManager.instance.uiParent.transform, preloading.transform.parent);
        // the config callback unloads the "pre" bundle; its assets stay cached for the start after it
        Assert.True(ResManager.instance.getRes("pre_ui_tip") is GameObject);
    }

    [Fact]
    public void TheLevelOneQueueCachesLuaLib()
    {
        SharedGame.start();
        Assert.True(Boot.FramesUntil(() => ResManager.instance.getRes("lua_lib.lua") != null, 300));
        TextAsset lib = ResManager.instance.getRes("lua_lib.lua") as TextAsset;
        Assert.Contains("mylua_version", lib.text);
    }
}
