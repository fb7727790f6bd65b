/*
 * Declares a string-returning hotfix delegate taking an object and an int.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate38(object p0, int p1);
}
