/*
 * Row and list views for the config editor. TableItem shows a table's name and reports clicks.
 * DataWindow lists a chosen table's records as DataItem rows, reusing, adding and hiding rows the
 * same way the table list does. A clicked record goes to the PropertyWindow with submit turned on.
 * DataWindow starts hidden; updateByTable shows it and its close button hides it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one table and its name label, and passes itself to onItemClick when its button is clicked.
/// </summary>
public class TableItem
{
    public delegate void onClickDelegate(TableItem item);
    public onClickDelegate onItemClick;

    private Transform _transform;
    private ConfigTable _table;
    private UILabel _name;

    public TableItem(Transform item)
    {
        _transform = item;
        _name = _transform.FindChild("configName").GetComponent<UILabel>();
        // The button sits on the row's own transform.
        EventDelegate.Add(_transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(onClick));
    }

    public ConfigTable Table
    {
        get
        {
            return _table;
        }
    }

    public GameObject GameObject
    {
        get
        {
            return _transform.gameObject;
        }
    }

    public void updateByTable(ConfigTable table)
    {
        _table = table;
        // TableName comes from the first record's type, so the label is that type's full name.
        _name.text = table.TableName;
    }

    private void onClick()
    {
        if (onItemClick != null)
        {
            onItemClick(this);
        }
    }
}

public class DataWindow
{
    private Transform _transform;
    private UIScrollView _dataView;
    private UIGrid _dataGrid;
    private UIButton _dataItemPre;
    private UIButton _dataCloseBtn;
    private ConfigTable _table;
    private List<DataItem> _items = new List<DataItem>();

    public DataWindow(Transform transform)
    {
        // The property window is found as a "propertyWindow" sibling and is created before
        // initComponent runs.
        PropertyWindow = new PropertyWindow(transform.parent.FindChild("propertyWindow"));
        _transform = transform;
        initComponent();
    }

    public PropertyWindow PropertyWindow { get; private set; }

    public void initComponent()
    {
        _dataView = _transform.Find("dataView").GetComponent<UIScrollView>();
        _dataGrid = _transform.Find("dataView/dataGrid").GetComponent<UIGrid>();
        _dataItemPre = _transform.Find("dataView/dataGrid/dataItemPre").GetComponent<UIButton>();
        _dataCloseBtn = _transform.Find("dataListCloseBtn").GetComponent<UIButton>();
        EventDelegate.Add(_dataCloseBtn.onClick, new EventDelegate.Callback(btnClickHandler));

        // Hidden until a table is chosen.
        _transform.gameObject.SetActive(false);
    }

    public DataItem ItemSelect { get; private set; }

    public void updateByTable(ConfigTable table)
    {
        // Switching tables drops the chosen record.
        ItemSelect = null;
        _table = table;
        _transform.gameObject.SetActive(true);
        _dataGrid.enabled = true;

        if (_items.Count < _table.Value.Length)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].updateByData(_table.Value[i]);
                _items[i].GameObject.SetActive(true);
            }
            for (int i = _items.Count; i < _table.Value.Length; i++)
            {
                // With no rows yet, the template itself is the first row; later rows are its
                // clones.
                GameObject go = (i == 0 ? _dataItemPre.gameObject : NGUITools.AddChild(_dataGrid.gameObject, _dataItemPre.gameObject));
                DataItem item = new DataItem(go.transform);
                item.onItemClick += onItemClick;
                _items.Add(item);
                item.updateByData(_table.Value[i]);
                _items[i].GameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < _table.Value.Length; i++)
            {
                _items[i].updateByData(_table.Value[i]);
                _items[i].GameObject.SetActive(true);
            }
            // Rows beyond the record count are hidden, not destroyed, for reuse.
            for (int i = _table.Value.Length; i < _items.Count; i++)
            {
                _items[i].GameObject.SetActive(false);
            }
        }
    }

    private void onItemClick(DataItem item)
    {
        ItemSelect = item;
        // Reaches the property window through the editor's Instance, whose DataWindow is the one
        // the editor created.
        GMConfigEditorUI.Instance.DataWindow.PropertyWindow.updateByData(item.Data);
        GMConfigEditorUI.Instance.DataWindow.PropertyWindow.setSubmitBtnState(true);
    }

    //关闭UI
    private void btnClickHandler()
    {
        if (UIButton.current == _dataCloseBtn)
        {
            closeWin();
        }
    }

    /// <summary>
    /// Closing only hides the window; rows and table stay for the next updateByTable.
    /// </summary>
    private void closeWin()
    {
        _transform.gameObject.SetActive(false);
    }
}
