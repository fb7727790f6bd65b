/*
 * Declares a hotfix delegate taking one object and returning a list of
 * MainUIBaoxiangUI.BaoxiangItem.
 */
using XLua;
using System.Collections.Generic;
namespace XLua
{
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<MainUIBaoxiangUI.BaoxiangItem> __Gen_Hotfix_Delegate30(object p0);
}
