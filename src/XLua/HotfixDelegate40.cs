/*
 * Declares a void hotfix delegate taking an object, three ints, an object and an int.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate40(object p0, int p1, int p2, int p3, object p4, int p5);
}
