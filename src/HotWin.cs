/*
 * Keeps a static reference to a window instance: each lifecycle override here runs the base method
 * first, then stores this instance in current.
 */
using UnityEngine;

public class HotWin : WindowBase
{
    public string HotName = string.Empty;



    /// <summary>
    /// Null until an instance runs one of these overrides; after that it returns the instance that
    /// ran one most recently.
    /// </summary>
    public static HotWin current = null;

    public HotWin()
    {
       
    }

    public override void close()
    {
        base.close();
        current = this;
    }

    public override void open()
    {
        base.open();
        current = this;
    }

    public override void topOrBottomUI(bool isTop)
    {
        base.topOrBottomUI(isTop);
        current = this;
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        current = this;
    }


    public override void initComponent()
    {
        base.initComponent();
        current = this;
    }

}
