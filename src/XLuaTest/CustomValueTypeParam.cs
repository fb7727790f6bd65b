/*
 * Declares a Lua-backed delegate that passes a MyStruct in and gets one back.
 */
namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate MyStruct CustomValueTypeParam(MyStruct p);
}
