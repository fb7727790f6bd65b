/*
 * Declares a hotfix delegate taking one object and returning an int.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate34(object p0);
}
