/*
 * Declares a bool-returning hotfix delegate taking an object and a GAME_STATE.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate26(object p0, GAME_STATE p1);
}
