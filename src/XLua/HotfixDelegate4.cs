/*
 * Declares an int-returning hotfix delegate with out double, ref string and a trailing object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate4(object p0, int p1, out double p2, ref string p3, object p4);
}
