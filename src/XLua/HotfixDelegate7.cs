/*
 * Declares an int-returning hotfix delegate whose single parameter is a LuaTable.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate7(LuaTable p0);
}
