/*
 * Shows a paged list of PVP matches that can be watched. Opening the window through updateByModle
 * requests page 1 with message 1812. Each reply arrives as the "visitor_room_change" event, and
 * ChangeRoomOk rebuilds the cards and page label from it. The page buttons request the
 * neighbouring pages, and a card's engage button sends message 1816 to enter that match.
 */
using UnityEngine;
using System.Collections.Generic;
using AutoProtoClass;

public class VisitorViewUI: WindowBase {

	private UIButton _closeBtn;
    private GameObject _popularPage;

    private List<GameObject> _pages;

    private List<VisitorItem> _popularIcons;

    private GameObject _pbg;
    private Transform _tips;

    private UIGrid _pGrid;
    private UISprite[] _popularCards;

    private UIButton _leftBtn;
    private UIButton _rightBtn;

    private UILabel _pageLabel;
    private UILabel _pageInfo;

    private int _curPage;
    /// <summary>
    /// Starts at 1 and is replaced by each reply's max_index; gotoPage treats it as at least 1.
    /// </summary>
    private int _pageMax = 1;

    public VisitorViewUI() : base() {
		
	}

    public override void initComponent() {
        base.initComponent();

		_closeBtn = _transform.Find("Anchor_TopRight/closeBtn").GetComponent<UIButton>();

        _popularPage = _transform.Find("popularPage").gameObject;
        _pGrid = _popularPage.transform.Find("pGrid").GetComponent<UIGrid>();
        _tips = _popularPage.transform.Find("pBg/tips");

        _leftBtn = _transform.Find("pageInfo/leftBtn").GetComponent<UIButton>();
        _rightBtn = _transform.Find("pageInfo/rightBtn").GetComponent<UIButton>();
        _pageLabel = _transform.Find("pageInfo/page").GetComponent<UILabel>();

        _tips.gameObject.SetActive(false);
        // Cards are the grid's children whose names start with pItem; they are found once and then
        // shown or hidden for each reply.
        _popularCards = _pGrid.transform.getChildComponentByPreName<UISprite>("pItem");
        _popularIcons = new List<VisitorItem>();

        hideItems();

        MvcEventDispatcher.instance.addEventListener("visitor_room_change", ChangeRoomOk);

		EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
		EventDelegate.Add(_leftBtn.onClick, btnClickHandler);
		EventDelegate.Add(_rightBtn.onClick, btnClickHandler);
    }

    public override void updateByModle(object initData) {
        base.updateByModle(initData);
        hideItems();
        gotoPage(1);
    }

    /// <summary>
    /// Sends a request only for pages 1 to max(1, _pageMax). Example: with _curPage 3 and _pageMax
    /// 3, the right button asks for page 4, which is dropped; with _pageMax 0 only page 1 passes.
    /// </summary>
    void gotoPage(int page) {
		if (page > 0 && page <= Mathf.Max(1, _pageMax) ) {
			NetManager.instance.sendProto (1812, new Proto_MSG_PVP_WATCH_INFO(page));
		}
    }

    /// <summary>
    /// The page number and label come from the reply rather than the request, and the tips object
    /// shows when the reply holds no entries.
    /// </summary>
    void ChangeRoomOk(object msg) {
        hideItems();
        Proto_MSG_PVP_WATCH_INFO_RETURN param = (msg as EventSimpleParam).objParams as Proto_MSG_PVP_WATCH_INFO_RETURN;
        
        var count = param.count;
        _curPage = param.index;
        _pageMax = param.max_index;
        _pageLabel.text = string.Format("{0}/{1}", _curPage, Mathf.Max(1, _pageMax));
        _tips.gameObject.SetActive(count.Length == 0);
		if (count.Length == 0) {
			for(var i = 0; i < _popularCards.Length; i++) {
				_popularCards[i].gameObject.SetActive(false);
			}
		}

        // VisitorItem wrappers are built anew for every reply.
        _popularIcons.Clear();

        if(count.Length > 0) {
			// Entry i always goes to card i, so a reply must not hold more entries than there are
			// cards. Entries for the current player are skipped, which leaves that card hidden.
			for (var i = 0; i < count.Length; i ++) {
				Proto_MSG_PVP_WATCH_INFO_RETURN_count item = count[i];
				if(GameData.itn.isMeUid((int)item.uid))
					continue;
				_popularCards[i].gameObject.SetActive (i < count.Length);
				VisitorItem icon = new VisitorItem(_popularCards[i].transform);
				icon.updateByData(item);
				_popularIcons.Add(icon);
                icon.onclick = visitWarfare;
			}
        }
    }

    void hideItems() {
        for(var i = 0; i < _popularCards.Length; i++) {
            _popularCards[i].gameObject.SetActive(false);
        }
    }

    public void visitWarfare(VisitorItem icon) {
        NetManager.instance.sendProto(1816, new Proto_MSG_PVP_WATCH_ENTER(icon.id));
    }

    /// <summary>
    /// One handler serves all three buttons, and UIButton.current tells which one fired.
    /// </summary>
    void btnClickHandler() {
        if (UIButton.current == _closeBtn) {
            closeWin();
        }
        if (UIButton.current == _leftBtn) {
            gotoPage(_curPage - 1);
        }
        if (UIButton.current == _rightBtn) {
            gotoPage(_curPage + 1);
        }
    }

}
