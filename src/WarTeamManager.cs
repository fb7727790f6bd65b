/*
 * Runs the tab bar at the top of the war team window and keeps the panel now showing in
 * IWarSystemPanel. Tab changes map to panels through onToggleClick. Outside callers use show,
 * showType1 or doShow, which set which tabs are visible from team membership, switch panels
 * through SwitchPanel, and then set the tab states to match. WarTeamInfo must already hold its
 * panels before anything is shown, since every panel lookup goes through it.
 */
using UnityEngine;

public class WarTeamManager : UIItemBase
{
    private UIToggle _recWarTeamToggle;

    private UIToggle _myWarTeamToggle;

    private UIToggle _guanZhuToggle;

    private UIToggle _createTeamToggle;
    private GameObject _createTeamTipBtn;

    public WarTeamInfo WarTeamInfo;

    /// <summary>
    /// The panel currently shown; null until the first switch.
    /// </summary>
    public IWarSystemPanel IWarSystemPanel;

    public WarTeamManager(WarTeamInfo warTeamInfo )
    {
        this.WarTeamInfo = warTeamInfo;
    }

    protected override void initUI()
    {
        _recWarTeamToggle = transform.FindChild("RecWarTeamBtn").GetComponent<UIToggle>();
        _myWarTeamToggle = transform.FindChild("MyWarTeamBtn").GetComponent<UIToggle>();
        _guanZhuToggle = transform.FindChild("GuanZhuWarTeamBtn").GetComponent<UIToggle>();
        _createTeamToggle = transform.FindChild("CreateWarTeamBtn").GetComponent<UIToggle>();
        _createTeamTipBtn = _createTeamToggle.transform.FindChild("Sprite/CreateTipBtn").gameObject;
    }

    protected override void initEvent()
    {
        _recWarTeamToggle.onChange.Add(new EventDelegate(onToggleClick));
        _myWarTeamToggle.onChange.Add(new EventDelegate(onToggleClick));
        _guanZhuToggle.onChange.Add(new EventDelegate(onToggleClick));
        _createTeamToggle.onChange.Add(new EventDelegate(onToggleClick));
        UIEventListener.Get(_createTeamTipBtn).onClick = onCreateTeamTipBtn;
    }

    private void onCreateTeamTipBtn(GameObject gameObject)
    {
        WarTeamInfo.ShowTextPanel.refreshInfo(ShowTextPanel.ShowTextType.Create);
    }

    /// <summary>
    /// Runs on every toggle change, including a toggle turning off. The first tab found on wins,
    /// checked in the order recommend, followed, create, my team.
    /// </summary>
    void onToggleClick( )
    {
        if (_recWarTeamToggle.value)
        {
            SwitchPanel(WarTeamInfo.recoWarPanel);
        }
        else if (_guanZhuToggle.value)
        {
            SwitchPanel(WarTeamInfo.atteWarTeamPanel);
        }
        else if (_createTeamToggle.value)
        {
            SwitchPanel(WarTeamInfo.WarTeamCreatePanel1);
        }
        else if (_myWarTeamToggle.value)
        {
            SwitchPanel(WarTeamInfo.WarTeamDetailPanel);
        }
    }

    public void SwitchPanel(IWarSystemPanel newPanel, object sender = null )
    {
        // A new panel unsubscribes and hides the old one before the new one subscribes, refreshes
        // with sender and appears. Picking the current panel again skips the teardown and only
        // re-subscribes it and refreshes it with the new sender.
        if (IWarSystemPanel != newPanel)
        {
            if (IWarSystemPanel != null)
            {
                IWarSystemPanel.removeEvent();
                IWarSystemPanel.SetActive(false);
            }
            IWarSystemPanel = newPanel;
            if (IWarSystemPanel != null)
            {
                IWarSystemPanel.addEvent();
                IWarSystemPanel.refreshInfo(sender);
                IWarSystemPanel.SetActive(true);
            }
        }
        else
        {
            IWarSystemPanel.addEvent();
            IWarSystemPanel.refreshInfo(sender);
            IWarSystemPanel.SetActive(true);
        }
    }

    public void show(IWarSystemPanel IPanel, object sender = null)
    {
        setBtnActiveAndPos();

        SwitchPanel(IPanel, sender);

        // Tabs are set after the switch so the highlighted tab matches the panel now shown.
        setToggleStateTrue(IPanel);
    }

    public void showType1(IWarSystemPanel IPanel, object sender = null)
    {
        setBtnActiveAndPos();

        SwitchPanel(IPanel, sender);

        // Passing null clears every tab, for panels such as the search panel that have no tab.
        setToggleStateTrue(null);
    }

    /// <summary>
    /// 打开时的调用
    /// </summary>
    public void doShow()
    {
        int myId = GameData.itn.mp.marines_id;
        // A marines_id of 0 opens the recommended list; any other value opens the player's own
        // team details.
        if (myId == 0)
        {
            show(WarTeamInfo.recoWarPanel);
        }
        else
        {
            show(WarTeamInfo.WarTeamDetailPanel);
        }
    }

    private void setBtnActiveAndPos()
    {

        //设置是否有战队
        int myId = GameData.itn.mp.marines_id;
        // With id 0, the create and recommend tabs show and my-team hides; with a team it is the
        // reverse. The followed tab is never hidden here.
        bool tempActive = (myId == 0);

        _createTeamToggle.gameObject.SetActive(tempActive);

        _recWarTeamToggle.gameObject.SetActive(tempActive);

        _myWarTeamToggle.gameObject.SetActive(!tempActive);

    }

    public void setToggleStateTrue(IWarSystemPanel IPanel)
    {
        // All four tabs are cleared first, so at most one ends up on, and a panel type not matched
        // below leaves none on.
        _myWarTeamToggle.Set(false, false);
        _recWarTeamToggle.Set(false, false);
        _createTeamToggle.Set(false, false);
        _guanZhuToggle.Set(false, false);
        if (IPanel is WarTeamDetailPanel)
        {
            _myWarTeamToggle.Set(true, false);
        }
        else if (IPanel is RecoWarPanel)
        {
            _recWarTeamToggle.Set(true, false);
        }
        else if (IPanel is WarTeamCreatePanel1)
        {
            _createTeamToggle.Set(true, false);
        }
        else if (IPanel is AtteWarTeamPanel)
        {
            _guanZhuToggle.Set(true, false);
        }
    }
}
