// Stand-in for the xLua runtime (XLua): not xLua; a Lua function held through the served NLua package.
using System;

namespace XLua
{
    public class LuaFunction : IDisposable
    {
        internal NLua.LuaFunction func;

        internal LuaFunction(NLua.LuaFunction func)
        {
            this.func = func;
        }

        /// <summary>
        /// Calls the function and returns its results.
        /// </summary>
        public object[] Call(params object[] args)
        {
            object[] luaArgs = new object[args.Length];
            for (int i = 0; i < args.Length; ++i)
            {
                luaArgs[i] = LuaEnv.toNLua(args[i]);
            }
            return LuaEnv.toXLua(func.Call(luaArgs));
        }

        /// <summary>
        /// Lets go of the function; the Lua state stays.
        /// </summary>
        public void Dispose()
        {
            func.Dispose();
        }
    }
}
