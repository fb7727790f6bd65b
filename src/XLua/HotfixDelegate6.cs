/*
 * Declares a void hotfix delegate taking a StructTest value and an object.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate6(StructTest p0, object p1);
}
