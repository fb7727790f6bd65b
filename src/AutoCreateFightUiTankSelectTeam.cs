/*
 * Looks up eight named children of the window's root transform once, in initComponent, and keeps
 * them as public fields for subclass code: four plain GameObjects, two UIGrid components and two
 * UILabel components.
 */
using UnityEngine;

/// <summary>
/// Generated base of the battle tank pick window: binds the widgets of
/// pre_ui_fight_ui_tank_select_team by path.
/// </summary>
public class AutoCreateFightUiTankSelectTeam : WindowBase
{
    public GameObject _tankSelectObj;
    public GameObject _tankItem;
    public GameObject _meItem;
    public GameObject _vsObj;
    public UIGrid _pGrid1;
    public UIGrid _pGrid2;
    public UILabel _timeMessageBG;
    public UILabel _timeRetain;

    /// <summary>
    /// Transform.Find without a slash searches direct children only; a missing child makes
    /// .gameObject throw, while GetComponent returns null when the child exists but lacks the
    /// component.
    /// </summary>
    public override void initComponent()
    {
        base.initComponent();
        _tankSelectObj = _transform.Find("tankSelectObj").gameObject;
        _tankItem = _transform.Find("tankItem").gameObject;
        _meItem = _transform.Find("meItem").gameObject;
        _vsObj = _transform.Find("vsObj").gameObject;
        _pGrid1 = _transform.Find("pGrid1").GetComponent<UIGrid>();
        _pGrid2 = _transform.Find("pGrid2").GetComponent<UIGrid>();
        _timeMessageBG = _transform.Find("timeMessageBG").GetComponent<UILabel>();
        _timeRetain = _transform.Find("timeRetain").GetComponent<UILabel>();
    }

    protected virtual void btnClickHandler()
    {
    }
}
