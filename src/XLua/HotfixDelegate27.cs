/*
 * Declares a void hotfix delegate whose two parameters are both plain objects.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate27(object p0, object p1);
}
