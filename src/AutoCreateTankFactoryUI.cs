/*
 * Fills thirteen public widget fields from child paths when initComponent runs, then in initEvent
 * adds btnClickHandler to the close button's click list, so a subclass override decides what a
 * close click does. initComponent has to run before initEvent, because initEvent reads _closeBtn.
 */
using UnityEngine;

/// <summary>
/// Generated base of the tank factory window: binds the widgets of pre_ui_tank_factory_ui by path
/// and routes the close button to btnClickHandler.
/// </summary>
public class AutoCreateTankFactoryUI : WindowBase
{
    public UIButton _closeBtn;
    public UIButton _bgCollider;
    public GameObject _tankTreeView;
    public UIGrid _tankTreeGrid;
    public GameObject _tankTreeItemPre;
    public UIGrid _tankTreeLevelTogGrid;
    public UIGrid _mainTogGrid;
    public GameObject _tankModel;
    public GameObject _equipPanel;
    public GameObject _skinPanel;
    public GameObject _tailPanel;
    public GameObject _unlock;
    public GameObject _coinDiamondView;

    public override void initComponent()
    {
        base.initComponent();
        _closeBtn = _transform.Find("closeBtn").GetComponent<UIButton>();
        _bgCollider = _transform.Find("bgCollider").GetComponent<UIButton>();
        _tankTreeView = _transform.Find("tankTreeView").gameObject;
        // The slash makes Find walk into tankTreeView, so this lookup and the next one throw if
        // the grid or the item template is moved out of that parent.
        _tankTreeGrid = _transform.Find("tankTreeView/tankTreeGrid").GetComponent<UIGrid>();
        _tankTreeItemPre = _transform.Find("tankTreeView/tankTreeItemPre").gameObject;
        _tankTreeLevelTogGrid = _transform.Find("tankTreeLevelTogGrid").GetComponent<UIGrid>();
        _mainTogGrid = _transform.Find("mainTogGrid").GetComponent<UIGrid>();
        _tankModel = _transform.Find("tankModel").gameObject;
        _equipPanel = _transform.Find("equipPanel").gameObject;
        _skinPanel = _transform.Find("skinPanel").gameObject;
        _tailPanel = _transform.Find("tailPanel").gameObject;
        _unlock = _transform.Find("unlock").gameObject;
        _coinDiamondView = _transform.Find("coinDiamondView").gameObject;
    }

    public override void initEvent()
    {
        base.initEvent();
        // The method group binds to a virtual method, so at click time the delegate calls the
        // most-derived override of btnClickHandler.
        EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
    }

    protected virtual void btnClickHandler()
    {
    }
}
