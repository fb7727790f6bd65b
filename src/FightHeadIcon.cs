/*
 * Shows teammates' head icons and health bars in a grid. The constructor moves the item template
 * out of the grid, so clearing the grid never destroys it. refreshHeadInfo fills one item per
 * teammate. updateHeadInfoHP later updates the bar of the item whose id matches. Both updates are
 * skipped while the panel is inactive in the hierarchy. HeadInfoItem converts a 0–100 health
 * percentage into the bar value and shows a mask at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightHeadIconUI
{
    public Transform mTransform;

	public FightHeadIconUI(Transform tf) 
    {
        mTransform = tf;
        _headInfoItems = new List<HeadInfoItem>();
        _headObjItem = mTransform.FindChild("Grid/Item").gameObject;
        _headInfoGrid = mTransform.FindChild("Grid").GetComponent<UIGrid>();
        _headObjItem.gameObject.SetActive(false);
        _headObjItem.transform.parent = mTransform;
	}

    public void refreshHeadInfo(List<TeamDungeonPlayerInfo> teamMates) {
        if (!mTransform.gameObject.activeInHierarchy)
        {
            return;
        }

        List<TeamDungeonPlayerInfo> list = teamMates;
        // The loop below indexes _headInfoItems up to list.Count - 1, so this call must leave at
        // least one item per teammate.
        UIUtil.CreateItemByCount<HeadInfoItem>(list.Count, _headInfoItems, _headInfoGrid.gameObject, _headObjItem);
        for (int i = 0; i < list.Count; i++)
        {
            _headInfoItems[i].setData(list[i]);
        }
        _headInfoGrid.repositionNow = true;
    }

    public void updateHeadInfoHP(float value, int id)
    {
        if (!mTransform.gameObject.activeInHierarchy)
        {
            return;
        }

        for (int i = 0; i < _headInfoItems.Count; i++) {
            // Ids are player uids set in setData; only the first match is updated.
            if (id == _headInfoItems[i].id) {
                _headInfoItems[i].refreshHp(value);
                break;
            }
        }
    }

    public void ShowOrHide(bool isShow)
    {
        mTransform.gameObject.SetActive(isShow);
    }

    public void Clear()
    {
        TransformUtil.destroyAllChild(_headInfoGrid.transform);
        _headInfoItems.Clear();
    }

    private GameObject _headObjItem;
    private UIGrid _headInfoGrid;
    private List<HeadInfoItem> _headInfoItems;
}


public class HeadInfoItem : UIItemBase
{
    private UISprite _headIcon;
    private UISprite _maskIcon;

    private UIProgressBar _bar;

    public int id;
    protected override void initUI()
    {
        _headIcon = transform.FindChild("Head").GetComponent<UISprite>();
        _maskIcon = _headIcon.transform.FindChild("Mask").GetComponent<UISprite>();
        _bar = transform.FindChild("Bar").GetComponent<UIProgressBar>();
    }

    /// <summary>
    /// value is a percentage. Example: 25 sets the bar to 0.25. Any value of 0 or less shows the
    /// mask.
    /// </summary>
    public void refreshHp(float value)
    {
        _bar.value = value/100;
        _maskIcon.enabled = value <= 0;
    }

    public void setData(TeamDungeonPlayerInfo data)
    {
        IconMananger.instance.updatePlayerFaceIcon(_headIcon, data.faceUrl, true);
        id = data.uid;
        if (data.action != null) 
        {
            // Example: hp 30 with hp_max 120 gives 25 percent. Players without an action are shown
            // at full health.
            refreshHp((((float)data.hp/data.hp_max) * 100));
        }
        else
        {
            refreshHp(100);
        }
    }
}
