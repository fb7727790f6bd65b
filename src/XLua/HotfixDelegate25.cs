/*
 * Declares a void hotfix delegate taking an object and a GAME_STATE value.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate25(object p0, GAME_STATE p1);
}
