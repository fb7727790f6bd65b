/*
 * Implements IWarSystemPanel with members that all do nothing.
 */
using UnityEngine;
public class WarTeamDetailHonorPanel : UIItemBase,IWarSystemPanel {

    public void refreshInfo(object sender)
    {
    }

    public void addEvent()
    {
    }

    public void removeEvent()
    {
    }
}
