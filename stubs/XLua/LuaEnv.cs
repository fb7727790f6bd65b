// Stand-in for the xLua runtime (XLua): not xLua; the Lua code runs on the served NLua package
// (Lua 5.4 from KeraLua). LuaEnv holds one Lua state: DoString runs a chunk, and require asks the
// loaders added with AddLoader right after package.preload.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        /// <summary>
        /// Gets the module name, may change it to the name of what it found, and returns the chunk, or
        /// null when it has none.
        /// </summary>
        public delegate byte[] CustomLoader(ref string filepath);

        NLua.Lua L;
        LuaTable _G;
        List<CustomLoader> customLoaders = new List<CustomLoader>();

        public LuaEnv()
        {
            L = new NLua.Lua();
            L.State.Encoding = Encoding.UTF8;
            L.RegisterFunction("__customLoaders", this, typeof(LuaEnv).GetMethod("searchCustomLoaders", BindingFlags.NonPublic | BindingFlags.Instance));
            L.DoString("table.insert(package.searchers, 2, __customLoaders) __customLoaders = nil", "init");
            _G = new LuaTable(L.GetTable("_G"));
        }

        public LuaTable Global
        {
            get { return _G; }
        }

        /// <summary>
        /// Runs the chunk with env as its globals (null: the global table) and returns what it returns.
        /// Lua errors come out as NLua's LuaScriptException.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            if (env == null)
            {
                return toXLua(L.DoString(chunk, chunkName));
            }
            object[] loaded = L.GetFunction("assert").Call(L.GetFunction("load").Call(chunk, chunkName, "t", env.table));
            return toXLua(((NLua.LuaFunction)loaded[0]).Call());
        }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        public void Dispose()
        {
            L.Dispose();
        }

        /// <summary>
        /// The searcher in package.searchers: the first loader that gives bytes gives the module's chunk.
        /// </summary>
        object searchCustomLoaders(string name)
        {
            foreach (CustomLoader loader in customLoaders)
            {
                string filepath = name;
                byte[] bytes = loader(ref filepath);
                if (bytes != null)
                {
                    return L.LoadString(bytes, "@" + filepath);
                }
            }
            return "\n\tno custom loader gave '" + name + "'";
        }

        internal static object toXLua(object o)
        {
            if (o is NLua.LuaFunction)
            {
                return new LuaFunction((NLua.LuaFunction)o);
            }
            if (o is NLua.LuaTable)
            {
                return new LuaTable((NLua.LuaTable)o);
            }
            return o;
        }

        internal static object[] toXLua(object[] values)
        {
            if (values == null)
            {
                return null;
            }
            for (int i = 0; i < values.Length; ++i)
            {
                values[i] = toXLua(values[i]);
            }
            return values;
        }

        internal static object toNLua(object o)
        {
            if (o is LuaFunction)
            {
                return ((LuaFunction)o).func;
            }
            if (o is LuaTable)
            {
                return ((LuaTable)o).table;
            }
            return o;
        }

        /// <summary>
        /// A Lua value as T: functions and tables wrapped, numbers converted (Lua integers come as long).
        /// </summary>
        internal static T cast<T>(object o)
        {
            o = toXLua(o);
            if (o == null)
            {
                return default(T);
            }
            if (o is T)
            {
                return (T)o;
            }
            return (T)Convert.ChangeType(o, typeof(T));
        }
    }
}
