/*
 * Drives the detail tabs. Five toggles map to sub-panels held in WarTeamDetailPanelInfo.
 * SwitchPanel keeps one current IWarSystemPanel and removes its listeners and hides it before the
 * next panel adds listeners, refreshes and shows. show opens a panel from code and then syncs the
 * toggles without firing their handlers.
 */
using UnityEngine;

public class WarTeamDetailPanelManager : UIItemBase
{
    public WarTeamDetailPanelInfo WarTeamDetailPanelInfo;

    private UIToggle _mainToggle;
    private UIToggle _MemberToggle;
    private UIToggle _HonorToggle;
    private UIToggle _EventToggle;
    private UIToggle _MessageToggle;
    /// <summary>
    /// The panel currently shown; null until the first switch.
    /// </summary>
    private IWarSystemPanel IWarSystemPanel;

    public WarTeamDetailPanelManager(WarTeamDetailPanelInfo WarTeamDetailPanelInfo)
    {
        this.WarTeamDetailPanelInfo = WarTeamDetailPanelInfo;
    }

    protected override void initUI()
    {
        _mainToggle = transform.FindChild("MainToggle").GetComponent<UIToggle>();
        _MemberToggle = transform.FindChild("MemberToggle").GetComponent<UIToggle>();
        _HonorToggle = transform.FindChild("HonorToggle").GetComponent<UIToggle>();
        _EventToggle = transform.FindChild("EventToggle").GetComponent<UIToggle>();
        _MessageToggle = transform.FindChild("MessageToggle").GetComponent<UIToggle>();
    }

    /// <summary>
    /// 各个按钮的响应事件
    /// </summary>
    protected override void initEvent()
    {
        _mainToggle.onChange.Add(new EventDelegate(onToggleClick));
        _MemberToggle.onChange.Add(new EventDelegate(onToggleClick));
        _HonorToggle.onChange.Add(new EventDelegate(onToggleClick));
        _EventToggle.onChange.Add(new EventDelegate(onToggleClick));
        _MessageToggle.onChange.Add(new EventDelegate(onToggleClick));
    }

    /// <summary>
    /// Every toggle's onChange comes here. The first toggle whose value is true picks the panel, so
    /// the order of the checks decides when more than one is on.
    /// </summary>
    private void onToggleClick()
    {
        if (_mainToggle.value)
        {
            SwitchPanel(WarTeamDetailPanelInfo.warTeamDetailMainPanel);
        }
        else if (_MemberToggle.value)
        {
            SwitchPanel(WarTeamDetailPanelInfo.warTeamDetailMemberPanel);
        }
        else if (_HonorToggle.value)
        {
            SwitchPanel(WarTeamDetailPanelInfo.warTeamDetailHonorPanel);
        }
        else if (_EventToggle.value)
        {
            SwitchPanel(WarTeamDetailPanelInfo.warTeamDetailEventPanel);
        }
        else if (_MessageToggle.value)
        {
            SwitchPanel(WarTeamDetailPanelInfo.warTeamDetailMessagePanel);
        }
    }
    /// <summary>
    /// 界面切换方法
    /// </summary>
    public void SwitchPanel(IWarSystemPanel newPanel, object sender = null)
    {
        // On a change, the old panel drops its listeners and hides before the new one registers,
        // refreshes and shows. Choosing the current panel again skips the teardown but still
        // re-runs addEvent and refreshInfo with the new sender.
        if (this.IWarSystemPanel != newPanel)
        {
            if (this.IWarSystemPanel != null)
            {
                this.IWarSystemPanel.removeEvent();
                this.IWarSystemPanel.SetActive(false);
            }

            this.IWarSystemPanel = newPanel;

            if (this.IWarSystemPanel != null)
            {
                this.IWarSystemPanel.addEvent();
                // refreshInfo runs after addEvent, so reply events from the requests it sends
                // already have a listener.
                this.IWarSystemPanel.refreshInfo(sender);
                this.IWarSystemPanel.SetActive(true);
            }
        }
        else if (this.IWarSystemPanel != null)
        {
            this.IWarSystemPanel.addEvent();
            this.IWarSystemPanel.refreshInfo(sender);
            this.IWarSystemPanel.SetActive(true);
        }
    }

    /// <summary>
    /// 展示并设置该Toggle 状态
    /// </summary>
    public void show(IWarSystemPanel IPanel, object sender)
    {
        // The panel is switched first and the toggles are synced afterwards, so opening the panel
        // does not depend on the toggles' own handlers.
        SwitchPanel(IPanel, sender);
        setToggleStateTrue(IPanel);
    }

    /// <summary>
    /// 设置Toggle状态
    /// </summary>
    public void setToggleStateTrue(IWarSystemPanel IPanel)
    {
        // Set is called with false as its second argument, which in NGUI's UIToggle skips the
        // onChange notification, so this does not call onToggleClick again. All five toggles are
        // cleared, then only the one matching IPanel's type is set.
        this._mainToggle.Set(false, false);
        this._MemberToggle.Set(false, false);
        this._HonorToggle.Set(false, false);
        this._EventToggle.Set(false, false);
        this._MessageToggle.Set(false, false);

        if (IPanel is WarTeamDetailMainPanel)
        {
            this._mainToggle.Set(true, false);
        }
        else if (IPanel is WarTeamDetailMemberPanel)
        {
            this._MemberToggle.Set(true, false);
        }
        else if (IPanel is WarTeamDetailHonorPanel)
        {
            this._HonorToggle.Set(true, false);
        }
        else if (IPanel is WarTeamDetailEventPanel)
        {
            this._EventToggle.Set(true, false);
        }
        else if (IPanel is WarTeamDetailMessagePanel)
        {
            this._MessageToggle.Set(true, false);
        }
    }
}
