/*
 * Declares a void hotfix delegate taking a TankFactoryUI.TankTreePt, an int and two objects.
 */
using XLua;
namespace XLua
{
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate36(TankFactoryUI.TankTreePt p0, int p1, object p2, object p3);
}
