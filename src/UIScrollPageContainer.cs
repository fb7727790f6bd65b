/*
 * A UIScrollView whose content moves by whole pages through a multi-page PageTurner built over its
 * own children. Its prev/next buttons and UIScrollOnePageView swipes both call turnPage. turnPage
 * updates the button visibility and dispatches EVENT_PAGE_SCROLLED.
 */
using UnityEngine;

/// <summary>
/// 自定义的滚动动作控制UIScrollView类
/// </summary>

public class UIScrollPageContainer : UIScrollView
{
	public const string EVENT_PAGE_SCROLLED = "event_page_scrolled";
	
	protected PageTurner _pageTurner;

    public PageIndicator indicator;

    public UIButton prevButton;
    public UIButton nextButton;

    public bool hideTurnerButton = true;

	public PageTurner pageTurner
    {
        get
        {
            return _pageTurner;
        }
    }

    //界面挂上后加载第一页显示
	void Start()
    {
        // setIndicator may already have created the turner; the turner is given no buttons, so
        // this class handles its buttons itself.
        if (_pageTurner == null)
        {
            _pageTurner = new PageTurner(transform);
        }

        if (prevButton)
        {
            EventDelegate.Add(prevButton.onClick, clickHandler);
        }

        if (nextButton)
        {
            EventDelegate.Add(nextButton.onClick, clickHandler);
        }

        configButton();
    }

    protected void clickHandler()
    {
        if (UIButton.current == prevButton)
        {
            turnPage(-1);
        }
        if (UIButton.current == nextButton)
        {
            turnPage(1);
        }
    }

    public void setIndicator(PageIndicator ind)
    {
        if (_pageTurner == null)
        {
            _pageTurner = new PageTurner(transform);
        }
        _pageTurner.pageIndicator = ind;
    }
    
    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="pageChanged">正负1</param>
    public virtual void turnPage(int pageChanged)
    {
        // The buttons are refreshed and the event is dispatched whether or not PageTurner accepted
        // the turn.
        _pageTurner.turnPage(pageChanged);
        configButton();
        MvcEventDispatcher.instance.dispatch(new EventBase(EVENT_PAGE_SCROLLED));
    }

    public void setDelegate(PageTurner.PageTurnerDelegate callback)
    {
        // _pageTurner must exist, so this is called after Start or setIndicator.
        _pageTurner.setOnTurnPageCallBack(callback);
    }

    public void configButton()
    {
        // With hideTurnerButton off, the buttons stay as they are.
        if (!hideTurnerButton)
        {
            return;
        }

        if (_pageTurner == null)
        {
            return;
        }

        if (prevButton != null)
        {
            // At the ends the buttons are hidden rather than disabled, checked against pageNum;
            // with 3 pages, index 0 hides prev and index 2 hides next.
            prevButton.gameObject.SetActive(_pageTurner.currentPageIndex != 0);
        }
        if (nextButton != null)
        {
            nextButton.gameObject.SetActive(_pageTurner.currentPageIndex < _pageTurner.pageNum - 1);
        }
    }

  
}
