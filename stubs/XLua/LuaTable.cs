// Stand-in for the xLua runtime (XLua): not xLua; a Lua table held through the served NLua package.
namespace XLua
{
    public class LuaTable
    {
        internal NLua.LuaTable table;

        internal LuaTable(NLua.LuaTable table)
        {
            this.table = table;
        }

        /// <summary>
        /// The value under key as it is, like t[key] in Lua: "a.b" is one key, not a path.
        /// </summary>
        public T Get<T>(string key)
        {
            return LuaEnv.cast<T>(table[(object)key]);
        }

        /// <summary>
        /// The value at a dotted path: "a.b" is t.a.b.
        /// </summary>
        public T GetInPath<T>(string path)
        {
            return LuaEnv.cast<T>(table[path]);
        }
    }
}
