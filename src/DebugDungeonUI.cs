/*
 * Shows or hides a dungeon page under the given transform, hiding its item template and wiring the
 * close button. Open shows the page every time but clears the grid only when the requested type
 * changes.
 */
using UnityEngine;

public class DebugDungeonUI
{
    private Transform _tf;
    private UIButton _closeBtn;
    private Transform _item;
    private UIGrid _grid;
    private int _type = -1;

    public DebugDungeonUI(Transform tf)
    {
        _tf = tf;
        _item = _tf.Find("item");
        _item.gameObject.SetActive(false);
        _grid = _tf.Find("view/grid").GetComponent<UIGrid>();
        _closeBtn = _tf.Find("closeBtn").GetComponent<UIButton>();
        EventDelegate.Add(_closeBtn.onClick, Close);
    }

    public void Open(int type)
    {
        _tf.gameObject.SetActive(true);
        // Reopening with the same type keeps the existing grid children. A new type destroys them
        // and asks the grid to reposition.
        if (_type == type) return;
        TransformUtil.destroyAllChild(_grid.transform);
        _type = type;
        _grid.repositionNow = true;
    }

    public void Close()
    {
        _tf.gameObject.SetActive(false);
    }
}
