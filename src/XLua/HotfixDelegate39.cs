/*
 * Declares an int-returning hotfix delegate taking three object parameters.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate39(object p0, object p1, object p2);
}
