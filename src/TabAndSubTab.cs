/*
 * Builds a two-level tab list: a column of main toggles made from pooled prefabs and, under the
 * checked main toggle, a grid of sub toggles named from the matching entry of subTabNames.
 * Checking a main toggle rebuilds its sub tabs and reports (main, -1) through tabDelegate, and
 * checking a sub toggle reports (main, sub). _mainToogles and _subToogles are parallel lists by
 * main index, and every rebuild returns the old toggles to the pool first. initTabs must run
 * before any toggle event or setTabValue, since both of them use _table and _subTabNames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class TabAndSubTab : MonoBehaviour
{
    public delegate void TabAndSubTabDelegate(int mainTabIndex, int subTabIndex);
    public GameObject tabPrefab;
    public GameObject subTabPrefab;
    public TabAndSubTabDelegate tabDelegate;
    //是否关闭其他主选项卡
    public bool collaspeOtherMain = true;

    List<UIToggle> _mainToogles = new List<UIToggle>();
    /// <summary>
    /// _subToogles[i] holds the sub toggles under main tab i; it is emptied when that main toggle
    /// is unchecked.
    /// </summary>
    protected List<List<UIToggle>> _subToogles = new List<List<UIToggle>>();

    /// <summary>
    /// -1 means nothing is selected; the sub index goes back to -1 whenever a main tab is checked
    /// or unchecked.
    /// </summary>
    protected int _currentMainToogleIdx = -1;
    protected int _currentSubToogleIdx = -1;

    public int currentMainToogleIdx { get { return _currentMainToogleIdx; } }
    public int currentSubToogleIdx { get { return _currentSubToogleIdx; } }

    private UITable _table;
    private IList<string[]> _subTabNames;


    public void initTabs(IList<string> mainTabNames, IList<string[]> subTabNames)
    {
        _table = GetComponent<UITable>();
        initMainTabs(mainTabNames);
        // The sub tab names are stored after the main tabs are built; they are read only when a
        // main tab is checked, by its position.
        _subTabNames = subTabNames;
    }

    protected virtual void initMainTabs(IList<string> mainTabNames)
    {
        // Recycles old main tabs and their sub tabs, then clears both lists before adding new tabs.
        for (int i = 0; i < _mainToogles.Count; i++)
        {
            clearSubToogle(i);
            PoolObjManager.recycleGameObj(_mainToogles[i].gameObject);
        }
        _mainToogles.Clear();
        _subToogles.Clear();

        for (int i = 0; i < mainTabNames.Count; i++)
        {
            GameObject go = PoolObjManager.getGameObj(tabPrefab, gameObject);
            go.SetActive(true);
            go.name = "mainTab" + i;
            UIToggle t = go.GetComponent<UIToggle>();
            // A pooled object may still carry earlier handlers, so clearing onChange first leaves
            // only this handler.
            t.onChange.Clear();
            EventDelegate.Add(t.onChange, mainTabChangedHandler);

            // The prefab must have a child called tabName with a UILabel.
            UILabel l = go.transform.Find("tabName").GetComponent<UILabel>();
            l.text = mainTabNames[i];

            _mainToogles.Add(t);
            _subToogles.Add(new List<UIToggle>());
        }

        _table.repositionNow = true;
        _table.Reposition();
    }

    void mainTabChangedHandler()
    {
        // Events from toggles not in the main list are ignored.
        int i = _mainToogles.IndexOf(UIToggle.current);
        if (i < 0)
        {
            return;
        }

        if (!UIToggle.current.value)
        {
            // On uncheck, the tab's sub toggles are recycled, and the delegate still gets the
            // stored main index with sub -1.
            clearSubToogle(i);
            _currentSubToogleIdx = -1;
            tabDelegate(_currentMainToogleIdx, _currentSubToogleIdx);
        }
        else
        {
            _currentMainToogleIdx = i;
            _currentSubToogleIdx = -1;

            // The sub tabs are built under this toggle's subTypeGrid child, since UIToggle.current
            // is the checked main toggle here.
            initSubTabs(_subTabNames[_currentMainToogleIdx]);

            Debug.Log("main tab changed:" + _currentMainToogleIdx);
            tabDelegate(_currentMainToogleIdx, _currentSubToogleIdx);
        }

        // The table is laid out again after sub tabs are added or removed.
        _table.repositionNow = true;
        _table.Reposition();
    }

    private void clearSubToogle(int mainToogleIndx)
    {
        // The unselected index -1 is ignored.
        if (mainToogleIndx < 0)
        {
            return;
        }
        for (int i = 0; i < _subToogles[mainToogleIndx].Count; i++)
        {
            // Each toggle is unchecked before recycling so that it goes back to the pool
            // unchecked.
            _subToogles[mainToogleIndx][i].value = false;
            PoolObjManager.recycleGameObj(_subToogles[mainToogleIndx][i].gameObject);
        }
        _subToogles[mainToogleIndx].Clear();
    }

    protected virtual void initSubTabs(string[] subTabNames, GameObject subTabParent = null)
    {
        if (_currentMainToogleIdx < 0)
        {
            return;
        }

        for (int i = 0; i < _subToogles[_currentMainToogleIdx].Count; i++)
        {
            _subToogles[_currentMainToogleIdx][i].value = false;
            PoolObjManager.recycleGameObj(_subToogles[_currentMainToogleIdx][i].gameObject);
        }
        _subToogles[_currentMainToogleIdx].Clear();
        // With no parent given, the grid is looked up under UIToggle.current, so that path only
        // works inside a toggle event; setTabValue passes the main toggle instead.
        if (subTabParent == null)
        {
            subTabParent = UIToggle.current.transform.Find("subTypeGrid").gameObject;
        }
        else
        {
            subTabParent = subTabParent.transform.Find("subTypeGrid").gameObject;
        }

        UIGrid grid = subTabParent.GetComponent<UIGrid>();

        for (int i = 0; i < subTabNames.Length; i++)
        {
            GameObject go = PoolObjManager.getGameObj(subTabPrefab, subTabParent);
            go.SetActive(true);
            go.name = "subTab" + i;
            UIToggle t = go.GetComponent<UIToggle>();
            t.value = false;

            BoxCollider boxC = go.GetComponent<BoxCollider>();
            // Each sub tab with a BoxCollider sets the grid's row height to the collider's height,
            // so the last such tab decides it.
            if (boxC)
            {
                grid.cellHeight = boxC.size.y;
            }

            UILabel l = go.transform.Find("tabName").GetComponent<UILabel>();
            l.text = subTabNames[i];

            EventDelegate.Add(t.onChange, subTabChangedHandler);

            _subToogles[_currentMainToogleIdx].Add(t);
        }

        grid.repositionNow = true;
        grid.Reposition();

        // A UIScrollView on this object's parent, if present, is reset so the list starts from its
        // first position.
        UIScrollView sv = transform.parent.GetComponent<UIScrollView>();
        if (sv != null)
        {
            sv.ResetPosition();
        }
    }

    protected void subTabChangedHandler()
    {
        // Uncheck events are ignored, including those raised by clearSubToogle.
        if (!UIToggle.current.value)
        {
            return;
        }

        // The sub toggle is found by its position in the current main tab's list; the delegate
        // runs only when the toggle is found and a delegate is set.
        _currentSubToogleIdx = _subToogles[_currentMainToogleIdx].IndexOf(UIToggle.current);
        if (_currentSubToogleIdx > -1 && tabDelegate != null)
        {
            tabDelegate(_currentMainToogleIdx, _currentSubToogleIdx);
        }
    }

    /// <summary>
    /// 设置界面编号对应的tab面板
    /// </summary>
    /// <param name="mainIndex"></param>
    /// <param name="subIndex"></param>
    public virtual void setTabValue(int mainIndex, int subIndex)
    {
        if (mainIndex == -1)
        {
            return;
        }

        // The toggle at mainIndex is checked and all the other main toggles are unchecked.
        for (int i = 0; i < _mainToogles.Count; i++)
        {
            if (i == mainIndex)
            {
                _mainToogles[mainIndex].value = true;
            }
            else
            {
                _mainToogles[i].value = false;
            }
        }

        _currentMainToogleIdx = mainIndex;
        _currentSubToogleIdx = subIndex;


        // The main toggle's object is passed so that the grid can be found without
        // UIToggle.current.
        initSubTabs(_subTabNames[mainIndex], _mainToogles[mainIndex].gameObject);

        // subIndex must be below the number of sub names for that main tab.
        if (subIndex >= 0)
        {
            _subToogles[mainIndex][subIndex].value = true;
        }

        _table.repositionNow = true;
        _table.Reposition();
    }

}
