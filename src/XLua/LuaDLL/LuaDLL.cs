/*
 * Declares the Lua C-function shape: takes the Lua state pointer, returns the number of results
 * pushed.
 */
using System;
using System.Security;
namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);
}
