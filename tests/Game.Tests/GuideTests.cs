using UnityEngine;
using Xunit;

/// <summary>
/// The guide of a new player, whose player file has no guide steps done: a game of its own, booted in
/// this class's process.
/// </summary>
public class GuideTests
{
    public const string newPlayer = "{\"uid\":20003,\"name\":\"Rookie\",\"sex\":1,\"coin\":100,\"diamond\":10,\"guide\":[]}";

    static Transform mainUI
    {
        get { return UIManager.instance.mainUI.transform; }
    }

    /// <summary>
    /// The window or overlay of that prefab when it is on the screen, else null.
    /// </summary>
    public static Transform shown(string prefab)
    {
        Transform tf = UIManager.instance.uiParentByTransform.Find(prefab + "(Clone)");
        return tf != null && tf.gameObject.activeInHierarchy ? tf : null;
    }

    /// <summary>
    /// The text by the guide's hand, or null when no hand shows.
    /// </summary>
    static string hand()
    {
        Transform guid = shown("pre_ui_guid");
        Transform mes = guid == null ? null : guid.Find("tipObj/tip1(Clone)/info0/mes");
        return mes != null && mes.gameObject.activeInHierarchy ? mes.GetComponent<UILabel>().text : null;
    }

    [Fact]
    public void ANewPlayerIsLedFromADialogThroughTheTeachingToTheFirstBattleAndThenSeesTheMainButtons()
    {
        SharedGame.start(false, newPlayer);
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Assert.False(mainUI.Find("btn3").gameObject.activeSelf);

        // The dialog: a tap shows the next line, the last tap closes it.
        Transform dialog = null;
        Assert.True(Boot.FramesUntil(() => (dialog = shown("pre_ui_dialog_ui")) != null, 100));
        Assert.Equal("Sergeant", dialog.Find("con/pName").GetComponent<UILabel>().text);
        SharedGame.click(dialog, "area");
        Assert.True(Boot.FramesUntil(() => dialog.Find("con/mes").GetComponent<UILabel>().text == "First, learn how a tank fights.", 100));
        SharedGame.click(dialog, "area");

        // The hand points at the teaching button; the player opens the pages and reads them through.
        Assert.True(Boot.FramesUntil(() => hand() == "Tap here to learn the controls", 100));
        Assert.Null(shown("pre_ui_dialog_ui"));
        SharedGame.click(mainUI, "btn9");
        Transform novice = null;
        Assert.True(Boot.FramesUntil(() => (novice = shown("pre_ui_Novice_teaching")) != null, 100));
        for (int i = 0; i < 5 && shown("pre_ui_Novice_teaching") != null; i++)
        {
            SharedGame.click(novice, "nextBtn");
            Boot.Frames(2);
        }

        // Then at the start button; guide 2 is saved as it shows, the buttons it holds back show on
        // the way back from that battle.
        Assert.True(Boot.FramesUntil(() => hand() == "Now start your first battle", 100));
        Assert.True(Boot.FramesUntil(() => p.guide.Count == 1 && p.guide[0].step == 2, 100));
        p.match.waitSeconds = 1;
        p.battleTime = 8;
        SharedGame.click(mainUI, "bottom/startGameBtn");
        Assert.Null(shown("pre_ui_guid"));
        WarfareResultMineUI mine = null;
        Assert.True(Boot.FramesUntil(() => (mine = Object.FindObjectOfType<WarfareResultMineUI>()) != null
            && mine.transform.Find("continueWidget").GetComponent<UIButton>().enabled, 1500));
        SharedGame.click(mine.transform, "continueWidget");
        WarfareResultUI rank = null;
        Assert.True(Boot.FramesUntil(() => (rank = Object.FindObjectOfType<WarfareResultUI>()) != null, 300));
        SharedGame.click(rank.transform, "mainPanel/goBtn");
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        Assert.True(mainUI.Find("btn3").gameObject.activeSelf);
        Assert.Null(shown("pre_ui_guid"));
        Assert.Single(p.guide);
    }
}

/// <summary>
/// A new player on a device with skipallguid saved: a game of its own, booted in this class's process.
/// </summary>
public class GuideSkipTests
{
    [Fact]
    public void SkipAllGuidOnTheDeviceStartsNoGuideAndShowsTheMainButtons()
    {
        PlayerPrefs.SetInt("skipallguid", 1);
        SharedGame.start(false, GuideTests.newPlayer);
        SharedGame.toMainScreen();
        Boot.Frames(30);
        Assert.True(UIManager.instance.mainUI.transform.Find("btn3").gameObject.activeSelf);
        Assert.Null(GuideTests.shown("pre_ui_dialog_ui"));
        Assert.Null(GuideTests.shown("pre_ui_guid"));
        Assert.Empty(SharedGame.server.player.guide);
    }
}
