/*
 * Hosts the team detail view. initUI builds the sub-panel holder and the tab manager, and
 * refreshInfo opens the main tab for either a given team or the player's own team.
 */
using UnityEngine;

public class WarTeamDetailPanel : UIItemBase, IWarSystemPanel
{
    private WarTeamManager _warTeamManager;
    public WarTeamDetailPanelManager warTeamDetailPanelManager;
    public WarTeamDetailPanelInfo warTeamDetailPanelInfo;


    public WarTeamDetailPanel(WarTeamManager manager)
    {
        this._warTeamManager = manager;
    }
    /// <summary>
    ///  UI相关初始化
    /// </summary>
    protected override void initUI()
    {
        // The holder is built first because the tab manager's constructor takes it.
        warTeamDetailPanelInfo = new WarTeamDetailPanelInfo(_warTeamManager);
        warTeamDetailPanelInfo.initTransform(transform.FindChild("AllPanel"));
        warTeamDetailPanelManager = new WarTeamDetailPanelManager(warTeamDetailPanelInfo);
        warTeamDetailPanelManager.initTransform(transform.FindChild("Left"));
    }
    /// <summary>
    /// 刷新面板相关信息
    /// </summary>
    public void refreshInfo(object sender)
    {
        // sender, when given, is a boxed int team id. With no sender, the player's own marines_id
        // is used only if the player is in a team; otherwise nothing is shown.
        if (sender!=null)
        {
            int warTeamId = (int)sender;
            warTeamDetailPanelManager.show(warTeamDetailPanelInfo.warTeamDetailMainPanel,warTeamId);
        }else if (GameData.itn.mp.isInWarTeam)
        {
            warTeamDetailPanelManager.show(warTeamDetailPanelInfo.warTeamDetailMainPanel, GameData.itn.mp.marines_id);
        }
    }

    /// <summary>
    /// 加载移除事件
    /// </summary>
    public void addEvent()
    {

    }
    public void removeEvent()
    {
        // Forwards to the holder, which removes the listeners of its sub-panels.
        warTeamDetailPanelInfo.removeEvent();
    }
}
