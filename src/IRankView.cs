/// <summary>
/// A page of the rank window, switched by RankViewManager.
/// </summary>
public interface IRankView
{
    void SetActive(bool isShow);
    void addEvent();
    void removeEvent();
    void refreshInfo(object sender);
}
