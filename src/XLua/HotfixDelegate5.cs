/*
 * Declares a hotfix delegate taking a StructTest, an int and an object, returning a GameObject.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate UnityEngine.GameObject __Gen_Hotfix_Delegate5(StructTest p0, int p1, object p2);
}
