/*
 * Declares a hotfix delegate taking one object and returning a Unity Vector3.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate31(object p0);
}
