using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Boots with the boot scene's mobileLogin on, as the phone build has it: the first entry to the main
/// map opens the notice.
/// </summary>
public class NoticeTests
{
    [Fact]
    public void TheFirstMainMapEntryWithMobileLoginShowsTheServersNoticeAndOkClosesIt()
    {
        SharedGame.start(true);
        SharedGame.toMainScreen();
        GameObject notice = null;
        string text = File.ReadAllText(SharedGame.server.settings.noticeFile);
        Assert.True(Boot.FramesUntil(() => (notice = GameObject.Find("UI/pre_ui_notice_ui(Clone)")) != null
            && notice.transform.Find("noticeObj/cView/content").GetComponent<UILabel>().text == text, 300));

        SharedGame.click(notice.transform, "noticeObj/OkBtn");
        Assert.True(Boot.FramesUntil(() => !notice.activeInHierarchy, 100));
    }
}

/// <summary>
/// Before any login, on the login window: Escape asks whether to quit.
/// </summary>
public class QuitBoxTests
{
    [Fact]
    public void EscapeOnTheLoginWindowAsksTip67AndConfirmingQuits()
    {
        SharedGame.start();
        Assert.True(Boot.FramesUntil(() => Object.FindObjectOfType<LoginUI>() != null, 3000));
        Assert.Null(Boot.Run("key Escape"));
        MessageBox box = MessageBoxManager.instance._box;
        Assert.True(Boot.FramesUntil(() => box.transform.gameObject.activeInHierarchy, 10));
        Assert.Equal(UIUtil.getLanguageTip(67), box._mes.text);
        Assert.False(EngineHost.quitRequested);

        SharedGame.click(box.transform, "btn0");
        Assert.True(EngineHost.quitRequested);
    }
}

/// <summary>
/// The server's notices of the player file follow the login.
/// </summary>
public class GlobalMessageTests
{
    [Fact]
    public void AServerNoticeAfterTheLoginScrollsInTheGlobalMessageWithItsTime()
    {
        SharedGame.start();
        SharedGame.server.player.serverNotices.Add("Servers restart at noon");
        SharedGame.toMainScreen();
        UILabel globe = GameObject.Find("UI/pre_ui_tip(Clone)/GlobeMesTip/mesPanel/GlobeLabel").GetComponent<UILabel>();
        Assert.True(Boot.FramesUntil(() => globe.gameObject.activeInHierarchy
            && Regex.IsMatch(globe.text, "^\\d\\d:\\d\\d:\\d\\d Servers restart at noon$"), 100));
    }
}
