/*
 * Turns drag gestures into single page turns on a UIScrollPageContainer. The press-down and
 * release positions come from UICamera.lastEventPosition. On release, scroll compares their
 * distance along the container's movement axis with a tenth of pageWidth and asks the container to
 * turn one page back or forward.
 */
using UnityEngine;

/// <summary>
/// 一次只能滚动1页
/// </summary>
public class UIScrollOnePageView : UIDragScrollView
{
    Vector2 _lastPressDownPos;
    Vector2 _lastPressUpPos;
    float _responseLeastMoveDistance;
	UIScrollPageContainer _scrollContainer;

    public float pageWidth = 460;

	/// <summary>
	/// 初始化。
	/// </summary>
    void Start()
    {
        if (scrollView == null)
        {
            scrollView = transform.parent.GetComponent<UIScrollView>();
        }
        
		// The cast gives null when the scroll view is of another type, and scroll needs a
		// UIScrollPageContainer.
		_scrollContainer = scrollView as UIScrollPageContainer;

        // The default pageWidth of 460 gives a threshold of 46.
        _responseLeastMoveDistance = pageWidth / 10;
    }

    protected override void OnPress(bool pressed)
    {
        // Base press handling runs first, then the position is recorded; a release also triggers
        // the turn.
        base.OnPress(pressed);

        if (pressed)
        {
            recordPressDown();
        }
        else
        {
            recordPressUp();
            pressUpAction();
        }
    }

    /// <summary>
    /// 记录鼠标点击时的坐标
    /// </summary>
    private void recordPressDown()
    {
        _lastPressDownPos = UICamera.lastEventPosition;
    }

    /// <summary>
    /// 记录鼠标弹起时的坐标
    /// </summary>
    private void recordPressUp()
    {
        _lastPressUpPos = UICamera.lastEventPosition;
    }

    /// <summary>
    /// Overriding with an empty body keeps the base drag handling from running, so content moves
    /// only through page turns.
    /// </summary>
    protected override void OnDrag(Vector2 delta)
    {
    }

	/// <summary>
	/// 鼠标弹起后要执行的动作。滚动界面
	/// </summary>
    private void pressUpAction()
    {
        scroll();
    }

	/// <summary>
	/// 左右滚动界面。使其停留在标准位置。
	/// </summary>
    public void scroll()
    {
       float dis =0;
	   if(_scrollContainer.movement == UIScrollView.Movement.Horizontal)
	   {
		   dis = _lastPressUpPos.x - _lastPressDownPos.x;
	   }
	   if(_scrollContainer.movement == UIScrollView.Movement.Vertical)
	   {
		   dis = _lastPressUpPos.y - _lastPressDownPos.y;
	   }
	   
        // For example, a press at x 100 released at x 200 gives 100, which is over 46, so the
        // previous page is shown. Moves within the threshold, or a movement mode other than
        // horizontal or vertical, turn nothing.
        if (dis > _responseLeastMoveDistance) //右滚动
        {
            _scrollContainer.turnPage(-1);
        }
        else if (dis < -_responseLeastMoveDistance)//左滚动
        {            
			_scrollContainer.turnPage(1);
        }
    }
}
