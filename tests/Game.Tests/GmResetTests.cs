using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// The debug window's money and reset buttons, in a game of its own (booted in this class's process,
/// with "-debugui" in its game info options), whose player file the reset goes back to.
/// </summary>
public class GmResetTests
{
    const string player = "{\"uid\":20027,\"name\":\"Tester\",\"sex\":1,\"lv\":2,\"coin\":300,\"diamond\":40,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],\"players\":[{\"uid\":10002,\"name\":\"Rook\"}],"
        + "\"match\":{\"waitSeconds\":30,\"inviters\":[10002]},\"box\":{\"items\":[{\"id\":10,\"num\":1}]}}";

    static string label(string path)
    {
        return UIManager.instance.mainUI.transform.Find("rightTop/GoldDiamond/" + path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The pink diamonds button gives diamonds, the client's only diamonds; the reset button puts the
    /// player back as the file started him, and the main screen and the rename card count show it; an
    /// invitation shown before stays the one row.
    /// </summary>
    [Fact]
    public void ThePinkDiamondsButtonGivesDiamondsAndResetGoesBackToThePlayerFile()
    {
        SharedGame.start(false, player);
        GameResUpdateMan.instance.gameInfo.option = new string[] { "-debugui" };
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Assert.True(Boot.FramesUntil(() => DebugPanel._panel != null, 100));
        Assert.Null(Boot.Run("key LeftShift"));
        Assert.Null(Boot.Run("key T"));
        Assert.True(Boot.FramesUntil(() => DebugPanel._panel._mes.activeSelf, 5));
        string input = pathOf(DebugPanel._panel.transform) + "/mes/input";
        Assert.Null(Boot.Run("type " + input + " openui pre_ui_debug_win"));
        Assert.Null(Boot.Run("submit " + input));
        WindowBase win = null;
        Assert.True(Boot.FramesUntil(() => (win = UIManager.instance.getWiondowBase("pre_ui_debug_win")) != null
            && win.gameObject.activeInHierarchy, 100));

        click(win.transform, "mainPage/addMoney/grid/pinkDiamond");
        Assert.True(Boot.FramesUntil(() => p.diamond == 40 + 99999 && label("`diamond/diamondCount") == "100039", 300));
        click(win.transform, "mainPage/addMoney/grid/gold");
        Assert.True(Boot.FramesUntil(() => p.coin == 300 + 99999, 300));
        p.lv = 5;
        TeamInviteTests.matchAndCancel();
        GameData.itn.mp.role.changeNameCard = 3;

        click(win.transform, "mainPage/resetBtn");
        Assert.True(Boot.FramesUntil(() => label("`diamond/diamondCount") == "40" && label("`coin/coinCount") == "300", 300));
        Assert.Equal(2, p.lv);
        Assert.Equal(2, GameData.itn.mp.role.lv);
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.role.changeNameCard == 1, 300));
        TeamInviteTests.matchAndCancel();
        Assert.Equal(new string[] { "Rook" }, TeamInviteTests.invites());
    }
}
