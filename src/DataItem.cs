using UnityEngine;

/// <summary>
/// One row in the config editor's data list: shows a config row's name and passes its click on
/// through onItemClick; ConfigTable hears its selection and its edits.
/// </summary>
public class DataItem
{
    public delegate void onClickDelegate(DataItem item);
    public onClickDelegate onItemClick;

    private Transform _transform;
    private object _data;
    private UILabel _name;

    public DataItem(Transform item)
    {
        _transform = item;
        _name = _transform.FindChild("dataName").GetComponent<UILabel>();
        EventDelegate.Add(_transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(onClick));
    }

    public object Data
    {
        get
        {
            return _data;
        }
    }

    public GameObject GameObject
    {
        get
        {
            return _transform.gameObject;
        }
    }

    public void updateByData(object data)
    {
        _data = data;
        _name.text = ConfigTable.getDataItemName(data);
    }

    /// <summary>
    /// Called by the property window after a submit: the row reads its edited data again.
    /// </summary>
    public void onDataChanged()
    {
        updateByData(_data);
        ConfigTable.onDataItemChanged(this);
    }

    private void onClick()
    {
        ConfigTable.onDataItemSelected(this);
        if (onItemClick != null)
        {
            onItemClick(this);
        }
    }
}
