/*
 * Declares a Lua-backed delegate that passes a Decimal in and gets one back.
 */
using System;

namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate Decimal DecimalParam(Decimal p);
}
