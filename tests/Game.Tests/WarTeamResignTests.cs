using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// A player whose file makes him an assistant of a war team led by another player: a game of its own,
/// booted in this class's process.
/// </summary>
public class WarTeamResignTests
{
    const string assistant = "{\"uid\":20026,\"name\":\"Deputy\",\"sex\":1,\"coin\":100,\"diamond\":10,\"marinesId\":301,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],"
        + "\"players\":[{\"uid\":40031,\"name\":\"Chief\",\"marinesId\":301}],"
        + "\"warTeams\":[{\"id\":301,\"name\":\"Red Hawks\",\"members\":[{\"uid\":40031,\"state\":1},{\"uid\":20026,\"state\":2}]}]}";

    /// <summary>
    /// His team's page offers to resign the post ("解除职位") each time he opens it, without telling
    /// him of his appointment again, and resigning makes him a formal member whose button leaves the
    /// team.
    /// </summary>
    [Fact]
    public void AnAssistantResignsHisPostFromHisTeamsPage()
    {
        SharedGame.start(false, assistant);
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        int[] counts = NetManager.instance.protoCounts;
        WarSystemUI ui = null;
        for (int i = 0; i < 2; i++)
        {
            if (ui != null)
            {
                click(ui.transform, "CloseBtn/CloseBtn");
                Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
            }
            int infos = counts[420];
            click(UIManager.instance.mainUI.transform, "btn10");
            Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<WarSystemUI>()) != null
                && ui.gameObject.activeInHierarchy && counts[420] > infos, 300));
        }
        UILabel exit = ui.transform.Find("AllPanel/WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel/RightBtnList/ExitWarTeamBtn/Label").GetComponent<UILabel>();
        Assert.Equal("解除\n职位", exit.text);
        Assert.Equal(0, counts[454]);

        UICamera.Click(exit.transform.parent.gameObject);
        MessageBox box = null;
        Assert.True(Boot.FramesUntil(() => (box = MessageBoxManager.instance._box) != null
            && box.transform.gameObject.activeInHierarchy, 30));
        Assert.Equal("确定要解除职位吗？", box.transform.Find("mes").GetComponent<UILabel>().text);
        click(box.transform, "btn0");
        Assert.True(Boot.FramesUntil(() => exit.text == "退出\n队伍", 300));
        Assert.Equal(3, p.findWarTeam(301).findMember(20026).state);
    }
}
