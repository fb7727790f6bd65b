/*
 * Moves a row of UI pages left and right by one page width. It works either by shifting a set of
 * existing child pages (MultiPage) or by swapping two instances of a prefab to show any number of
 * logical pages (CycleOnePage). Each turn goes through turnPage, which checks the index bounds and
 * has tweenForPage jump the pages to start positions and slide them with TweenPosition. turnPage
 * then refreshes the optional prev/next buttons, fires the page callback for the shown and
 * outgoing pages, and updates an optional indicator. _currentPageIndex, _toDisplayPage,
 * _toHidePage and _lastDirection are the state these steps share, and the constructors wire the
 * buttons, lay out the pages and set the button states in that order.
 */
using System;
using UnityEngine;

public class PageTurner
{

    /// <summary>
    /// Receives a page transform and the logical page index it should show; executeCallBack calls
    /// it twice per refresh, once for the shown page and once for the outgoing one.
    /// </summary>
    public delegate void PageTurnerDelegate(Transform pageTf,int page);
	
    /// <summary>
    /// CycleOnePage reuses two prefab instances for any number of logical pages, while MultiPage
    /// moves one existing child per page.
    /// </summary>
    private enum PageTurnerMode
    {
        CycleOnePage,
        MultiPage
    }

    private PageTurnerMode _mode;

    /// <summary>
    /// _pageNum is fixed at construction; _maxPage starts equal to it and is the bound that
    /// turnPage and the button states check, and setMaxPage can lower it.
    /// </summary>
    private int _pageNum;		
    private int _maxPage;		
    protected int _currentPageIndex;

    protected UIButton _prevPageBtn;
    protected UIButton _nextPageBtn;

    public GameObject duplicatedPage;		


    private Transform[] _pageGroup;

    private Transform _toDisplayPage;
    private Transform _toHidePage;

    /// <summary>
    /// Horizontal distance between neighbouring pages; it stays 0 when the container has no
    /// UIPanel, until setWidth is called.
    /// </summary>
    private float _pageWidth;

    /// <summary>
    /// Direction of the last cycle-mode swap, used to work out the outgoing page's index; only
    /// swapTwoPage updates it, so in MultiPage it stays 1.
    /// </summary>
    private int _lastDirection = 1;
    private PageTurnerDelegate _onTurnPage;
    public PageIndicator _pageIndicator;


    //构造函数为多页翻页模式
    public PageTurner(Transform pageGroup, UIButton prevButton = null, UIButton nextButton = null)
    {
        // The pages are the children returned for the "page" prefix, and their order in that array
        // becomes the page index.
        _pageGroup = TransformUtil.getChildsByPreName(pageGroup, "page");
        _mode = PageTurnerMode.MultiPage;
        _maxPage = _pageGroup.Length;
        _pageNum = _maxPage;

        _prevPageBtn = prevButton;
        _nextPageBtn = nextButton;
       
        UIPanel panel = pageGroup.GetComponent<UIPanel>();
        if (panel != null)
        {
            _pageWidth = panel.width;
        }
        // init must come after the buttons are stored because it wires them; arrangePages then
        // lays the pages out before the buttons are set for index 0.
        init();
        arrangePages();
        configButtonState();
    }

    //单页翻页模式
    public PageTurner(Transform parent, GameObject pagePrefab, int pageNum, UIButton prevButton, UIButton nextButton)
    {
        _mode = PageTurnerMode.CycleOnePage;

        // Only two instances exist however large pageNum is; the callback refills their content
        // with the logical index on each refresh.
        GameObject obj1 = NGUITools.AddChild(parent.gameObject, pagePrefab);
        obj1.transform.parent = parent; 
        GameObject obj2 = NGUITools.AddChild(parent.gameObject, pagePrefab);
        obj2.transform.parent = parent;  
       
        _pageGroup = new Transform[2] {obj1.transform , obj2.transform };

        _maxPage = pageNum;
        _pageNum = pageNum;

        _prevPageBtn = prevButton;
        _nextPageBtn = nextButton;

        UIPanel panel = parent.GetComponent<UIPanel>();
        if (panel != null)
        {
            _pageWidth = panel.width;
        }

        init();
		arrangePages();
        configButtonState();

        // Set after arrangePages, so before any turn the first instance is reported as showing
        // index 0 and the second as index -1 (0 minus the initial direction 1).
        _toDisplayPage = _pageGroup[0];
        _toHidePage = _pageGroup[1];
        
    }

    public int pageNum
    {
        get
        {
            return _pageNum;
        }
    }

    public int maxPage
    {
        get
        {
            return _maxPage;
        }
    }

    public int currentPageIndex
    {
        get
        {
            return _currentPageIndex;
        }
    }

    public PageIndicator pageIndicator
    {
        get { return _pageIndicator;}
        set {
            _pageIndicator = value;
            // The value must be non-null; it receives _maxPage at the time of assignment, so a
            // later setMaxPage does not reach it.
            _pageIndicator.setMaxPageNum(_maxPage);
        }
    }

  
    public void setWidth(int width)
    {
        _pageWidth = width;
        // Lays the pages out again in a row from page 0's current position with the new spacing.
        arrangePages();
    }

    public void setOnTurnPageCallBack(PageTurnerDelegate turnPageCallBack)
    {
        _onTurnPage = turnPageCallBack;
        // Runs the callback at once so the caller can fill the pages for the current index without
        // waiting for a turn.
        executeCallBack();
    }

    private void init()
    {
        // Buttons are wired only when both are given; with either one missing, neither is hooked
        // up and configButtonState also leaves them alone.
        if (_prevPageBtn == null || _nextPageBtn == null)
        {
            return;
        }
        
        EventDelegate.Add(_prevPageBtn.onClick, turnPageHandler);
        EventDelegate.Add(_nextPageBtn.onClick, turnPageHandler);
    }

    /// <summary>
    /// Both buttons share this handler; UIButton.current tells which one raised the click.
    /// </summary>
    virtual protected void turnPageHandler()
    {
        if (UIButton.current.Equals(_prevPageBtn))
        {
        }

        else if (UIButton.current.Equals(_nextPageBtn))
        {
            // Goes through turnPage, which checks bounds and refreshes buttons, callback and
            // indicator.
            turnPage(1);
        }   
    }

    public bool turnPage(int pageChanged)
    {
        // The index is moved first and rolled back if it leaves 0..maxPage-1. For example, with
        // maxPage 5 at index 4, turnPage(1) gives 5, which is restored to 4, and the method
        // returns false with nothing moved.
        _currentPageIndex = _currentPageIndex + pageChanged;
        if (_currentPageIndex >= _maxPage || _currentPageIndex < 0)
        {
            _currentPageIndex = _currentPageIndex - pageChanged;
            return false;
        }
        // Tweening comes before the display page and the callback are updated, because in cycle
        // mode swapTwoPage is what picks _toDisplayPage.
        tweenForPage(pageChanged);
        if (_mode == PageTurnerMode.MultiPage)
        {
            _toDisplayPage = _pageGroup[_currentPageIndex];
        }
        
        configButtonState();
        executeCallBack();
        if (_pageIndicator != null)
        {
            _pageIndicator.currentPage = _currentPageIndex;
        }
        return true;
    }

    void configButtonState()
    {
        if (_prevPageBtn == null || _nextPageBtn == null)
        {
            return;
        }
		
        // Both buttons are reset to enabled first so that a button disabled at an earlier edge
        // comes back; the edge checks then disable them, and with maxPage 1 both end up disabled.
        _prevPageBtn.enabled = true;
        _prevPageBtn.state = UIButtonColor.State.Normal;
        _nextPageBtn.enabled = true;
        _nextPageBtn.state = UIButtonColor.State.Normal;
        
        if (_currentPageIndex == 0)
        {
            _prevPageBtn.enabled = false;
            _prevPageBtn.state = UIButtonColor.State.Disabled;
        }
        if (_currentPageIndex >= _maxPage - 1)
        {
            _nextPageBtn.enabled = false;
            _nextPageBtn.state = UIButtonColor.State.Disabled;
        }
    }
	
    public void setPage(int page)
    {
        if (_mode == PageTurnerMode.MultiPage)
        {
            // Only the upper end is clamped: with 4 pages, setPage(9) goes to index 3. Passing 0
            // to tweenForPage makes each tween start and end at the same spot, so the pages snap
            // into place without sliding.
            _currentPageIndex = page > _pageGroup.Length - 1 ? _pageGroup.Length - 1 : page;

            tweenForPage(0);
            configButtonState();
            executeCallBack();
            
        }
      
        // In CycleOnePage the index is not changed here; only the indicator and the scroll event
        // are updated.
        if(_pageIndicator)
        {
            _pageIndicator.currentPage = page;
        }
        MvcEventDispatcher.instance.dispatch(new EventBase("event_page_scrolled"));
		
    }

    void arrangePages()
    {
        for (int i = 0; i < _pageGroup.Length; i++)
        {
            // A disabled TweenPosition is added to any page lacking one, so tweenForPage can fetch
            // one from every page.
            if (_pageGroup[i].GetComponent<TweenPosition>() == null)
            {
                TweenPosition tw = _pageGroup[i].gameObject.AddComponent<TweenPosition>();
                tw.enabled = false;
            }
            // Page i is placed i widths to the right of page 0; for example, width 400 with page 0
            // at x 0 puts page 2 at x 800.
            _pageGroup[i].localPosition = _pageGroup[0].localPosition + new Vector3(i * _pageWidth, 0, 0);
        }
    }

    void tweenForPage(int pageChanged)
    {
        // The pages are first jumped to their start positions, then every page slides by
        // -pageChanged widths over 0.3 seconds, so a forward turn moves content left.
        if (_mode == PageTurnerMode.CycleOnePage)
        {
            swapTwoPage(pageChanged);
        }

        if (_mode == PageTurnerMode.MultiPage)
        {
            arrangeMultiPage(pageChanged);
        }

        foreach (Transform page in _pageGroup)
		{
			TweenPosition tw = page.GetComponent<TweenPosition>();
			tw.from    = page.localPosition;
            tw.to = page.localPosition - new Vector3(pageChanged * _pageWidth, 0, 0);
			tw.duration = 0.3f;
			// ResetToBeginning before PlayForward restarts the tween from the new start value even
			// if it has already played.
			tw.ResetToBeginning();

			tw.PlayForward();
		}
    }

    /// <summary>
    /// pageChanged由-1和1表示方向
    /// </summary>
    /// <param name="direction"></param>
    void swapTwoPage(int direction)
    {
        _lastDirection = direction;

        // Only -1 and 1 move pages, and the page on the left decides the branch. In every branch
        // one page is put at 0 and the other one width away on the side the turn comes from, and
        // the second one becomes _toDisplayPage. For example, with width 400 and direction 1, the
        // incoming page goes to 400 and the other to 0, and the tween ends them at 0 and -400.
        if (direction == -1)
        {
            if (_pageGroup[0].localPosition.x < _pageGroup[1].localPosition.x)
            {
                _pageGroup[0].localPosition = Vector3.zero;
                _pageGroup[1].localPosition = new Vector3(-_pageWidth, 0, 0);

                _toDisplayPage = _pageGroup[1];
                _toHidePage = _pageGroup[0];
            }
            else
            {
                _pageGroup[1].localPosition = Vector3.zero;
                _pageGroup[0].localPosition = new Vector3(-_pageWidth, 0, 0);
                _toDisplayPage = _pageGroup[0];
                _toHidePage = _pageGroup[1];
            }
        }

        if (direction == 1)
        {
            if (_pageGroup[0].localPosition.x < _pageGroup[1].localPosition.x)
            {
                _pageGroup[0].localPosition = new Vector3(_pageWidth, 0, 0);
                _pageGroup[1].localPosition = Vector3.zero;

                _toDisplayPage = _pageGroup[0];
                _toHidePage = _pageGroup[1];
            }
            else
            {
                _pageGroup[1].localPosition = new Vector3(_pageWidth, 0, 0);
                _pageGroup[0].localPosition = Vector3.zero;

                _toDisplayPage = _pageGroup[1];
                _toHidePage = _pageGroup[0];
            }

        }
    }

    void arrangeMultiPage(int direction)
    {
        // leftTransIndex is the index before the turn, so placing page i at width*(i -
        // leftTransIndex) puts that page at x 0 before the tween shifts all pages by one width.
        // For example, with width 400, going from 1 to 2 starts page 2 at 400 and ends it at 0,
        // keeping y and z.
        int leftTransIndex = _currentPageIndex - direction;

        for (int i = 0; i < _pageGroup.Length; i++)
        {
            _pageGroup[i].localPosition = new Vector3((_pageWidth * (i - leftTransIndex)), _pageGroup[i].localPosition.y, _pageGroup[i].localPosition.z);
        }
    }

    void executeCallBack()
    {
        // With no callback set, nothing runs.
        if (_onTurnPage != null)
        {
            _onTurnPage(_toDisplayPage, _currentPageIndex);
            // The outgoing page is reported as the current index minus the last direction; after
            // turning back from 4 to 3 in cycle mode it gets 4, and at the ends this index can be
            // -1 or maxPage.
            _onTurnPage(_toHidePage, _currentPageIndex- _lastDirection);
        }
    }

    /// <summary>
    /// 翻页器控制的最大页数，小于等于实际页数，主要用于同一界面分巧和挖图功能
    /// </summary>
    /// <param name="maxPage"></param>
    public void setMaxPage(int maxPage)
    {
        if (_mode == PageTurnerMode.MultiPage)
        {
            // Only MultiPage applies the limit, which is clamped to the number of page children;
            // the current index is left as is.
            _maxPage = Mathf.Min(_pageGroup.Length, maxPage);
            configButtonState();
        }
    }

}
