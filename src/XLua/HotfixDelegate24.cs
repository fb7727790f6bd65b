/*
 * Declares a void hotfix delegate taking an object, a float and an object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate24(object p0, float p1, object p2);
}
