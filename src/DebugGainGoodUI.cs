/*
 * Runs a debug panel for browsing reward types. The constructor looks up fixed child paths and
 * hides the button and icon templates. On the first Open, the values of RewardTypeNew are grouped
 * into tabs: the listed special types each get their own tab, ignored values are dropped, and all
 * others share key 0. The tabs are cloned from the button template. Clicking a tab rebuilds the
 * icon grid for that group. The equipment tab also shows a scrollable row of sub-category buttons
 * built from goodDesc. _curType and _goodType track the current selections so that repeated clicks
 * do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugGainGoodUI{


    public DebugGainGoodUI(Transform tf){
        _tf = tf;
        btnDic = new Dictionary<int, List<int>>();
        _btnList = new Dictionary<int, UIButton>();
        _btnItem = _tf.Find("btnItem").gameObject;
        _btnItem.SetActive(false);
        _btnGrid = _tf.Find("btnGrid").GetComponent<UIGrid>();

        _goodBtnGrid = _tf.Find("goodBtnView/goodBtnGrid").GetComponent<UIGrid>();
        _goodBtnView = _tf.Find("goodBtnView").GetComponent<UIScrollView>();
        _goodBtnDragObj = _tf.Find("goodBtnDragObj").gameObject;

        _icon = _tf.Find("rewardIcon").gameObject;
        _icon.SetActive(false);
        _iconView = _tf.Find("view").GetComponent<UIScrollView>();
        _iconGrid = _tf.Find("view/iconGrid").GetComponent<UIGrid>();

        _closeBtn = _tf.Find("closeBtn").GetComponent<UIButton>();
        EventDelegate.Add(_closeBtn.onClick, Close);
    }

    /// <summary>
    /// Creates one cloned button per entry and records it by key in goodBtns, so goodBtnHandler can
    /// map a click back to its key.
    /// </summary>
    void CreateGoodBtnByDic(Dictionary<int, string> datas){
        foreach (var key in datas.Keys)
        {
            GameObject go = NGUITools.AddChild(_goodBtnGrid.gameObject, _btnItem);
            go.SetActive(true);
            UILabel label = go.GetComponentInChildren<UILabel>();
            label.text = datas[key];
            EventDelegate.Add(go.GetComponent<UIButton>().onClick, new EventDelegate.Callback(goodBtnHandler));
            goodBtns.Add(key, go.GetComponent<UIButton>());
        }
        _goodBtnGrid.repositionNow = true;
        _goodBtnView.ResetPosition();
    }

    /// <summary>
    /// Example: a value in unNormalTypes gets its own list under its own value as key. A value in
    /// neither list is appended to the shared list under key 0.
    /// </summary>
    void initBtnDic(){
        foreach (RewardTypeNew type in Enum.GetValues(typeof(RewardTypeNew)))
        {
            if (ignoreTypes.Contains((int)type)) {continue;}
            if (unNormalTypes.Contains((int)type)) {
                btnDic.Add((int)type, new List<int>(){(int)type});
                continue;
            }
            if (btnDic.ContainsKey(0)) {
                btnDic[0].Add((int)type);
            } else {
                btnDic.Add(0, new List<int>(){(int)type});
            }
        }
    }

    public void Open(){
        _tf.gameObject.SetActive(true);
        // An empty btnDic marks the first open, so the tabs are built only once across repeated
        // Open calls.
        if (btnDic.Count == 0) {
            initBtnDic();
            foreach (int key in btnDic.Keys)
            {
                string title = string.Empty;
                GameObject go = NGUITools.AddChild(_btnGrid.gameObject, _btnItem);
                go.SetActive(true);
                switch (key)
                {
                    case 0:
                        title = "货币";
                        break;
                    case (int)RewardTypeNew.Title:
                        title = "称号";
                        break;
                    case (int)RewardTypeNew.Equipment:
                        title = "物品";
                        break;
                    case (int)RewardTypeNew.Partner:
                        title = "伙伴";
                        break;
                    case (int)RewardTypeNew.AirwingItem:
                        title = "浮游炮";
                        break;
                    // Any other key keeps an empty title.
                    default:
                        break;
                }
                UILabel label = go.GetComponentInChildren<UILabel>();
                label.text = title;
                EventDelegate.Add(go.GetComponent<UIButton>().onClick, new EventDelegate.Callback(btnHandler));
                _btnList.Add(key, go.GetComponent<UIButton>());
            }
            // _curType starts at -1, so this first call is not skipped and the grid is filled with
            // the key 0 group.
            InitIconsByType(0);
        }
    }

    public void Close(){
        _tf.gameObject.SetActive(false);
    }

    void btnHandler(){
        foreach (var key in _btnList.Keys)
        {   
            // UIButton.current is the button whose onClick is firing, which identifies the clicked
            // tab.
            if (_btnList[key] == UIButton.current)
            {
                InitIconsByType(key);
            }
        }
    }

    void goodBtnHandler(){
        foreach (var key in goodBtns.Keys)
        {   
            if (goodBtns[key] == UIButton.current)
            {
                createGoodByType(key);
            }
        }
    }

    void InitIconsByType(int type){
        // Clicking the tab that is already selected leaves the grid untouched.
        if (_curType == type) {return;}
        _curType = type;
        // The sub-category row is hidden first and only shown again by the equipment case.
        _goodBtnView.gameObject.SetActive(false);
        _goodBtnDragObj.SetActive(false);
        TransformUtil.destroyAllChild(_iconGrid.transform);
        switch (_curType)
        {
            case 0:
                GameObject go;
                for (int i = 0; i < btnDic[0].Count; i++)
                {
                    go = NGUITools.AddChild(_iconGrid.gameObject, _icon);
                    go.SetActive(true);
                    // Each icon is named after its type value, padded to four digits. Example: 3
                    // becomes "0003".
                    go.name = string.Format("{0:D4}",btnDic[0][i]);
                }
                break;
            case (int)RewardTypeNew.Equipment:
                _goodBtnView.gameObject.SetActive(true);
                _goodBtnDragObj.SetActive(true);
                // _goodType is -1 only before any sub-category has been picked.
                if (_goodType == -1) {
                    CreateGoodBtnByDic(goodDesc);
                }
                // Resetting to -1 keeps createGoodByType(1) from returning early when sub-category
                // 1 was already selected.
                _goodType = -1;

                createGoodByType(1);
                break;
        }
        _iconGrid.repositionNow = true;
        _iconView.ResetPosition();
    }

    void createGoodByType(int type){
        // Re-selecting the current sub-category does nothing.
        if (_goodType == type){
            return;
        }
        _goodType = type;
        TransformUtil.destroyAllChild(_iconGrid.transform);
        _iconGrid.repositionNow = true;
        _iconView.ResetPosition();
    }

    Transform _tf;
    int _curType = -1;
    int _goodType = -1;
    GameObject _btnItem;
    UIGrid _btnGrid;
    UIScrollView _goodBtnView;
    UIGrid _goodBtnGrid;
    GameObject _goodBtnDragObj;
    Dictionary<int, UIButton> _btnList;
    GameObject _icon;
    UIScrollView _iconView;
    UIGrid _iconGrid;
    UIButton _closeBtn;
    Dictionary<int, List<int>> btnDic;

    /// <summary>
    /// Integer RewardTypeNew values that get no tab.
    /// </summary>
    List<int> ignoreTypes = new List<int>(){7, 10, 15, 19, 20, 21, 22};
    List<int> unNormalTypes = new List<int>(){(int)RewardTypeNew.Title,(int)RewardTypeNew.Equipment,(int)RewardTypeNew.Partner,(int)RewardTypeNew.AirwingItem};

    Dictionary<int, UIButton> goodBtns = new Dictionary<int, UIButton>();

    /// <summary>
    /// Maps each sub-category key to its button label; the keys are also passed to
    /// createGoodByType.
    /// </summary>
    Dictionary<int, string> goodDesc = new Dictionary<int, string>(){
        {1, "主角装备"},
        {2, "礼包"},
        {3, "宝石"},
        {4, "枪械相关"},
        {6, "消耗道具"},
        {7, "金钱道具"},
        {9, "翅膀材料\t"},
        {11, "采集道具"},
        {13, "技能勋章"},
        {14, "装备打造材料"},
        {15, "公会强盗兑换道具"}
    };
}
