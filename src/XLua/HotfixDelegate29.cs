/*
 * Declares a void hotfix delegate taking an object and a bool flag.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate29(object p0, bool p1);
}
