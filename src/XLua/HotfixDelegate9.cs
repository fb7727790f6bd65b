/*
 * Declares a void hotfix delegate taking a LuaTable and an object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate9(LuaTable p0, object p1);
}
