/*
 * Connects two tab toggles to the panels held by a RankViewInfo and shows the panel of the tab
 * that is on. SwitchPanel moves events and visibility from the previous panel to the new one and
 * refreshes the new one.
 */
using UnityEngine;

public class RankViewManager : UIItemBase
{
	private UIToggle _presonToggle;

	private UIToggle _warTeamToggle;

	public RankViewInfo rankViewInfo;

	public IRankView IRankViewPanel;

	public RankViewManager(RankViewInfo info)
	{
		rankViewInfo = info;
	}

	protected override void initUI()
	{
		_presonToggle = this.transform.FindChild("tab0").GetComponent<UIToggle>();
		_warTeamToggle = this.transform.FindChild("tab1").GetComponent<UIToggle>();
	}

	protected override void initEvent()
	{
		// Both tabs share one handler, which reads the toggle values rather than which toggle
		// fired.
		_presonToggle.onChange.Add(new EventDelegate(onToggleClick));
		_warTeamToggle.onChange.Add(new EventDelegate(onToggleClick));
	}

	private void onToggleClick()
	{
		if (_presonToggle.value)
		{
			SwitchPanel(rankViewInfo.rankPresonPanel);
		}
		else if (_warTeamToggle.value)
		{
			SwitchPanel(rankViewInfo.rankWarTeamPanel);
		}
	}

	public void SwitchPanel(IRankView newPanel, object sender = null)
	{
		// Choosing the current panel again only refreshes it with the sender, and addEvent is not
		// called a second time.
		if (IRankViewPanel != newPanel)
		{
			if (IRankViewPanel != null)
			{
				IRankViewPanel.removeEvent();
				IRankViewPanel.SetActive(false);
			}
			IRankViewPanel = newPanel;
			if (IRankViewPanel != null)
			{
				IRankViewPanel.addEvent();
				IRankViewPanel.refreshInfo(sender);
				IRankViewPanel.SetActive(true);
			}
		}
		else
		{
			IRankViewPanel.refreshInfo(sender);
		}
	}
}
