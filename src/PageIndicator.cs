/*
 * Shows page dots: setMaxPageNum builds one unselected dot per page from a template inside a
 * UIGrid, and a separate selected marker is moved onto the dot of currentPage, hiding that dot. A
 * page set before the grid's first reposition is stored and applied when that reposition
 * completes.
 */
using UnityEngine;
using System.Collections.Generic;


public class PageIndicator : MonoBehaviour
{

    public GameObject _selected;
    public GameObject _unselected;

    private bool _isInited = false;
    /// <summary>
    /// Page requested before the first onReposition; applied there once.
    /// </summary>
    private int _pageSetBeforeInited = 0;

    private int _currentPage = 0;
    public int currentPage
    {
        get
        {
            return _currentPage;
        }
        set
        {
            // Setting the same page does nothing, so assigning the initial 0 never calls setDot.
            if (_currentPage == value)
                return;
            _currentPage = value;
            if (!_isInited)
            {
                _pageSetBeforeInited = _currentPage;
            }
            // setDot indexes _unseletedDots, so the value must be below maxPageNum once dots
            // exist.
            setDot();
        }
    }

    private int _maxPageNum = 0;
    public int maxPageNum
    {
        get
        {
            return _maxPageNum;
        }
    }

    private List<GameObject> _unseletedDots = new List<GameObject>();
    private UIGrid _grid;

    void Awake()
    {

    }

    void Start()
    {
        getGrid();
    }

    private void getGrid()
    {
        _grid = GetComponent<UIGrid>();
        if (_grid == null)
        {
            _grid = this.gameObject.AddComponent<UIGrid>();
            // A grid added here gets 20-unit cell spacing; an existing grid keeps its own.
            _grid.cellWidth = 20;
        }
    }

    public void setMaxPageNum(int num)
    {
        // Rebuilds only when the count changes, destroying the old dots first.
        if (_maxPageNum == num)
            return;
        _maxPageNum = num;
        foreach (GameObject go in _unseletedDots)
        {
            GameObject.Destroy(go);
        }
        _unseletedDots.Clear();
        for (int i = 0; i < _maxPageNum; i++)
        {
            GameObject unseleted = NGUITools.AddChild(this.gameObject, _unselected);
            unseleted.name = "unseleted" + i.ToString();
            unseleted.SetActive(true);
            unseleted.transform.parent = this.transform;
            _unseletedDots.Add(unseleted);
        }
        getGrid();
        _grid.onReposition = onReposition;
        _grid.Reposition();
    }
    private void onReposition()
    {
        if (!_isInited)
        {
            _selected.transform.position = _unseletedDots[_pageSetBeforeInited].transform.position;
        }
        else
        {
            // After the first layout, a rebuild puts the marker on the first dot without changing
            // _currentPage.
            _selected.transform.position = _unseletedDots[0].transform.position;
        }
        _isInited = true;
    }

    private void setDot()
    {
        _selected.transform.position = _unseletedDots[_currentPage].transform.position;
        foreach (GameObject go in _unseletedDots)
        {
            go.SetActive(true);
        }
        _unseletedDots[_currentPage].SetActive(false);
    }
}
