/*
 * Declares a hotfix delegate taking one object and returning a TankUnlockConfig.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate TankUnlockConfig __Gen_Hotfix_Delegate35(object p0);
}
