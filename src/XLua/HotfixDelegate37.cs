/*
 * Declares a bool-returning hotfix delegate whose first parameter is an int, not an object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate37(int p0, object p1);
}
