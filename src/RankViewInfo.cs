/*
 * Builds the personal rank panel and the team rank panel, each bound to its named child transform,
 * so RankViewManager can switch between them.
 */
using UnityEngine;

public class RankViewInfo : UIItemBase
{
	public MainUIRankWarTeamPanel rankWarTeamPanel;

	public MainUIRankPreSonPanel rankPresonPanel;

	protected override void initUI()
	{
		rankPresonPanel = new MainUIRankPreSonPanel();
		rankPresonPanel.initTransform(this.transform.FindChild("PresonPanel"));
		rankWarTeamPanel = new MainUIRankWarTeamPanel();
		rankWarTeamPanel.initTransform(this.transform.FindChild("WarTeamPanel"));
	}

	protected override void initEvent()
	{
	}
}
