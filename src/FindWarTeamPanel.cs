/*
 * Shows war-team search results in a grid and opens a team's detail panel when an entry is
 * clicked. Results are pushed in through refreshInfo rather than by dispatcher events, so addEvent
 * and removeEvent do nothing. FindWarTeamItem follows the same row layout as the followed-team
 * panel, but it also shows each team's text from the result's word field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class FindWarTeamPanel : UIItemBase,IWarSystemPanel
{
    private GameObject _item;
    private UIGrid _grid;
    private List<FindWarTeamItem> _warTeamItems;
    /// <summary>
    /// Public so callers can reach the manager; the click handler uses its
    /// WarTeamInfo.WarTeamDetailPanel to open team details.
    /// </summary>
    public WarTeamManager WarTeamManager;
	public FindWarTeamPanel(WarTeamManager WarTeamMan)
	{
        this.WarTeamManager = WarTeamMan;
	}

    protected override void initUI()
    {
        _warTeamItems = new List<FindWarTeamItem>();
        _item = transform.FindChild("Item").gameObject;

        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
    }



    /// <summary>
    /// No listener is registered here; results arrive only through refreshInfo.
    /// </summary>
    public void addEvent()
    {
    }
    public void removeEvent()
    {
    }
    /// <summary>
    /// Acts only when sender is a Proto_MSG_MARINES_FIND_RESULT, and any other object, including
    /// null, is ignored. An empty result shows a tooltip saying nothing was found, and
    /// CreateItemByCount is still called with a count of 0.
    /// </summary>
    public void refreshInfo(object sender) 
    {
        if (sender is Proto_MSG_MARINES_FIND_RESULT)
        {
            Proto_MSG_MARINES_FIND_RESULT newVersion = sender as Proto_MSG_MARINES_FIND_RESULT;
            List<Proto_MSG_MARINES_FIND_RESULT_count> warTeamItemInfos = new List<Proto_MSG_MARINES_FIND_RESULT_count>(newVersion.count);
            if (warTeamItemInfos.Count == 0)
            {
                ToolTipManager.instance.showNormalMes("未找到相关信息！");
            }
            // Items in _warTeamItems are reused, and the loop relies on at least Count of them
            // existing after this call.
            UIUtil.CreateItemByCount<FindWarTeamItem>(warTeamItemInfos.Count, _warTeamItems, _grid.gameObject, _item, onItemClick);
            for (int i = 0; i < warTeamItemInfos.Count; i++)
            {
                _warTeamItems[i].setData(warTeamItemInfos[i]);
            }
            _grid.repositionNow = true;
        }
    }


    /// <summary>
    /// sender is the clicked FindWarTeamItem, and its warTeamId picks the team to show.
    /// </summary>
    private void onItemClick(object sender)
    {
        FindWarTeamItem warTeamItem = (FindWarTeamItem)sender;
        this.WarTeamManager.showType1(this.WarTeamManager.WarTeamInfo.WarTeamDetailPanel, warTeamItem.warTeamId);
    }
}
/// <summary>
/// One search-result row; setData writes the labels and sprites that initUI caches, so initUI must
/// run first.
/// </summary>
public class FindWarTeamItem : UIItemBase
{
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
    /// Unlike the followed-team row, the info label shows data.word and the member count comes from
    /// member_count. icon_id picks both flag colours and the logo sprite.
    /// </summary>
    public void setData(Proto_MSG_MARINES_FIND_RESULT_count data)
    {

        warTeamId = data.marines_id;
        _warTeamNameLabel.text = data.name;
        _warTeamInfoLabel.text = data.word;
        _warTeamRankLabel.text = data.rank.ToString();
        _warTeamCupLabel.text = data.score.ToString();
        _warTeamMemberLabel.text = data.member_count.ToString();
        _warTeamFansLabel.text = data.fans_count.ToString();
        _warTeamFlagBg.color = WarTeamIconColorUtil.getBgColorById(data.icon_id);
        _warTeamFlagLogo.color = WarTeamIconColorUtil.getLogoColorById(data.icon_id);
        _warTeamFlagLogo.spriteName = WarTeamIconColorUtil.getLogoIconById(data.icon_id);

    }
}
