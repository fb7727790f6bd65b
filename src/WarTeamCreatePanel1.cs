/*
 * First step of creating a team. It collects a name and a description, checks the diamond and rank
 * requirements, stores the inputs and switches the manager to WarTeamCreatePanel2, which can read
 * them back through getCreateInfo.
 */
using UnityEngine;

public class WarTeamCreatePanel1 : UIItemBase, IWarSystemPanel
{
    UIInput _teamNameInput;

    UIInput _teamInfoInput;

    GameObject _createBtn;

    string _teamName;
    string _teamInfo;

    public WarTeamManager WarTeamManager;

    private GameObject _inputNameOb;
    private GameObject _inputInfoOb;

    public WarTeamCreatePanel1(WarTeamManager WarTeamMan)
    {
        WarTeamManager = WarTeamMan;
    }

    protected override void initUI()
    {
        _teamNameInput = transform.FindChild("InputName/UIInput").GetComponent<UIInput>();
        _teamInfoInput = transform.FindChild("InputInfo/UIInput").GetComponent<UIInput>();
        _createBtn = transform.FindChild("CreateWarTeamBtn").gameObject;
        _inputNameOb = transform.FindChild("InputName/UIInput").gameObject;
        _inputInfoOb = transform.FindChild("InputInfo/UIInput").gameObject;
    }

    protected override void initEvent()
    {
        UIEventListener.Get(_createBtn).onClick = new UIEventListener.VoidDelegate(onCreateBtnClick);
        UIEventListener.Get(_inputNameOb).onClick = new UIEventListener.VoidDelegate(onInputNameObjClick);
        UIEventListener.Get(_inputInfoOb).onClick = new UIEventListener.VoidDelegate(onInputInfoObjClick);
        EventDelegate.Add(_teamNameInput.onChange, limitHandler);
    }

    /// <summary>
    /// Requires at least 50 diamonds, then a military rank config id of at least 2 derived from the
    /// role's score. It shows a tooltip and returns false at the first check that fails; for
    /// example, 49 diamonds fails before the rank is looked up.
    /// </summary>
    bool checkCreate()
    {
        if (GameData.itn.mp.storeManager.diamondCount < 50)
        {
            ToolTipManager.instance.showNormalMes("创建战队需要花费50个钻石！");
            return false;
        }

        MilitaryRankConfig MilitaryRankConfigByScore = GameData.itn.cfg.getMilitaryRankConfigByScore(GameData.itn.mp.role.score);

        int rankId = MilitaryRankConfigByScore.id;

        if (rankId < 2)
        {
            ToolTipManager.instance.showNormalMes("等级未达到2级！");
            return false;
        }

        return true;

    }

    /// <summary>
    /// The requirement checks run before the empty-field check, so a player short of diamonds sees
    /// that tip even when the fields are empty. The values are saved before the switch so that
    /// getCreateInfo returns them.
    /// </summary>
    void onCreateBtnClick(GameObject gameObject)
    {
        if (!checkCreate())
        {
            return;
        }

        if (_teamInfoInput.value == string.Empty || _teamNameInput.value == string.Empty)
        {
            ToolTipManager.instance.showNormalMes("信息不能为空！");
            return;
        }

        saveData();

        WarTeamManager.SwitchPanel(WarTeamManager.WarTeamInfo.WarTeamCreatePanel2);
    }

    /// <summary>
    /// Tapping either input runs the same checks only to show a tip. The result is ignored, and
    /// typing is not blocked.
    /// </summary>
    void onInputNameObjClick(GameObject gameObject)
    {
        checkCreate();
    }

    void onInputInfoObjClick(GameObject gameObject)
    {
        checkCreate();
    }

    /// <summary>
    /// Runs on every change to the name field and passes a limit of 14 to MainUI.CharecterLimit.
    /// </summary>
    void limitHandler()
    {
        MainUI.CharecterLimit(_teamNameInput, 14);
    }

    private void saveData()
    {
        _teamName = _teamNameInput.value;
        _teamInfo = _teamInfoInput.value;
    }

    public void addEvent()
    {

    }

    public void removeEvent()
    {

    }

    public void refreshInfo(System.Object sender)
    {

    }


    /// <summary>
    /// Returns the name and then the description as last saved. Both are null until a create click
    /// passes every check.
    /// </summary>
    public string[] getCreateInfo()
    {
        return new string[] { _teamName, _teamInfo };
    }
}
