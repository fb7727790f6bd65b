/*
 * The constructor looks up the widgets, routes both buttons to one handler and hides the window
 * until updateByData fills it. updateByData keeps the object and its field list. submit reads the
 * same rows back by index, so row i must stay paired with field i until the next updateByData.
 * submit converts every editable input first and writes only if all conversions succeed, then has
 * GMConfigEditorUI's selected list item refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Shows the public fields of the picked config row, one name and input per field; submit writes
/// the inputs back into the row, and the list's row reads it again. Arrays and other
/// non-convertible fields are shown read-only.
/// </summary>
public class PropertyWindow
{
    private Transform _transform;
    private UIGrid _propertyGrid;
    private GameObject _propertyItemPre;
    private UIButton _submitBtn;
    private UIButton _closeBtn;
    private object _data;
    private FieldInfo[] _fields;
    private List<GameObject> _items = new List<GameObject>();

    public PropertyWindow(Transform transform)
    {
        _transform = transform;
        _propertyGrid = _transform.Find("propertyView/propertyGrid").GetComponent<UIGrid>();
        _propertyItemPre = _transform.Find("propertyView/propertyGrid/propertyItemPre").gameObject;
        _submitBtn = _transform.Find("submitBtn").GetComponent<UIButton>();
        _closeBtn = _transform.Find("propertyCloseBtn").GetComponent<UIButton>();
        EventDelegate.Add(_submitBtn.onClick, new EventDelegate.Callback(btnClickHandler));
        EventDelegate.Add(_closeBtn.onClick, new EventDelegate.Callback(btnClickHandler));
        _propertyItemPre.SetActive(false);
        _transform.gameObject.SetActive(false);
    }

    public void setSubmitBtnState(bool state)
    {
        // While the button is disabled, submit can't be reached by a click.
        _submitBtn.isEnabled = state;
    }

    /// <summary>
    /// Rows are reused like the data list: the template is the first row and surplus rows are
    /// hidden.
    /// </summary>
    public void updateByData(object data)
    {
        _data = data;
        _fields = data.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        _transform.gameObject.SetActive(true);
        for (int i = _items.Count; i < _fields.Length; i++)
        {
            // Row 0 is the template itself; 4 fields and no rows yet give the template plus three
            // copies.
            _items.Add(i == 0 ? _propertyItemPre : NGUITools.AddChild(_propertyGrid.gameObject, _propertyItemPre));
        }
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].SetActive(i < _fields.Length);
            if (i < _fields.Length)
            {
                object v = _fields[i].GetValue(data);
                _items[i].transform.Find("name").GetComponent<UILabel>().text = _fields[i].Name;
                UIInput input = _items[i].transform.Find("value").GetComponent<UIInput>();
                input.value = v == null ? string.Empty : v.ToString();
                // Only IConvertible values stay editable: an int[] shows System.Int32[] read-only,
                // and a null field shows an empty, read-only input.
                input.enabled = v is IConvertible;
            }
        }
        _propertyGrid.repositionNow = true;
    }

    private void submit()
    {
        if (_data == null)
        {
            return;
        }
        // Entries left null are skipped when writing, so read-only fields keep their values.
        object[] values = new object[_fields.Length];
        for (int i = 0; i < _fields.Length; i++)
        {
            UIInput input = _items[i].transform.Find("value").GetComponent<UIInput>();
            if (!input.enabled)
            {
                continue;
            }
            try
            {
                // The text is converted to the field's type; for an int field, "12a" throws, the
                // field name and message are shown, and no field is written.
                values[i] = Convert.ChangeType(input.value, _fields[i].FieldType);
            }
            catch (Exception e)
            {
                ToolTipManager.instance.showNormalMes(_fields[i].Name + ":" + e.Message);
                return;
            }
        }
        for (int i = 0; i < _fields.Length; i++)
        {
            if (values[i] != null)
            {
                _fields[i].SetValue(_data, values[i]);
            }
        }
        // Called after all writes, so the list row reads back the finished values.
        GMConfigEditorUI.Instance.DataWindow.ItemSelect.onDataChanged();
        ToolTipManager.instance.showNormalMes("修改成功");
    }

    private void btnClickHandler()
    {
        if (UIButton.current == _submitBtn)
        {
            submit();
        }
        else if (UIButton.current == _closeBtn)
        {
            _transform.gameObject.SetActive(false);
        }
    }
}
