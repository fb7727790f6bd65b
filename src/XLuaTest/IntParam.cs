/*
 * Declares a Lua-backed delegate that passes an Int32 in and gets one back.
 */
using System;

namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate Int32 IntParam(Int32 p);
}
