/*
 * Exposes a one-byte struct to Lua with GCOptimize, so xLua can pass it without boxing.
 */
using System;
using UnityEngine;

namespace XLuaTest
{
    [XLua.LuaCallCSharp(XLua.GenFlag.GCOptimize)]
    public struct Pedding {
		public Byte c;
	}
}
