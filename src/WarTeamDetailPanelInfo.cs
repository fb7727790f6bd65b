/*
 * Creates the detail sub-panels, giving each its child transform under AllPanel and, except for
 * the message panel, the shared WarTeamManager. The tab manager and the sub-panels reach one
 * another through the public fields.
 */
using UnityEngine;
public class WarTeamDetailPanelInfo :UIItemBase
{
    private WarTeamManager _warTeamManager;
    public WarTeamDetailMainPanel warTeamDetailMainPanel;
    public WarTeamDetailMemberPanel warTeamDetailMemberPanel;
    public WarTeamDetailHonorPanel warTeamDetailHonorPanel;
    public WarTeamDetailEventPanel warTeamDetailEventPanel;
    public WarTeamDetailMessagePanel warTeamDetailMessagePanel;
    public WarTeamDetailPanelInfo(WarTeamManager manager)
    {
        this._warTeamManager = manager;
    }
    protected override void initUI()
    {
        warTeamDetailMainPanel = new WarTeamDetailMainPanel(_warTeamManager);
        warTeamDetailMainPanel.initTransform(transform.FindChild("WarTeamDetailMainPanel"));
        warTeamDetailMemberPanel = new WarTeamDetailMemberPanel(_warTeamManager);
        warTeamDetailMemberPanel.initTransform(transform.FindChild("WarTeamDetailMemberPanel"));
        warTeamDetailEventPanel = new WarTeamDetailEventPanel(_warTeamManager);
        warTeamDetailEventPanel.initTransform(transform.FindChild("WarTeamDetailEventPanel"));
        warTeamDetailMessagePanel = new WarTeamDetailMessagePanel();
        warTeamDetailMessagePanel.initTransform(transform.FindChild("WarTeamDetailMessagePanel"));
    }
    /// <summary>
    /// Calls removeEvent on the main, member, event and message panels, whether or not each one is
    /// the visible tab.
    /// </summary>
    public void removeEvent()
    {
        warTeamDetailMainPanel.removeEvent();
        warTeamDetailMemberPanel.removeEvent();
        warTeamDetailEventPanel.removeEvent();
        warTeamDetailMessagePanel.removeEvent();
    }
}
