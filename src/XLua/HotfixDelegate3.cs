/*
 * Declares an int-returning hotfix delegate that fills an out double and updates a ref string.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate3(object p0, int p1, out double p2, ref string p3);
}
