/*
 * Shows a grid of war teams sent by the server and opens a team's detail view when one is clicked.
 * initUI caches the item template, the grid, the page buttons and a label object, and initEvent
 * binds the page buttons. refreshInfo hides the label and sends request 434. The reply comes back
 * as the "get_guanzhu_war_team_info" event, which reaches refresh only between addEvent and
 * removeEvent. refresh fills one WarTeamItem per entry and hides the label again when the list is
 * empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class AtteWarTeamPanel : UIItemBase,IWarSystemPanel
{
    /// <summary>
    /// Template object passed to UIUtil.CreateItemByCount when the grid items are built.
    /// </summary>
    private GameObject _item;
    private UIGrid _grid;
    /// <summary>
    /// Item views reused across refreshes; entry i of a reply is shown in element i.
    /// </summary>
    private List<WarTeamItem> _warTeamItems;
    /// <summary>
    /// _curPage and _maxPage both start at 0, and only the page buttons change _curPage; together
    /// they decide which clicks send a new request.
    /// </summary>
    private int _curPage;
    private int _maxPage;
    private GameObject _leftBtn;
    private GameObject _rightBtn;
    private UILabel _pageLab;
    private WarTeamManager _warTeamManager;
    /// <summary>
    /// Hidden while a request is pending and when a reply has no entries, and shown otherwise.
    /// </summary>
    private GameObject _labGameObject;
	public AtteWarTeamPanel(WarTeamManager manager)
	{
        _warTeamManager = manager;
	}

    protected override void initUI()
    {
        _warTeamItems = new List<WarTeamItem>();
        _item = transform.FindChild("Item").gameObject;

        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
        _leftBtn = transform.FindChild("LeftBtn").gameObject;
        _rightBtn = transform.FindChild("RightBtn").gameObject;
        _pageLab = transform.FindChild("PageLabel").GetComponent<UILabel>();
        _labGameObject = transform.FindChild("GameObject").gameObject;

    }

    protected override void initEvent()
    {
        UIEventListener.Get(_leftBtn).onClick = this.onLeftBtnClick;
        UIEventListener.Get(_rightBtn).onClick = this.onRightBtnClick;
    }

    /// <summary>
    /// Moves back one page and re-requests only while _curPage is above 1; at page 1 or below the
    /// click does nothing.
    /// </summary>
    private void onLeftBtnClick(GameObject gameObject)
    {
        if (this._curPage > 1)
        {
            this._curPage--;
            this.doSend();
        }

    }
    /// <summary>
    /// Moves forward one page only while _curPage is below _maxPage; while both are still 0, as
    /// initialised, the click does nothing.
    /// </summary>
    private void onRightBtnClick(GameObject gameObject)
    {
        if (this._curPage < this._maxPage)
        {
            this._curPage++;
            this.doSend();
        }
    }

    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("get_guanzhu_war_team_info", refresh);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("get_guanzhu_war_team_info", refresh);
    }

    /// <summary>
    /// Sends request 434 with a new, empty message; refresh handles the reply through the
    /// dispatcher event.
    /// </summary>
    private void doSend()
    {
        NetManager.instance.sendProto(434, new Proto_MSG_MARINES_FAN());
    }

    /// <summary>
    /// The label is hidden before sending so that it stays hidden until refresh runs on the reply.
    /// </summary>
    public void refreshInfo(object sender)
    {
        _labGameObject.SetActive(false);
        doSend();
    }

    public void refresh(EventBase e)
    {
        _labGameObject.SetActive(true);
        EventSimpleParam sp = e as EventSimpleParam;
        // The event must carry a Proto_MSG_MARINES_SEND_MARINES_TO_FANS in objParams; for any
        // other payload the cast yields null.
        Proto_MSG_MARINES_SEND_MARINES_TO_FANS newVersion = sp.objParams as Proto_MSG_MARINES_SEND_MARINES_TO_FANS;

        // Copies the reply's entries into a new list, so the loop below works on its own list.
        List<Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count> warTeamItemInfos = new List<Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count>(newVersion.count);
        // Asks UIUtil for warTeamItemInfos.Count items under the grid, built from _item with
        // onItemClick as the click handler; the loop below indexes _warTeamItems up to that count.
        UIUtil.CreateItemByCount<WarTeamItem>(warTeamItemInfos.Count, _warTeamItems, _grid.gameObject, _item, onItemClick);
        for (int i = 0; i < warTeamItemInfos.Count; i++)
        {
            _warTeamItems[i].setData(warTeamItemInfos[i]);
        }
        // Asks the grid to lay out its children again so the refreshed items are arranged.
        _grid.repositionNow = true;

        // The label was shown at the top of refresh; an empty reply hides it again.
        if (warTeamItemInfos.Count == 0)
        {
            _labGameObject.SetActive(false);
        }
    }
    /// <summary>
    /// sender is the clicked WarTeamItem, and its warTeamId picks the team shown in the manager's
    /// detail panel.
    /// </summary>
    private void onItemClick(object sender)
    {
        WarTeamItem warTeamItem = (WarTeamItem)sender;
        _warTeamManager.showType1(_warTeamManager.WarTeamInfo.WarTeamDetailPanel, warTeamItem.warTeamId);
    }
    /// <summary>
    /// One grid row, showing a team's name, rank, score, member count, fan count and flag.
    /// </summary>
    public class WarTeamItem : UIItemBase
    {
        /// <summary>
        /// Set by setData and read by the panel's click handler.
        /// </summary>
        public int warTeamId;
        private UILabel _warTeamNameLabel;
        private UILabel _warTeamInfoLabel;
        private UISprite _warTeamFlagBg;
        private UISprite _warTeamFlagLogo;
        private UILabel _warTeamRankLabel;
        private UILabel _warTeamCupLabel;
        private UILabel _warTeamMemberLabel;
        private UILabel _warTeamFansLabel;
        protected override void initUI()
        {
            _warTeamFlagBg = transform.FindChild("Item/WarTeamFlagBg").GetComponent<UISprite>();
            _warTeamFlagLogo = transform.FindChild("Item/WarTeamFlagLogo").GetComponent<UISprite>();
            _warTeamNameLabel = transform.FindChild("TeamName").GetComponent<UILabel>();
            _warTeamInfoLabel = transform.FindChild("TeamInfoLab").GetComponent<UILabel>();
            _warTeamRankLabel = transform.FindChild("Rank/Rank").GetComponent<UILabel>();
            _warTeamCupLabel = transform.FindChild("Cup/Cup").GetComponent<UILabel>();
            _warTeamMemberLabel = transform.FindChild("Member/Member").GetComponent<UILabel>();
            _warTeamFansLabel = transform.FindChild("Fans/Fans").GetComponent<UILabel>();
        }
        /// <summary>
        /// Fills every label from the entry, and the info label is cleared rather than filled.
        /// icon_id alone selects the flag background colour, the logo colour and the logo sprite
        /// through WarTeamIconColorUtil.
        /// </summary>
        public void setData(Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count data)
        {
            warTeamId = data.marines_id;
            _warTeamNameLabel.text = data.name;
            _warTeamInfoLabel.text = string.Empty; ;
            _warTeamRankLabel.text = data.rank.ToString();
            _warTeamCupLabel.text = data.score.ToString();
            _warTeamMemberLabel.text = data.members_count.ToString();
            _warTeamFansLabel.text = data.fans_count.ToString();
            _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon_id);
            _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon_id);
            _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon_id);

        }
    }

}
