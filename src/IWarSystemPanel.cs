/// <summary>
/// A page of the war team window, switched by WarTeamDetailPanelManager.
/// </summary>
public interface IWarSystemPanel
{
    void SetActive(bool isShow);
    void addEvent();
    void removeEvent();
    void refreshInfo(object sender);
}
