using XLua;

/// <summary>
/// Holds the shared Lua environment that lua_lib runs in.
/// </summary>
public class MyLuaManager
{
	private static MyLuaManager _instance;

	public static MyLuaManager instance
	{
		get {
			if (_instance == null) {
				_instance = new MyLuaManager();
			}
			return _instance;
		}
	}

	public LuaEnv luaMan;

	/// <summary>
	/// A global of the Lua environment by name, null when it is not set.
	/// </summary>
	public object getLuaVar(string name)
	{
		return luaMan.Global.Get<object>(name);
	}
}
