/*
 * Exposes a two-member enum, E1 and E2, to Lua.
 */
namespace XLuaTest
{
    [XLua.LuaCallCSharp]
    public enum MyEnum {
		E1,
		E2,
	}
}
