using UnityEngine;
using Xunit;
using static SharedGame;

public class AchievementTests
{
    /// <summary>
    /// The active task row whose name label reads name.
    /// </summary>
    static Transform row(AchievementUI ui, string name)
    {
        foreach (Transform r in ui.transform.Find("taskView/taskGrid"))
        {
            if (r.gameObject.activeInHierarchy && r.Find("name").GetComponent<UILabel>().text == name)
            {
                return r;
            }
        }
        return null;
    }

    /// <summary>
    /// The window lists the tasks the player's cups unlock, with the player file's progress; taking
    /// a finished task's reward gives its diamonds and a cup, once, the row shows it rewarded and the
    /// cup unlocks the next task.
    /// </summary>
    [Fact]
    public void TakingAFinishedTasksRewardGivesItsDiamondsAndACupThatUnlocksTheNextTask()
    {
        SharedGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        uint diamonds = player.diamond;
        player.achivePoint = 0;
        player.achievements.Clear();
        player.achievements.Add(new PlayerFile.Achievement { id = 1, state = 1, process = 1 });
        player.achievements.Add(new PlayerFile.Achievement { id = 2, state = 0, process = 4 });

        click(UIManager.instance.mainUI.transform, "btn6");
        AchievementUI ui = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<AchievementUI>()) != null && ui.isOpen
            && row(ui, "Hunter") != null && row(ui, "Hunter").Find("progressLabel").GetComponent<UILabel>().text == "4/10", 300));
        UILabel cups = ui.transform.Find("cupCount").GetComponent<UILabel>();
        UILabel nextLock = ui.transform.Find("nextLock").GetComponent<UILabel>();
        Assert.Equal("0", cups.text);
        Assert.Equal("1", nextLock.text);
        Assert.Null(row(ui, "Veteran"));
        Assert.False(row(ui, "Hunter").Find("getBtn").gameObject.activeSelf);

        click(row(ui, "First win"), "getBtn");
        Assert.True(Boot.FramesUntil(() => cups.text == "1" && row(ui, "Veteran") != null, 300));
        Assert.Equal(string.Empty, nextLock.text);
        Assert.True(row(ui, "First win").Find("done").gameObject.activeSelf);
        Assert.False(row(ui, "First win").Find("getBtn").gameObject.activeSelf);
        Assert.Equal("0/5", row(ui, "Veteran").Find("progressLabel").GetComponent<UILabel>().text);
        Assert.Equal(diamonds + 10, player.diamond);
        Assert.Equal(1u, player.achivePoint);
        Assert.Equal(2, player.achievements.Find(a => a.id == 1).state);

        click(ui.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !ui.isOpen, 300));
    }

    /// <summary>
    /// From the player's own profile, the rank window shows the rank the player file's stars reach,
    /// the next one and the stars between them.
    /// </summary>
    [Fact]
    public void TheRankWindowShowsTheRankOfThePlayersStarsAndTheStarsToTheNext()
    {
        SharedGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        uint dan = player.dan;
        player.dan = 4;
        RoleInfoUI info = openProfile();
        click(info.transform, "Anchor_Left/tabs/tab1");
        Boot.Frames(2);
        click(info.transform, "recordPage/recordObj/achievementPart/technicalRank/icon");

        MilitaryRankUI rank = null;
        Assert.True(Boot.FramesUntil(() => (rank = Object.FindObjectOfType<MilitaryRankUI>()) != null && rank.isOpen, 300));
        Assert.Equal("Silver", rank.transform.Find("left/technicalRank/name").GetComponent<UILabel>().text);
        Assert.Equal("Gold", rank.transform.Find("right/technicalRank/name").GetComponent<UILabel>().text);
        Assert.Equal("1/3", rank.transform.Find("bar/message").GetComponent<UILabel>().text);

        click(rank.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !rank.isOpen, 300));
        click(info.transform, "Anchor_TopRight/closeBtn");
        Assert.True(Boot.FramesUntil(() => !info.isOpen && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
        player.dan = dan;
    }

    /// <summary>
    /// The handbook lists every tank of the tank table; picking one shows its name and description.
    /// </summary>
    [Fact]
    public void TheHandbookListsTheTanksAndShowsThePickedOne()
    {
        SharedGame.toMainScreen();
        click(UIManager.instance.mainUI.transform, "btn19");
        HandbookUI book = null;
        Assert.True(Boot.FramesUntil(() => (book = Object.FindObjectOfType<HandbookUI>()) != null && book.isOpen, 300));
        TankConfig[] tanks = GameData.itn.cfg.getAllTankConfig();
        Transform grid = book.transform.Find("tankView/tankGrid");
        Assert.Equal(tanks.Length, grid.childCount);
        TankConfig last = tanks[tanks.Length - 1];
        click(grid, "tank" + (tanks.Length - 1));
        Assert.Equal(last.name, book.transform.Find("info/name").GetComponent<UILabel>().text);
        Assert.Equal(last.des, book.transform.Find("info/des").GetComponent<UILabel>().text);

        click(book.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !book.isOpen, 300));
    }

    /// <summary>
    /// The teaching pages from the main screen: one page at a time, next through them, and next on
    /// the last page closes the window.
    /// </summary>
    [Fact]
    public void TheTeachingPagesShowOneAtATimeAndTheLastNextCloses()
    {
        SharedGame.toMainScreen();
        click(UIManager.instance.mainUI.transform, "btn9");
        NoviceTeachingUI teach = null;
        Assert.True(Boot.FramesUntil(() => (teach = Object.FindObjectOfType<NoviceTeachingUI>()) != null && teach.isOpen, 300));
        Transform pages = teach.transform.Find("pages");
        for (int i = 0; i < pages.childCount; i++)
        {
            for (int j = 0; j < pages.childCount; j++)
            {
                Assert.Equal(i == j, pages.GetChild(j).gameObject.activeSelf);
            }
            Assert.Equal(i > 0, teach.transform.Find("prevBtn").gameObject.activeSelf);
            click(teach.transform, "nextBtn");
        }
        Assert.True(Boot.FramesUntil(() => !teach.isOpen, 300));
    }
}
