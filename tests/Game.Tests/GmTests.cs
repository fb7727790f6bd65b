using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;
using static SharedGame;

public class GmTests
{
    /// <summary>
    /// The main screen of a game started with "-debugui" in its game info options, as a tester
    /// starts it: the debug tools are added as the game preloads. The test of this class that
    /// boots the game sets the option.
    /// </summary>
    static void toMainScreenWithDebugTools()
    {
        if (SharedGame.server == null)
        {
            SharedGame.start();
            GameResUpdateMan.instance.gameInfo.option = new string[] { "-debugui" };
        }
        SharedGame.toMainScreen();
        Assert.True(GameData.debugui);
        Assert.True(Boot.FramesUntil(() => DebugPanel._panel != null, 100));
    }

    /// <summary>
    /// Shift+T on the desktop shows or hides the debug console.
    /// </summary>
    static void toggleConsole()
    {
        bool shown = DebugPanel._panel._mes.activeSelf;
        Assert.Null(Boot.Run("key LeftShift"));
        Assert.Null(Boot.Run("key T"));
        Assert.True(Boot.FramesUntil(() => DebugPanel._panel._mes.activeSelf != shown, 5));
    }

    /// <summary>
    /// A command typed into the shown console and submitted; what the console's log then reads.
    /// </summary>
    static string command(string line)
    {
        string input = pathOf(DebugPanel._panel.transform) + "/mes/input";
        Assert.Null(Boot.Run("type " + input + " " + line));
        Assert.Null(Boot.Run("submit " + input));
        return DebugPanel._panel.transform.Find("mes/mesArea").GetComponent<UILabel>().text;
    }

    /// <summary>
    /// A level typed into the input and sent with the button: the server's player and the game's
    /// role take it.
    /// </summary>
    static void setLevel(string input, string send, int lv)
    {
        PlayerFile p = SharedGame.server.player;
        Assert.Null(Boot.Run("type " + input + " " + lv));
        Assert.Null(Boot.Run("click " + send));
        Assert.True(Boot.FramesUntil(() => p.lv == lv && GameData.itn.mp.role.lv == lv, 300));
    }

    /// <summary>
    /// Opens the main chat and says "!opengmzhaoxi" in the world channel: the GM window opens.
    /// </summary>
    static GMCodeUI openGm(ChatUIMain chat)
    {
        string window = pathOf(chat.transform);
        Assert.Null(Boot.Run("click " + pathOf(UIManager.instance.mainUI.transform) + "/btn0"));
        Assert.True(Boot.FramesUntil(() => chat.transform.Find("chatObj").gameObject.activeInHierarchy, 100));
        Assert.Null(Boot.Run("click " + window + "/chatObj/tabs/tab0"));
        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input !opengmzhaoxi"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/bottom/sendBtn"));
        GMCodeUI gm = null;
        Assert.True(Boot.FramesUntil(() => (gm = Object.FindObjectOfType<GMCodeUI>()) != null && gm.gameObject.activeInHierarchy, 300));
        return gm;
    }

    [Fact]
    public void TheGmWindowOpenedFromTheChatGivesCoinsItemsAndALevel()
    {
        toMainScreenWithDebugTools();
        PlayerFile p = SharedGame.server.player;
        ChatUIMain chat = UIManager.instance.chatUIMain;
        string window = pathOf(chat.transform);
        int lv = p.lv;
        GMCodeUI gm = openGm(chat);
        string gmPath = pathOf(gm.transform);
        Transform grid = gm.transform.Find("Scroll View/Grid");
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "message", "(1)Give coins") != null, 100));

        uint coin = p.coin;
        UICamera.Click(rowNamed(grid, "message", "(1)Give coins").Find("btn").gameObject);
        Assert.Null(Boot.Run("type " + gmPath + "/InputGMParam1 500"));
        Assert.Equal("!give 1 1 500", gm.transform.Find("InputGM").GetComponent<UIInput>().value);
        Assert.Null(Boot.Run("click " + gmPath + "/sureBtn"));
        Assert.True(Boot.FramesUntil(() => p.coin == coin + 500 && GameData.itn.mp.role.coin == p.coin, 300));

        UICamera.Click(rowNamed(grid, "message", "(3)Give items").Find("btn").gameObject);
        Assert.Null(Boot.Run("type " + gmPath + "/InputGMParam1 10"));
        Assert.Null(Boot.Run("type " + gmPath + "/InputGMParam2 2"));
        UICamera.Click(rowNamed(grid, "message", "(3)Give items").Find("btn").gameObject);
        Assert.True(Boot.FramesUntil(() => p.box.items.Exists(i => i.id == 10 && i.num >= 2), 300));
        // Item 10 is the rename card, which the game counts and names in its tip.
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("恭喜你获得了Rename card"), 300));

        UICamera.Click(rowNamed(grid, "message", "(4)Set level").Find("btn").gameObject);
        setLevel(gmPath + "/InputGMParam1", gmPath + "/sureBtn", 7);
        setLevel(gmPath + "/InputGMParam1", gmPath + "/sureBtn", lv);

        // A command the server doesn't know goes out with its repeated spaces dropped, and changes
        // nothing.
        uint coinNow = p.coin;
        uint diamond = p.diamond;
        Assert.Null(Boot.Run("type " + gmPath + "/InputGM !nosuch  9"));
        Assert.Null(Boot.Run("submit " + gmPath + "/InputGM"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("发送 GM指令: nosuch 9"), 100));
        Boot.Frames(30);
        Assert.Equal(coinNow, p.coin);
        Assert.Equal(diamond, p.diamond);

        Assert.Null(Boot.Run("click " + gmPath + "/closeBtn"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !gm.gameObject.activeInHierarchy && !chat.transform.Find("chatObj").gameObject.activeSelf, 100));
    }

    [Fact]
    public void TheConfigEditorOpenedFromTheGmWindowEditsATankRow()
    {
        toMainScreenWithDebugTools();
        ChatUIMain chat = UIManager.instance.chatUIMain;
        GMCodeUI gm = openGm(chat);
        Assert.Null(Boot.Run("click " + pathOf(gm.transform) + "/gmType/Toggle3"));
        GMConfigEditorUI editor = null;
        Assert.True(Boot.FramesUntil(() => (editor = Object.FindObjectOfType<GMConfigEditorUI>()) != null
            && editor.gameObject.activeInHierarchy && !gm.gameObject.activeInHierarchy, 300));
        Transform tables = editor.transform.Find("configList/configView/configGrid");
        Transform rows = editor.transform.Find("dataList/dataView/dataGrid");
        Transform fields = editor.transform.Find("propertyWindow/propertyView/propertyGrid");
        string des = GameData.itn.cfg.getTankConfigByID(2).des;

        UICamera.Click(rowNamed(tables, "configName", "TankConfig").gameObject);
        Assert.True(rows.gameObject.activeInHierarchy);
        UICamera.Click(rowNamed(rows, "dataName", "2:Striker").gameObject);
        UIInput value = rowNamed(fields, "name", "des").Find("value").GetComponent<UIInput>();
        UIInput name = rowNamed(fields, "name", "name").Find("value").GetComponent<UIInput>();
        Assert.Equal(des, value.value);
        Assert.Contains("Label \"" + des + "\"", Boot.Screen());
        value.value = "Edited striker";
        name.value = "Raider";
        // The third field (tankType) is the second row cloned from the template, typed as the Player types.
        string tankType = pathOf(fields) + "/propertyItemPre(Clone)#1/value";
        int type = GameData.itn.cfg.getTankConfigByID(2).tankType;
        Assert.Null(Boot.Run("type " + tankType + " " + (type + 1)));
        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/propertyWindow/submitBtn"));
        Assert.Equal("Edited striker", GameData.itn.cfg.getTankConfigByID(2).des);
        Assert.Equal(type + 1, GameData.itn.cfg.getTankConfigByID(2).tankType);
        Assert.NotNull(rowNamed(rows, "dataName", "2:Raider"));
        value.value = des;
        name.value = "Striker";
        Assert.Null(Boot.Run("type " + tankType + " " + type));
        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/propertyWindow/submitBtn"));
        Assert.Equal(des, GameData.itn.cfg.getTankConfigByID(2).des);
        Assert.Equal(type, GameData.itn.cfg.getTankConfigByID(2).tankType);
        Assert.NotNull(rowNamed(rows, "dataName", "2:Striker"));
        // A refused submit names the field that won't convert and changes none before it.
        name.value = "Raider";
        rowNamed(fields, "name", "tankType").Find("value").GetComponent<UIInput>().value = "x";
        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/propertyWindow/submitBtn"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("tankType:"), 100));
        Assert.Equal("Striker", GameData.itn.cfg.getTankConfigByID(2).name);

        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/configList/configCloseBtn"));
        Assert.Null(Boot.Run("click " + pathOf(chat.transform) + "/chatObj/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !editor.gameObject.activeInHierarchy && !chat.transform.Find("chatObj").gameObject.activeSelf, 100));
    }

    /// <summary>
    /// A MyLuaBehaviour that loads its script from the lua bundle (through GameModeController's
    /// "getRes") runs it in the game's shared Lua environment the first time; one loading the same
    /// script later only binds its functions and does not run it again.
    /// </summary>
    [Fact]
    public void ALuaBehaviourRunsItsScriptFromTheLuaBundleOnce()
    {
        toMainScreenWithDebugTools();
        XLua.LuaEnv env = MyLuaManager.instance.luaMan;
        MyLuaBehaviour.loadedLuaRes.Remove("lua_lib.lua.txt");
        env.DoString("mylua_version = 0");
        GameObject first = new GameObject("luaFirst");
        first.SetActive(false);
        MyLuaBehaviour lua = first.AddComponent<MyLuaBehaviour>();
        lua.autoLoadLuaFromRes = true;
        lua.luaResname = "lua_lib.lua.txt";
        lua.luaMoudelName = "lua_lib";
        first.SetActive(true);
        Assert.Same(env, lua.luaMan);
        Assert.Equal(1, env.Global.Get<int>("mylua_version"));

        env.DoString("mylua_version = 0");
        GameObject second = Object.Instantiate(first);
        Boot.Frames(2);
        Assert.Equal(0, env.Global.Get<int>("mylua_version"));
        Object.Destroy(first);
        Object.Destroy(second);
        env.DoString("mylua_version = 1");
    }

    /// <summary>
    /// An object carrying AddComponentByName and a named ParamMono: the named component is added
    /// with its fields from the ParamMono, after its Awake, so its Lua module loads and runs from
    /// Start; the tool removes itself.
    /// </summary>
    [Fact]
    public void AComponentAddedByNameTakesItsFieldsFromTheParamMonoAndRunsItsLuaFromStart()
    {
        toMainScreenWithDebugTools();
        GameObject go = new GameObject("luaTank");
        go.SetActive(false);
        ParamMono param = go.AddComponent<ParamMono>();
        param.paramName = "luaInit";
        param.kps = new ParamMonoKPData[0];
        param.kpsSimple = new ParamMonoKPDataSimple[] {
            new ParamMonoKPDataSimple { key = "autoStartLod", boolValue = true },
            new ParamMonoKPDataSimple { key = "autoLoadLuaStr", boolValue = true },
            new ParamMonoKPDataSimple { key = "luaMoudelName", strValue = "luaTank" },
            new ParamMonoKPDataSimple { key = "luaStr", strValue = "luaTankLog = '' " +
                "_G['luaTank.Start'] = function(go) luaTankLog = luaTankLog .. 'Start ' .. go.name .. ';' end " +
                "_G['luaTank.Update'] = function(go) luaTankLog = luaTankLog .. 'Update;' end" },
        };
        AddComponentByName adder = go.AddComponent<AddComponentByName>();
        adder.componentName = "MyLuaBehaviour";
        adder.initDataFromParamMono = true;
        adder.initDataParamMonoName = "luaInit";
        go.SetActive(true);
        MyLuaBehaviour lua = go.GetComponent<MyLuaBehaviour>();
        Assert.Equal("luaTank", lua.luaMoudelName);

        Boot.Frames(2);
        Assert.Equal("Start luaTank;Update;Update;", lua.luaMan.Global.Get<string>("luaTankLog"));
        Assert.Null(go.GetComponent<AddComponentByName>());
        Object.Destroy(go);
    }

    [Fact]
    public void TheDebugConsoleRunsItsCommandsAndNamesAnUnknownOne()
    {
        toMainScreenWithDebugTools();
        toggleConsole();
        Assert.Contains("userid:" + GameData.itn.mp.id, command("userinfo"));
        command("timespeed 0.5");
        Assert.Equal(0.5f, Time.timeScale);
        command("timespeed 1");
        Assert.Equal(1f, Time.timeScale);
        command("savekey gmTestKey on");
        Assert.Equal("on", PlayerPrefs.GetString("gmTestKey"));
        int rate = Application.targetFrameRate;
        command("showfps 40");
        Assert.Equal(40, PlayerPrefs.GetInt("targetFrameRate"));
        Assert.True(DebugPanel._panel.transform.Find("fps").gameObject.activeSelf);
        command("showfps " + rate);
        Assert.Equal(rate, Application.targetFrameRate);

        Assert.EndsWith("nosuch 3\nunknow nosuch", command("nosuch 3"));
        // A command missing its argument is reported with the error, and changes nothing.
        Assert.EndsWith("timespeed\nIndex was outside the bounds of the array.", command("timespeed"));
        Assert.Equal(1f, Time.timeScale);
        // a scene that isn't there leaves the game as it was
        command("loadtest nosuch");
        Boot.Frames(10);
        Assert.Equal(GAME_STATE.NORMAL, GameModeController.instance.curState);
        Assert.True(UIManager.instance.mainUI.gameObject.activeInHierarchy);
        toggleConsole();
    }

    [Fact]
    public void TheDebugWindowOpenedFromTheConsoleGivesCoinsAndSetsTheLevel()
    {
        toMainScreenWithDebugTools();
        PlayerFile p = SharedGame.server.player;
        toggleConsole();
        command("openui pre_ui_debug_win");
        WindowBase win = null;
        Assert.True(Boot.FramesUntil(() => (win = UIManager.instance.getWiondowBase("pre_ui_debug_win")) != null
            && win.gameObject.activeInHierarchy, 100));
        toggleConsole();
        string path = pathOf(win.transform);

        uint coin = p.coin;
        Assert.Null(Boot.Run("click " + path + "/mainPage/addMoney/grid/gold"));
        Assert.True(Boot.FramesUntil(() => p.coin == coin + 99999 && GameData.itn.mp.role.coin == p.coin, 300));
        int lv = p.lv;
        Assert.Equal("1", win.transform.Find("mainPage/lvInput").GetComponent<UIInput>().value);
        setLevel(path + "/mainPage/lvInput", path + "/mainPage/lvSureBtn", 6);
        setLevel(path + "/mainPage/lvInput", path + "/mainPage/lvSureBtn", lv);

        // The window's frame rate switch is the game's setting, and the console's label follows it.
        GameObject fps = DebugPanel._panel.transform.Find("fps").gameObject;
        bool showFps = GameSetting.instance.showFps;
        Assert.Null(Boot.Run("click " + path + "/mainPage/fps/fpsToggle"));
        Assert.True(GameSetting.instance.showFps != showFps && fps.activeSelf != showFps);
        Assert.Null(Boot.Run("click " + path + "/mainPage/fps/fpsToggle"));
        Assert.True(GameSetting.instance.showFps == showFps && fps.activeSelf == showFps);

        Assert.Null(Boot.Run("click " + path + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !win.gameObject.activeInHierarchy, 100));
    }

    static int count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    /// <summary>
    /// The hot script window opened from the console: its HotScriptMono adds the type named by its
    /// TextName from the assembly its resource names, which then runs; ObjMethDebug logs the
    /// window's waking, start and closing.
    /// </summary>
    [Fact]
    public void TheHotWindowAddsTheTypeItsResourceNamesAndLogsItsLifeCycle()
    {
        toMainScreenWithDebugTools();
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        try
        {
            toggleConsole();
            command("openui pre_ui_hot_win");
            toggleConsole();
            WindowBase win = UIManager.instance.getWiondowBase("pre_ui_hot_win");
            Assert.Same(win, HotWin.current);
            Boot.Frames(2);
            Assert.NotNull(win.GetComponent<HotTest>());
            Assert.Equal(1, HotScriptMono.tt);
            Assert.NotNull(ParamMono.getParamMono(win.gameObject, "hot1", false));
            Assert.Null(Boot.Run("click " + pathOf(win.transform) + "/closeBtn"));
            Assert.True(Boot.FramesUntil(() => !win.gameObject.activeInHierarchy, 100));
        }
        finally
        {
            Console.SetOut(stdout);
        }
        string name = "pre_ui_hot_win(Clone)";
        // ObjListener writes at MyLog's normal level, which GameSetting turns off as it wakes: the
        // lines are ObjMethDebug's alone.
        Assert.False(MyLog.levelFiltArr[0]);
        Assert.Equal(1, count(log.ToString(), "Awake " + name));
        Assert.Equal(1, count(log.ToString(), "Start " + name));
        Assert.Equal(1, count(log.ToString(), "OnDisable " + name));
    }
}
