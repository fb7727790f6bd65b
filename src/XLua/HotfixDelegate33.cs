/*
 * Declares a hotfix delegate taking one object and returning a Unity GameObject.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate UnityEngine.GameObject __Gen_Hotfix_Delegate33(object p0);
}
