/*
 * Declares a hotfix delegate taking one object and returning an IEnumerator.
 */
using XLua;
using System.Collections.Generic;
namespace XLua
{
    [HotfixDelegate]
    public delegate System.Collections.IEnumerator __Gen_Hotfix_Delegate28(object p0);
}
