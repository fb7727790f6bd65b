/*
 * Marks a delegate taking any Array so xLua can bind it to a Lua function.
 */
using System;

namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate void ArrayAccess(Array arr);
}
