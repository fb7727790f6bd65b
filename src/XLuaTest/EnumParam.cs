/*
 * Declares a Lua-backed delegate that passes a MyEnum value in and gets one back.
 */
namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate MyEnum EnumParam(MyEnum p);
}
