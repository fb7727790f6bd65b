/*
 * Forwards Unity lifecycle, trigger, collision and visibility events to Lua handlers that live in
 * a LuaEnv shared by every instance through a static field. loadLua picks or creates that
 * environment, gets Lua source either from luaStr or from a resource returned by the "getRes"
 * delegate, and runs it through loadLuaFromInput. initLuaFunc then binds one LuaFunction per event
 * under the luaMoudelName prefix. Each Unity callback passes its handler to callLuaFunc, which
 * skips unbound ones. Loading can happen in Awake, in Start, or both, depending on autoAwakeLoad
 * and autoStartLod.
 */
using UnityEngine;
using XLua;
using System.Collections.Generic;

public class MyLuaBehaviour : MonoBehaviour
{
    public string luaName = "lua";
    /**直接传lua字符串*/
    public bool autoLoadLuaStr = false;
    /**从resource加载lua*/
    public bool autoLoadLuaFromRes = false;
    /**程序一起始就加在lua*/
    public bool autoStartLod = false;
    public string luaStr = string.Empty;
    public string luaResname = string.Empty;
    /// <summary>
    /// When true, Awake loads the Lua, so the Awake handler and the first OnEnable handler, which
    /// Unity calls before Start, are already bound. If loading is left to Start, neither of those
    /// first calls reaches Lua.
    /// </summary>
    public bool autoAwakeLoad = true;

    /// <summary>
    /// A single environment is shared by all instances. The first instance to load creates it, and
    /// later ones reuse it instead of creating their own.
    /// </summary>
    public static LuaEnv libLuaMan = null;
    /// <summary>
    /// Names of resources whose source has already been executed in the shared environment, so that
    /// a later instance using the same resource only binds handlers.
    /// </summary>
    static public List<string> loadedLuaRes = new List<string>();

    public LuaEnv luaMan = null;
    /// <summary>
    /// Prefix for the handler keys. With the value "enemy", the Update handler is looked up under
    /// "enemy.Update".
    /// </summary>
    public string luaMoudelName = string.Empty;
    /// <summary>
    /// Set in Awake and passed as the first argument to every handler.
    /// </summary>
    private GameObject _mGameobject = null;
    private Transform _mTransform = null;

    LuaFunction _luaAwakeFunc = null;
    LuaFunction _luaStartFunc = null;
    LuaFunction _luaUpdateFunc = null;
    LuaFunction _luaLateUpdateFunc = null;
    LuaFunction _luaOnDestroyFunc = null;
    LuaFunction _luaOnDisableFunc = null;
    LuaFunction _luaOnEnableFunc = null;
    LuaFunction _luaFixedUpdateFunc = null;
    LuaFunction _luaOnTriggerEnterFunc = null;
    LuaFunction _luaOnTriggerExitFunc = null;
    LuaFunction _luaOnTriggerStayFunc = null;
    LuaFunction _luaOnCollisionEnterFunc = null;
    LuaFunction _luaOnCollisionExitFunc = null;
    LuaFunction _luaOnCollisionStayFunc = null;
    LuaFunction _luaOnParticleCollisionFunc = null;
    LuaFunction _luaOnBecameVisibleFunc = null;
    LuaFunction _luaOnBecameInvisibleFunc = null;

	[ContextMenu("Awake")]
    void Awake()
    {
        _mGameobject = this.gameObject;
        _mTransform = this.transform;
        if(autoAwakeLoad) 
        {
            loadLua();
        }

        callLuaFunc(_luaAwakeFunc);
  
    }

    void Start()
    {
        // If autoAwakeLoad is also true, this is a second load. For a resource it only rebinds the
        // handlers, because the name is already recorded, but an inline luaStr is executed again.
        if(autoStartLod) 
        {
            loadLua();
        }
        callLuaFunc(_luaStartFunc);
    }

    void Update()
    {
        callLuaFunc(_luaUpdateFunc);
    }

    void OnEnable()
    {
        callLuaFunc(_luaOnEnableFunc);
    }


    void OnDisable()
    {
        callLuaFunc(_luaOnDisableFunc);
    }

    void OnDestroy()
    {
        callLuaFunc(_luaOnDestroyFunc);
    }

    void LateUpdate()
    {
        callLuaFunc(_luaLateUpdateFunc);
    }

    void FixedUpdate()
    {
        callLuaFunc(_luaFixedUpdateFunc);
    }

    void OnTriggerEnter(Collider co)
    {
        callLuaFunc(_luaOnTriggerEnterFunc, co);
    }

    void OnTriggerExit(Collider co)
    {
        callLuaFunc(_luaOnTriggerExitFunc, co);
    }

    void OnTriggerStay(Collider co)
    {
        callLuaFunc(_luaOnTriggerStayFunc, co);
    }

    void OnCollisionEnter(Collision co)
    {
        callLuaFunc(_luaOnCollisionEnterFunc, co);
    }

    void OnCollisionExit(Collision co)
    {
        callLuaFunc(_luaOnCollisionExitFunc, co);
    }

    void OnCollisionStay(Collision co)
    {
        callLuaFunc(_luaOnCollisionStayFunc, co);
    }

    void OnParticleCollision(GameObject go)
    {
        callLuaFunc(_luaOnParticleCollisionFunc, go);
    }

    void OnBecameVisible()
    {
        callLuaFunc(_luaOnBecameVisibleFunc);
    }

    void OnBecameInvisible()
    {
        callLuaFunc(_luaOnBecameInvisibleFunc);
    }

    /// <summary>
    /// Disposes each bound handler reference and nulls it, so callLuaFunc skips it from then on. A
    /// null handler is left untouched.
    /// </summary>
    public void releaseLuaFuc()
    {
        if (_luaAwakeFunc != null)
        {
            _luaAwakeFunc.Dispose();
            _luaAwakeFunc = null;
        }

        if (_luaStartFunc != null)
        {
            _luaStartFunc.Dispose();
            _luaStartFunc = null;
        }

        if (_luaUpdateFunc != null)
        {
            _luaUpdateFunc.Dispose();
            _luaUpdateFunc = null;
        }

        if (_luaLateUpdateFunc != null)
        {
            _luaLateUpdateFunc.Dispose();
            _luaLateUpdateFunc = null;
        }

        if (_luaOnDestroyFunc != null)
        {
            _luaOnDestroyFunc.Dispose();
            _luaOnDestroyFunc = null;
        }

        if (_luaOnEnableFunc != null)
        {
            _luaOnEnableFunc.Dispose();
            _luaOnEnableFunc = null;
        }
        if (_luaOnDisableFunc != null)
        {
            _luaOnDisableFunc.Dispose();
            _luaOnDisableFunc = null;
        }


        if (_luaFixedUpdateFunc != null)
        {
            _luaFixedUpdateFunc.Dispose();
            _luaFixedUpdateFunc = null;
        }

        if (_luaOnTriggerEnterFunc != null)
        {
            _luaOnTriggerEnterFunc.Dispose();
            _luaOnTriggerEnterFunc = null;
        }

        if (_luaOnTriggerExitFunc != null)
        {
            _luaOnTriggerExitFunc.Dispose();
            _luaOnTriggerExitFunc = null;
        }

        if (_luaOnTriggerStayFunc != null)
        {
            _luaOnTriggerStayFunc.Dispose();
            _luaOnTriggerStayFunc = null;
        }

        if (_luaOnCollisionEnterFunc != null)
        {
            _luaOnCollisionEnterFunc.Dispose();
            _luaOnCollisionEnterFunc = null;
        }

        if (_luaOnCollisionExitFunc != null)
        {
            _luaOnCollisionExitFunc.Dispose();
            _luaOnCollisionExitFunc = null;
        }
        if (_luaOnCollisionStayFunc != null)
        {
            _luaOnCollisionStayFunc.Dispose();
            _luaOnCollisionStayFunc = null;
        }

        if (_luaOnParticleCollisionFunc != null)
        {
            _luaOnParticleCollisionFunc.Dispose();
            _luaOnParticleCollisionFunc = null;
        }

        if (_luaOnBecameVisibleFunc != null)
        {
            _luaOnBecameVisibleFunc.Dispose();
            _luaOnBecameVisibleFunc = null;
        }

        if (_luaOnBecameInvisibleFunc != null)
        {
            _luaOnBecameInvisibleFunc.Dispose();
            _luaOnBecameInvisibleFunc = null;
        }
    }

	[ContextMenu("releaseLuaMgr")]
    public void releaseLuaMgr()
    {
        // Handler references are released before the environment they belong to is disposed.
        releaseLuaFuc();
        if (luaMan != null)
        {
            luaMan.Dispose();
            // Clearing the shared env and the record of executed resources makes the next loadLua
            // create a fresh environment and run resources again.
            loadedLuaRes.Clear();
            luaMan = null;
            libLuaMan = null;
        }
    }

    void loadLua()
    {
        string tempLuaStr = null;

        // If a shared environment exists it replaces this instance's own. Otherwise this
        // instance's env, created if absent, is published as the shared one.
        if (libLuaMan != null)
        {
            luaMan = libLuaMan;
        }
        else
        {
            if (luaMan == null)
            {
                luaMan = new LuaEnv();
            }
            libLuaMan = luaMan;

        }

        if (autoLoadLuaStr)
        {
            tempLuaStr = luaStr;
        }
        else if (autoLoadLuaFromRes)
        {
            // This resource was already executed in the shared env by some instance, so only the
            // lookups are needed.
            if (MyLuaBehaviour.loadedLuaRes.Contains(luaResname))
            {
                initLuaFunc();
                return;
            }
            if (ParamMono.paramDelegateDic.ContainsKey("getRes"))
            {
                // The delegate receives the resource name and may return either a string or a
                // TextAsset. Any other result leaves tempLuaStr null, so nothing is recorded or
                // run.
                object rt = ParamMono.paramDelegateDic["getRes"](luaResname);
                if (rt is string)
                {
                    tempLuaStr = rt as string;
                }
                else if (rt is TextAsset)
                {
                    tempLuaStr = (rt as TextAsset).text;
                }

                // The name is recorded whenever text was obtained, even an empty string. Such a
                // string is never executed because of the check below, yet later loads still skip
                // it.
                if (tempLuaStr != null)
                {
                    MyLuaBehaviour.loadedLuaRes.Add(luaResname);
                }
            }
        }

        if (!string.IsNullOrEmpty(tempLuaStr))
        {
            loadLuaFromInput(tempLuaStr);
        }
    }

    //从输入的lua执行
    public void loadLuaFromInput(string luastr)
    {
        if (libLuaMan != null)
        {
            luaMan = libLuaMan;
        }
        else
        {
            if (luaMan == null)
            {
                luaMan = new LuaEnv();
            }
            libLuaMan = luaMan;
        }

        // "chunk" is the chunk name that xLua reports in Lua error messages. Handlers are rebound
        // after every execution, so they reflect the latest definitions.
        luaMan.DoString(luastr, "chunk");
        initLuaFunc();
    }

    //加载函数
    void initLuaFunc()
    {

        // Each key is the module prefix plus the event name, read from the global table of the
        // shared env. An event whose key yields no function keeps a null handler and is never
        // forwarded.
        _luaAwakeFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".Awake");
        _luaStartFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".Start");
        _luaUpdateFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".Update");
        _luaOnDestroyFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnDestroy");
        _luaLateUpdateFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".LateUpdate");
        _luaOnEnableFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnEnable");
        _luaOnDisableFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnDisable");
        _luaFixedUpdateFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".FixedUpdate");
        _luaOnTriggerEnterFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnTriggerEnter");
        _luaOnTriggerExitFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnTriggerExit");
        _luaOnTriggerStayFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnTriggerStay");
        _luaOnCollisionEnterFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnCollisionEnter");
        _luaOnCollisionExitFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnCollisionExit");
        _luaOnCollisionStayFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnCollisionStay");
        _luaOnParticleCollisionFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnParticleCollision");
        _luaOnBecameVisibleFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnBecameVisible");
        _luaOnBecameInvisibleFunc = luaMan.Global.Get<LuaFunction>(luaMoudelName + ".OnBecameInvisible");
    }

    /// <summary>
    /// Every handler receives this object's GameObject as its first argument.
    /// </summary>
    void callLuaFunc(LuaFunction fuc)
    {
        if (fuc != null)
        {
            fuc.Call(_mGameobject);
        }
    }

    /// <summary>
    /// The second argument is the Collider, Collision or particle GameObject that Unity passed to
    /// the event.
    /// </summary>
    void callLuaFunc(LuaFunction fuc, object p1)
    {
        if (fuc != null)
        {
            fuc.Call(_mGameobject, p1);
        }
    }

    /// <summary>
    /// Resolves fName as a dotted path in the global table, for example "enemy.Hit". It returns
    /// null when nothing is loaded or no function is found, and otherwise returns the Lua return
    /// values. Unlike the event handlers, the GameObject is not passed automatically.
    /// </summary>
    public object[] callLuaFuncByName(string fName, params object[] arg)
    {
        if (luaMan == null)
        {
            return null;
        }
        LuaFunction iFun = luaMan.Global.GetInPath<LuaFunction>(fName);
        if (iFun == null)
        {
            return null;
        }
        object[] back = iFun.Call(arg);
        return back;
    }
}
