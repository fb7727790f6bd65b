/*
 * Declares a void hotfix delegate taking a LuaTable and an int.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate8(LuaTable p0, int p1);
}
