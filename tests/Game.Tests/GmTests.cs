using UnityEngine;
using Xunit;

public class GmTests
{
    static string pathOf(Transform tf)
    {
        return tf.parent == null ? tf.name : pathOf(tf.parent) + "/" + tf.name;
    }

    /// <summary>
    /// The shown row under grid whose child label child reads text. The rows are clones of one
    /// name, so they are clicked as objects, not by path.
    /// </summary>
    static Transform rowNamed(Transform grid, string child, string text)
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform row = grid.GetChild(i);
            if (row.gameObject.activeSelf && row.Find(child).GetComponent<UILabel>().text == text)
            {
                return row;
            }
        }
        return null;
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
        SharedGame.toMainScreen();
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

        UICamera.Click(rowNamed(grid, "message", "(4)Set level").Find("btn").gameObject);
        Assert.Null(Boot.Run("type " + gmPath + "/InputGMParam1 7"));
        Assert.Null(Boot.Run("click " + gmPath + "/sureBtn"));
        Assert.True(Boot.FramesUntil(() => p.lv == 7 && GameData.itn.mp.role.lv == 7, 300));
        Assert.Null(Boot.Run("type " + gmPath + "/InputGMParam1 " + lv));
        Assert.Null(Boot.Run("click " + gmPath + "/sureBtn"));
        Assert.True(Boot.FramesUntil(() => p.lv == lv && GameData.itn.mp.role.lv == lv, 300));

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
        SharedGame.toMainScreen();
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

        UICamera.Click(rowNamed(tables, "configName", "TankConf").gameObject);
        Assert.True(rows.gameObject.activeInHierarchy);
        UICamera.Click(rowNamed(rows, "dataName", "2:Striker").gameObject);
        UIInput value = rowNamed(fields, "name", "des").Find("value").GetComponent<UIInput>();
        Assert.Equal(des, value.value);
        value.value = "Edited striker";
        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/propertyWindow/submitBtn"));
        Assert.Equal("Edited striker", GameData.itn.cfg.getTankConfigByID(2).des);
        value.value = des;
        Assert.Null(Boot.Run("click " + pathOf(editor.transform) + "/propertyWindow/submitBtn"));
        Assert.Equal(des, GameData.itn.cfg.getTankConfigByID(2).des);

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
        SharedGame.toMainScreen();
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
        SharedGame.toMainScreen();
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
}
