/*
 * Declares a void hotfix delegate taking an object, an int and another object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate23(object p0, int p1, object p2);
}
