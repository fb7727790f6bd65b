/*
 * initComponent gathers the page transforms and sends both buttons to one handler; each open
 * restarts on the first page. Only showPage changes _curPage and the visible page, so the handler
 * just works out the next index.
 */
using UnityEngine;

/// <summary>
/// Beginner's teaching pages, shown one at a time: the children named page1, page2, ... of
/// "pages". Next on the last page closes the window.
/// </summary>
public class NoviceTeachingUI : WindowBase
{
    private Transform[] _pages;
    private UIButton _prevBtn;
    private UIButton _nextBtn;
    private int _curPage;

    public override void initComponent()
    {
        base.initComponent();
        _pages = TransformUtil.getChildsByPreName(_transform.Find("pages"), "page");
        _prevBtn = _transform.Find("prevBtn").GetComponent<UIButton>();
        _nextBtn = _transform.Find("nextBtn").GetComponent<UIButton>();
        EventDelegate.Add(_prevBtn.onClick, btnClickHandler);
        EventDelegate.Add(_nextBtn.onClick, btnClickHandler);
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        showPage(0);
    }

    private void showPage(int idx)
    {
        _curPage = idx;
        for (int i = 0; i < _pages.Length; i++)
        {
            _pages[i].gameObject.SetActive(i == idx);
        }
        // Prev is hidden on the first page, so clicking it never asks for index -1.
        _prevBtn.gameObject.SetActive(idx > 0);
    }

    private void btnClickHandler()
    {
        if (UIButton.current == _prevBtn)
        {
            showPage(_curPage - 1);
        }
        else if (UIButton.current == _nextBtn)
        {
            // With 3 pages on index 2, 3 < 3 fails and the window closes; with no pages at all,
            // Next closes at once.
            if (_curPage + 1 < _pages.Length)
            {
                showPage(_curPage + 1);
            }
            else
            {
                closeWin();
            }
        }
    }
}
