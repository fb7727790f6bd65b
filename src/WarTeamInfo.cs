/*
 * Holds every war team panel and builds each one from the child of the same name under its
 * transform. Most panels receive the shared WarTeamManager so they can switch views;
 * WarTeamCreatePanel3 gets this container instead, and ShowTextPanel gets nothing. removeEvent
 * unsubscribes the panels when WarSystemUI closes.
 */
using UnityEngine;

public class WarTeamInfo : UIItemBase
{
    //推荐战队
    public RecoWarPanel recoWarPanel;
    //关注战队
    public AtteWarTeamPanel atteWarTeamPanel;
    //查找战队
    public FindWarTeamPanel FindWarTeamPanel;
    //创建战队第一步
    public WarTeamCreatePanel1 WarTeamCreatePanel1;
    //创建战队第二步
    public WarTeamCreatePanel2 WarTeamCreatePanel2;
    //创建战队第三步
    public WarTeamCreatePanel3 WarTeamCreatePanel3;
    //邀请信息
    public InviteViewPanel InviteViewPanel;
    //好友邀请
    public InvitePlayerPanel InvitePlayerPanel;
    //战队详情
    public WarTeamDetailPanel WarTeamDetailPanel;
    //弹出对话框
    public ShowTextPanel ShowTextPanel;

    /// <summary>
    /// Must be assigned before initUI runs, because each panel constructor captures its current
    /// value; WarSystemUI sets it before calling initTransform.
    /// </summary>
    public WarTeamManager WarTeamManager;

    public WarTeamInfo()
    {

    }

    protected override void initUI()
    {
        recoWarPanel = new RecoWarPanel(WarTeamManager);
        recoWarPanel.initTransform(transform.FindChild("RecoWarPanel"));

        atteWarTeamPanel = new AtteWarTeamPanel(WarTeamManager);
        atteWarTeamPanel.initTransform(transform.FindChild("AtteWarTeamPanel"));

        FindWarTeamPanel = new FindWarTeamPanel(WarTeamManager);
        FindWarTeamPanel.initTransform(transform.FindChild("FindWarTeamPanel"));

        WarTeamCreatePanel1 = new WarTeamCreatePanel1(WarTeamManager);
        WarTeamCreatePanel1.initTransform(transform.FindChild("WarTeamCreatePanel1"));

        WarTeamCreatePanel2 = new WarTeamCreatePanel2(WarTeamManager);
        WarTeamCreatePanel2.initTransform(transform.FindChild("WarTeamCreatePanel2"));

        WarTeamCreatePanel3 = new WarTeamCreatePanel3(this);
        WarTeamCreatePanel3.initTransform(transform.FindChild("WarTeamCreatePanel3"));

        InviteViewPanel = new InviteViewPanel(WarTeamManager);
        InviteViewPanel.initTransform(transform.FindChild("InviteViewPanel"));

        InvitePlayerPanel = new InvitePlayerPanel(WarTeamManager);
        InvitePlayerPanel.initTransform(transform.FindChild("InvitePlayerPanel"));

        WarTeamDetailPanel = new WarTeamDetailPanel(WarTeamManager);
        WarTeamDetailPanel.initTransform(transform.FindChild("WarTeamDetailPanel"));

        // ShowTextPanel is the only panel that removeEvent below leaves out.
        ShowTextPanel = new ShowTextPanel();
        ShowTextPanel.initTransform(transform.FindChild("ShowTextPanel"));
    }



    /// <summary>
    /// Left empty: a panel subscribes only when WarTeamManager.SwitchPanel calls addEvent on it as
    /// it is shown.
    /// </summary>
    protected override void initEvent()
    {

    }

    /// <summary>
    /// Called from WarSystemUI on close, this unsubscribes all nine other panels whether or not
    /// they were shown, so each panel's removeEvent has to tolerate running without a matching
    /// addEvent.
    /// </summary>
    public void removeEvent()
    {
        recoWarPanel.removeEvent();
        atteWarTeamPanel.removeEvent();
        FindWarTeamPanel.removeEvent();
        WarTeamCreatePanel1.removeEvent();
        WarTeamCreatePanel2.removeEvent();
        WarTeamCreatePanel3.removeEvent();
        InviteViewPanel.removeEvent();
        InvitePlayerPanel.removeEvent();
        WarTeamDetailPanel.removeEvent();
    }
}
