/*
 * Declares a hotfix delegate taking one object and returning a BoxSystemManager.BoxBase.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate BoxSystemManager.BoxBase __Gen_Hotfix_Delegate32(object p0);
}
