/*
 * A window lists the config tables. On init it takes the shared table list from ConfigTable, and
 * each updateByModle shows one TableItem per table, reusing existing rows, adding rows from the
 * template and hiding extras. Selecting a row hands its table to the DataWindow, which lists its
 * records, and turns off the property window's submit button until a record is chosen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GM配置表编辑界面
/// </summary>
public class GMConfigEditorUI : WindowBase
{
    private List<ConfigTable> _tables = new List<ConfigTable>();
    private List<TableItem> _items = new List<TableItem>();
    private UIGrid _configGrid;
    private UIButton _configItemPre;
    private UIButton _configCloseBtn;
    
    public TableItem ItemSelect { get; private set; }
    public DataWindow DataWindow { get; private set; }
    public static GMConfigEditorUI Instance { get; private set; }

    /// <summary>
    /// Sets the static Instance that DataWindow uses to reach this editor; the last one constructed
    /// wins.
    /// </summary>
    private GMConfigEditorUI()
    {
        Instance = this;
    }

    public override void initComponent()
    {
        base.initComponent();
        DataWindow = new DataWindow(base.transform.FindChild("dataList"));
        _configGrid = _transform.Find("configList/configView/configGrid").GetComponent<UIGrid>();
        _configItemPre = _transform.Find("configList/configView/configGrid/configItemPre").GetComponent<UIButton>();
        _configCloseBtn = _transform.Find("configList/configCloseBtn").GetComponent<UIButton>();
        EventDelegate.Add(_configCloseBtn.onClick, new EventDelegate.Callback(btnClickHandler));
        // Sets the window's world position.
        _transform.position = new Vector3(-125, 0, 0);
        initConfigDatas();
    }

    private void initConfigDatas()
    {
        _tables = ConfigTable.getAllConfigTable();
    }

    public override void updateByModle(object initData)
    {
        // More tables than rows: refill the existing rows, then add the rest.
        if (_items.Count < _tables.Count)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].updateByTable(_tables[i]);
                _items[i].GameObject.SetActive(true);
            }
            for (int i = _items.Count; i < _tables.Count; i++)
            {
                // Only with no rows yet does i reach 0 here; the template itself then becomes the
                // first row, and later rows are its clones.
                GameObject go = (i == 0 ? _configItemPre.gameObject : NGUITools.AddChild(_configGrid.gameObject, _configItemPre.gameObject));
                UIButton btn = go.GetComponent<UIButton>();
                TableItem itm = new TableItem(go.transform);
                itm.onItemClick += onItemClick;
                _items.Add(itm);
                itm.updateByTable(_tables[i]);
                _items[i].GameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < _tables.Count; i++)
            {
                _items[i].updateByTable(_tables[i]);
                _items[i].GameObject.SetActive(true);
            }
            // Extra rows are hidden rather than destroyed, so a later, longer list reuses them.
            for (int i = _tables.Count; i < _items.Count; i++)
            {
                _items[i].GameObject.SetActive(false);
            }
        }
    }

    //关闭UI
    private void btnClickHandler()
    {
        if (UIButton.current == _configCloseBtn)
        {
            closeWin();
        }
    }

    private void onItemClick(TableItem item)
    {
        ItemSelect = item;
        // A new table clears any chosen record, so submit stays off until a record is picked.
        Instance.DataWindow.updateByTable(item.Table);
        Instance.DataWindow.PropertyWindow.setSubmitBtnState(false);
        
    }
}
