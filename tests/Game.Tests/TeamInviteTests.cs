using System.Linq;
using UnityEngine;
using Xunit;
using static SharedGame;

public class TeamInviteTests
{
    static Transform mainUI
    {
        get { return UIManager.instance.mainUI.transform; }
    }

    /// <summary>
    /// A free match started and cancelled (which asks for the team list), confirmed in the message box.
    /// </summary>
    internal static void matchAndCancel()
    {
        PlayerFile p = SharedGame.server.player;
        click(mainUI, "bottom/startGameBtn");
        Assert.True(Boot.FramesUntil(() => p.match.matching, 100));
        click(mainUI, "ShowTimeObj/Panel/buttonGrid/cancleBtn");
        MessageBox box = null;
        Assert.True(Boot.FramesUntil(() => (box = MessageBoxManager.instance._box) != null
            && box.transform.gameObject.activeInHierarchy, 30));
        click(box.transform, "btn0");
        Assert.True(Boot.FramesUntil(() => !p.match.matching, 100));
        Boot.Frames(20);
    }

    /// <summary>
    /// The names of the invitations on the main screen.
    /// </summary>
    internal static string[] invites()
    {
        return mainUI.Find("leftBottom/inviteInfoCroll/Grid").Cast<Transform>().Where(r => r.gameObject.activeSelf)
            .Select(r => r.Find("pName").GetComponent<UILabel>().text).ToArray();
    }

    /// <summary>
    /// Each inviter's invitation comes once, however often the team list is asked for, and one refused
    /// does not come back; one accepted opens the team panel, and so does the next after leaving.
    /// </summary>
    [Fact]
    public void EachInvitationShowsOnceAndARefusedOneDoesNotComeBack()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        p.match.waitSeconds = 30;
        foreach (uint uid in new uint[] { 40021, 40022, 40023 })
        {
            PlayerFile.OtherPlayer o = new PlayerFile.OtherPlayer();
            o.uid = uid;
            o.name = "Inviter" + uid;
            p.players.Add(o);
            p.match.inviters.Add(uid);
        }

        matchAndCancel();
        matchAndCancel();
        Assert.Equal(new string[] { "Inviter40021", "Inviter40022", "Inviter40023" }, invites());

        click(mainUI.Find("leftBottom/inviteInfoCroll/Grid").GetChild(0), "cancle");
        matchAndCancel();
        Assert.Equal(new string[] { "Inviter40022", "Inviter40023" }, invites());

        Transform grid = mainUI.Find("leftBottom/inviteInfoCroll/Grid");
        GameObject team = mainUI.Find("pre_ui_mainui_invite/gameInvite/teamPanel").gameObject;
        click(rowNamed(grid, "pName", "Inviter40022"), "sure");
        Assert.True(Boot.FramesUntil(() => team.activeSelf, 100));
        click(team.transform, "exitBtn");
        Assert.True(Boot.FramesUntil(() => p.match.team == null && !GameData.itn.mp.teamMan.inRoom(), 100));
        click(rowNamed(grid, "pName", "Inviter40023"), "sure");
        Assert.True(Boot.FramesUntil(() => team.activeSelf, 100));
    }
}
