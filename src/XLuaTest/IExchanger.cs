/*
 * Declares an interface with one exchange(Array) method, tagged CSharpCallLua so xLua can
 * implement it from Lua.
 */
using System;

namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public interface IExchanger
	{
		void exchange(Array arr);
	}
}
