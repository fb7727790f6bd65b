using UnityEngine;

/// <summary>
/// Generated base of the new-tank popup: binds the widgets of pre_ui_tank_unlock_ui by path.
/// </summary>
public class AutoCreateTankUnlockUI : WindowBase
{
    public UIButton _clickBtn;
    public UILabel _count;
    public UIGrid _tankPtGrid;
    public GameObject _tankitem;

    public override void initComponent()
    {
        base.initComponent();
        _clickBtn = _transform.Find("clickBtn").GetComponent<UIButton>();
        _count = _transform.Find("count").GetComponent<UILabel>();
        _tankPtGrid = _transform.Find("tankPtGrid").GetComponent<UIGrid>();
        _tankitem = _transform.Find("tankitem").gameObject;
    }
}
