using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tank handbook: one entry per tank config; picking an entry shows that tank's name, icon and
/// description on the right.
/// </summary>
public class HandbookUI : WindowBase
{
    private UIScrollView _tankView;
    private UIGrid _tankGrid;
    private GameObject _tankItemPre;
    private UISprite _infoIcon;
    private UILabel _infoName;
    private UILabel _infoDes;
    private List<GameObject> _tankItems = new List<GameObject>();
    private TankConfig[] _configs;

    public override void initComponent()
    {
        base.initComponent();
        _tankView = _transform.Find("tankView").GetComponent<UIScrollView>();
        _tankGrid = _transform.Find("tankView/tankGrid").GetComponent<UIGrid>();
        _tankItemPre = _transform.Find("tankView/tankGrid/tankItem").gameObject;
        // The template leaves the grid so the grid holds only real entries.
        _tankItemPre.transform.parent = _tankView.transform;
        _tankItemPre.SetActive(false);
        _infoIcon = _transform.Find("info/icon").GetComponent<UISprite>();
        _infoName = _transform.Find("info/name").GetComponent<UILabel>();
        _infoDes = _transform.Find("info/des").GetComponent<UILabel>();
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        _configs = GameData.itn.cfg.getAllTankConfig();
        // Entries are made once; an entry's name carries its index in the config array.
        for (int i = _tankItems.Count; i < _configs.Length; i++)
        {
            GameObject item = NGUITools.AddChild(_tankGrid.gameObject, _tankItemPre);
            item.name = "tank" + i;
            item.SetActive(true);
            EventDelegate.Add(item.GetComponent<UIButton>().onClick, tankClick);
            _tankItems.Add(item);
        }
        for (int i = 0; i < _configs.Length; i++)
        {
            _tankItems[i].transform.Find("name").GetComponent<UILabel>().text = _configs[i].name;
            IconMananger.instance.updateTankIcon(_tankItems[i].transform.Find("icon").GetComponent<UISprite>(), _configs[i]);
        }
        _tankGrid.repositionNow = true;
        if (_configs.Length > 0)
        {
            showInfo(_configs[0]);
        }
    }

    private void tankClick()
    {
        int idx = System.Convert.ToInt32(UIButton.current.name.Substring(4));
        showInfo(_configs[idx]);
    }

    private void showInfo(TankConfig config)
    {
        _infoName.text = config.name;
        _infoDes.text = config.des;
        IconMananger.instance.updateTankIcon(_infoIcon, config);
    }
}
