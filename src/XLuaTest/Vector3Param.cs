/*
 * Declares a Lua-backed delegate that passes a Vector3 in and gets one back.
 */
using UnityEngine;

namespace XLuaTest
{
	[XLua.CSharpCallLua]
	public delegate Vector3 Vector3Param(Vector3 p);
}
