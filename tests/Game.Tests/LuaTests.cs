/*
 * Checks two bridges from Unity components to data: MyLuaBehaviour calling a Lua module's Awake,
 * Start and Update in step with the object, and ParamMono filling an object's fields from JSON
 * stored under each field's name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LuaTests
{
    public class Reward
    {
        public int count;
        public string name;
    }

    /// <summary>
    /// The field names reward and ids are the keys the JSON entries are stored under; one is an
    /// object and one is a list.
    /// </summary>
    public class RewardHolder
    {
        public Reward reward;
        public List<int> ids;
    }

    [Fact]
    public void MyLuaBehaviourCallsTheModulesFunctions()
    {
        GameObject go = new GameObject("tank");
        // The object is inactive while the component is set up, so Awake runs only at
        // SetActive(true), once luaStr and the module name are in place.
        go.SetActive(false);
        MyLuaBehaviour lua = go.AddComponent<MyLuaBehaviour>();
        lua.autoLoadLuaStr = true;
        lua.luaMoudelName = "tankLua";
        // initLuaFunc asks the globals for "tankLua.Awake" and so on as whole names.
        lua.luaStr = "tankLuaLog = '' local m = {} " +
            "function m.Awake(go) tankLuaLog = tankLuaLog .. 'Awake ' .. go.name .. ';' end " +
            "function m.Start(go) tankLuaLog = tankLuaLog .. 'Start;' end " +
            "function m.Update(go) tankLuaLog = tankLuaLog .. 'Update;' end " +
            "for k, f in pairs(m) do _G['tankLua.' .. k] = f end";
        go.SetActive(true);
        // Awake has run on activation with the object's name. The first frame adds Start and
        // Update, and the second adds only Update.
        Assert.Equal("Awake tank;", lua.luaMan.Global.Get<string>("tankLuaLog"));
        EngineHost.RunFrame(0.02f);
        EngineHost.RunFrame(0.02f);
        Assert.Equal("Awake tank;Start;Update;Update;", lua.luaMan.Global.Get<string>("tankLuaLog"));
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void ParamMonoFillsAFieldFromItsJson()
    {
        ParamMono param = new GameObject("param").AddComponent<ParamMono>();
        param.kpsSimple = new ParamMonoKPDataSimple[0];
        param.kps = new ParamMonoKPData[] {
            new ParamMonoKPData { key = "reward", objectJson = "{\"count\":3,\"name\":\"coin\"}" },
            new ParamMonoKPData { key = "ids", objectJson = "[4,7]" },
        };
        RewardHolder holder = new RewardHolder();
        ParamMono.initDataFromKPData(holder, param);
        Assert.Equal(3, holder.reward.count);
        Assert.Equal("coin", holder.reward.name);
        Assert.Equal(new List<int> { 4, 7 }, holder.ids);
    }
}
