/*
 * These tests drive the friends, rank and profile windows the way a player would. Boot.Run sends
 * click and type commands by object path and returns null when they succeed, and Boot.FramesUntil
 * advances frames until a condition holds or a frame limit runs out. SharedGame.server.player is
 * the player file behind the game's server: tests seed it with other players and war teams, then
 * read it back to see what the UI changed. All tests share one running game and one file, so each
 * test returns to the main screen first, seeds data only once and closes its windows at the end.
 */
using UnityEngine;
using Xunit;
using static SharedGame;

public class SocialTests
{
    /// <summary>
    /// Another player of the server's player file, once.
    /// </summary>
    static void addPlayer(uint uid, string name, int state, bool fan, bool followed)
    {
        // A later call with an existing uid changes nothing, so state, fan and follow come from
        // the first call in the process; a follow removed by one test stays removed for the next.
        PlayerFile p = SharedGame.server.player;
        if (p.findPlayer(uid) != null)
        {
            return;
        }
        PlayerFile.OtherPlayer o = new PlayerFile.OtherPlayer();
        o.uid = uid;
        o.name = name;
        o.state = state;
        o.fan = fan;
        // Every added player gets score 600; the rank test overrides it where order matters.
        o.score = 600;
        p.players.Add(o);
        if (followed)
        {
            p.follows.Add(uid);
        }
    }

    /// <summary>
    /// The names of the windows shown under the UI root.
    /// </summary>
    static string windows()
    {
        // Only active direct children count, in child order, each name followed by a semicolon, so
        // two calls can be compared as strings.
        Transform ui = GameObject.Find("UI").transform;
        string names = string.Empty;
        for (int i = 0; i < ui.childCount; i++)
        {
            if (ui.GetChild(i).gameObject.activeSelf)
            {
                names += ui.GetChild(i).name + ";";
            }
        }
        return names;
    }

    [Fact]
    public void TheFriendsWindowShowsFollowsAndFansAndFollowsAPlayerFoundByName()
    {
        SharedGame.toMainScreen();
        // Rook is online and followed, Vixen is an offline fan, and Emberly is neither; only Rook
        // belongs in the default follows list.
        addPlayer(41001, "Rook", 1, false, true);
        addPlayer(41002, "Vixen", 0, true, false);
        addPlayer(41003, "Emberly", 0, false, false);
        string main = pathOf(UIManager.instance.mainUI.transform);

        Assert.Null(Boot.Run("click " + main + "/btn1"));
        NewFriendUI ui = null;
        Transform grid = null;
        // The assignments inside the lambda keep the window and its grid for the steps after the
        // wait.
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<NewFriendUI>()) != null
            && rowNamed(grid = ui.transform.Find("Scroll View/Grid"), "fName", "Rook") != null, 300));
        // The online label wraps its text in a color tag.
        Assert.Equal("[2dc855]在线[-]", rowNamed(grid, "fName", "Rook").Find("onlineLabel").GetComponent<UILabel>().text);
        string window = pathOf(ui.transform);

        Assert.Null(Boot.Run("click " + window + "/top/togGrid/fansTog"));
        // The fans tab lists Vixen and drops Rook, who is followed but is not a fan.
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "fName", "Vixen") != null, 300));
        Assert.Null(rowNamed(grid, "fName", "Rook"));

        Assert.Null(Boot.Run("click " + window + "/left/seekBtn"));
        // A fragment from inside the name is enough to find Emberly.
        Assert.Null(Boot.Run("type " + window + "/selectInfoBox/selectInput mberl"));
        Assert.Null(Boot.Run("click " + window + "/selectInfoBox/selectBtn"));
        Transform found = null;
        Assert.True(Boot.FramesUntil(() => (found = rowNamed(ui.transform.Find("selectInfoBox/selectScroll/Grid"), "NameLable", "Emberly")) != null, 300));
        Assert.Equal("ID:41003", found.Find("idLabel").GetComponent<UILabel>().text);
        Assert.Null(Boot.Run("click " + pathOf(found) + "/careBtn"));
        // Following from a search card adds the uid to the file's follows list.
        Assert.True(Boot.FramesUntil(() => SharedGame.server.player.follows.Contains(41003), 300));

        // A new search after paging right starts again from its first card.
        Transform results = ui.transform.Find("selectInfoBox/selectScroll/Grid");
        // A single letter matches several players in the file.
        Assert.Null(Boot.Run("type " + window + "/selectInfoBox/selectInput e"));
        Assert.Null(Boot.Run("click " + window + "/selectInfoBox/selectBtn"));
        Assert.True(Boot.FramesUntil(() => (found = rowNamed(results, "NameLable", "Vixen")) != null, 300));
        Assert.Null(Boot.Run("click " + window + "/selectInfoBox/rightPagebtn"));
        // Paging right shifts the result grid to x = -400.
        Assert.True(Boot.FramesUntil(() => results.localPosition.x == -400, 300));
        Assert.Null(Boot.Run("click " + window + "/selectInfoBox/selectBtn"));
        // A Vixen row that is a different Transform from the one kept before shows the new search
        // rebuilt the cards.
        Assert.True(Boot.FramesUntil(() => rowNamed(results, "NameLable", "Vixen") is Transform again && again != found, 300));
        Assert.Equal(Vector3.zero, results.localPosition);

        Assert.Null(Boot.Run("type " + window + "/selectInfoBox/selectInput Nobody At All"));
        Assert.Null(Boot.Run("click " + window + "/selectInfoBox/selectBtn"));
        // A search that matches no one puts its no-match notice on screen instead of a list.
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("没有找到匹配的玩家！"), 300));

        Assert.Null(Boot.Run("click " + window + "/closeBtn"));
        // Closing the window leaves the main screen active again.
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    [Fact]
    public void TheRankWindowRanksThePlayersOfTheFileByTierAndByLevelAndTheWarTeamsByScore()
    {
        SharedGame.toMainScreen();
        addPlayer(41001, "Rook", 1, false, true);
        PlayerFile p = SharedGame.server.player;
        addPlayer(41004, "Tower", 0, false, false);
        // Rook has the high dan but score 1, and Tower has score 999999, so the two player tabs
        // must order them oppositely.
        p.findPlayer(41001).dan = 900;
        p.findPlayer(41001).score = 1;
        p.findPlayer(41004).score = 999999;
        string main = pathOf(UIManager.instance.mainUI.transform);

        Assert.Null(Boot.Run("click " + main + "/btn2"));
        MainUIRankView ui = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<MainUIRankView>()) != null, 300));
        string window = pathOf(ui.transform);
        // the players' tab is the starting one
        Transform grid = ui.transform.Find("Panel/PresonPanel/view/grid");
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "heroName", "Rook") != null, 300));
        // Rows are named by their two-digit rank.
        Assert.Equal("01", rowNamed(grid, "heroName", "Rook").name);
        // First place gets its own rank icon.
        Assert.Equal("pic_paiming1", rowNamed(grid, "heroName", "Rook").Find("RankIcon").GetComponent<UISprite>().spriteName);

        // tab1 switches the players' list to the other ordering.
        Assert.Null(Boot.Run("click " + window + "/Panel/PresonPanel/top/tab1"));
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "heroName", "Rook") != null
            && rowNamed(grid, "heroName", "Rook").name != "01", 300));
        // Tower now leads on its score.
        Assert.Equal("01", rowNamed(grid, "heroName", "Tower").name);
        // the own-row tint moved with the player's row
        Transform mine = rowNamed(grid, "heroName", p.name);
        // Every other visible row must have a background color different from the player's own
        // row.
        for (int i = 0; i < grid.childCount; i++)
        {
            if (grid.GetChild(i).gameObject.activeSelf && grid.GetChild(i) != mine)
            {
                Assert.NotEqual(mine.Find("BG").GetComponent<UISprite>().color, grid.GetChild(i).Find("BG").GetComponent<UISprite>().color);
            }
        }

        // The team is added only once, since the file outlives this test.
        if (p.findWarTeam(4101) == null)
        {
            PlayerFile.WarTeam team = new PlayerFile.WarTeam();
            team.id = 4101;
            team.name = "Steel Rain";
            team.score = 999999;
            PlayerFile.WarTeamMember leader = new PlayerFile.WarTeamMember();
            leader.uid = 41004;
            leader.state = 1;
            // The team's only member is Tower, whose name the team row shows.
            team.members.Add(leader);
            p.warTeams.Add(team);
        }
        Transform teams = ui.transform.Find("Panel/WarTeamPanel/view/grid");
        // This tab1 sits in the outer tab bar and switches to war teams, which hides the players'
        // panel.
        Assert.Null(Boot.Run("click " + window + "/tab/tab1"));
        Assert.True(Boot.FramesUntil(() => rowNamed(teams, "WarTeamNameLab", "Steel Rain") != null, 300));
        // The team's score of 999999 puts it first.
        Assert.Equal("01", rowNamed(teams, "WarTeamNameLab", "Steel Rain").name);
        Assert.Equal("Tower", rowNamed(teams, "WarTeamNameLab", "Steel Rain").Find("heroName").GetComponent<UILabel>().text);
        Assert.False(ui.transform.Find("Panel/PresonPanel").gameObject.activeSelf);

        Assert.Null(Boot.Run("click " + window + "/closeBtn/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    [Fact]
    public void AFriendsProfileUnfollowsAndFollowsAndTakesAMessageOnHisBoard()
    {
        SharedGame.toMainScreen();
        addPlayer(41001, "Rook", 1, false, true);
        PlayerFile p = SharedGame.server.player;
        string main = pathOf(UIManager.instance.mainUI.transform);
        Assert.Null(Boot.Run("click " + main + "/btn1"));
        NewFriendUI friends = null;
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (friends = Object.FindObjectOfType<NewFriendUI>()) != null
            && (row = rowNamed(friends.transform.Find("Scroll View/Grid"), "fName", "Rook")) != null, 300));
        // Clicking a friend row opens that player's profile window.
        Assert.Null(Boot.Run("click " + pathOf(row)));

        RoleInfoUI ui = null;
        Transform info = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<RoleInfoUI>()) != null
            && (info = ui.transform.Find("mainPage/mainObj")).Find("playerName").GetComponent<UILabel>().text == "Rook", 300));
        Assert.Equal("ID:41001", info.Find("playerID").GetComponent<UILabel>().text);
        // Rook is followed, so the profile offers to unfollow.
        Assert.True(info.Find("checkFrame/cancelFolwBtn").gameObject.activeSelf);
        Assert.Null(Boot.Run("click " + pathOf(info) + "/checkFrame/cancelFolwBtn"));
        // Unfollowing swaps in the follow button and removes the uid from the file.
        Assert.True(Boot.FramesUntil(() => info.Find("checkFrame/followBtn").gameObject.activeSelf, 300));
        Assert.DoesNotContain(41001u, p.follows);
        Assert.Null(Boot.Run("click " + pathOf(info) + "/checkFrame/followBtn"));
        Assert.True(Boot.FramesUntil(() => info.Find("checkFrame/cancelFolwBtn").gameObject.activeSelf, 300));
        // Following again restores both.
        Assert.Contains(41001u, p.follows);

        string window = pathOf(ui.transform);
        // tab2 opens the message board page.
        Assert.Null(Boot.Run("click " + window + "/Anchor_Left/tabs/tab2"));
        // Game time must reach 10 seconds first; the wait allows up to 3000 frames.
        Assert.True(Boot.FramesUntil(() => Time.time >= 10, 3000));
        Assert.Null(Boot.Run("type " + window + "/messagePage/inputField Well played"));
        Assert.Null(Boot.Run("click " + window + "/messagePage/sendBtn"));
        Assert.True(Boot.FramesUntil(() => rowNamed(ui.transform.Find("messagePage/messageView/mGrid"), "mesContent", "Well played") != null, 300));
        // The stored message names Rook as the target and the player as its author.
        Assert.Contains(p.leaveMessages, m => m.target == 41001 && m.uid == p.uid && m.content == "Well played");

        Assert.Null(Boot.Run("click " + window + "/Anchor_TopRight/closeBtn"));
        Assert.Null(Boot.Run("click " + pathOf(friends.transform) + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy && !friends.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    [Fact]
    public void APlayerBlacklistedFromHisProfileIsUnblockedFromTheBlacklistTab()
    {
        SharedGame.toMainScreen();
        addPlayer(41005, "Shade", 0, false, true);
        PlayerFile p = SharedGame.server.player;
        string main = pathOf(UIManager.instance.mainUI.transform);
        Assert.Null(Boot.Run("click " + main + "/btn1"));
        NewFriendUI friends = null;
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (friends = Object.FindObjectOfType<NewFriendUI>()) != null
            && (row = rowNamed(friends.transform.Find("Scroll View/Grid"), "fName", "Shade")) != null, 300));
        // Shade has state 0, which shows as the colored offline label.
        Assert.Equal("[b1bfdc]离线[-]", row.Find("onlineLabel").GetComponent<UILabel>().text);
        Assert.Null(Boot.Run("click " + pathOf(row)));
        RoleInfoUI ui = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<RoleInfoUI>()) != null
            && ui.transform.Find("mainPage/mainObj/playerName").GetComponent<UILabel>().text == "Shade", 300));
        string frame = pathOf(ui.transform) + "/mainPage/mainObj/checkFrame";
        // The blacklist button sits in blackListFrame and is reached through otherBtn.
        Assert.Null(Boot.Run("click " + frame + "/otherBtn"));
        Assert.Null(Boot.Run("click " + frame + "/blackListFrame/blackListBtn"));
        // After blacklisting, the same button's label switches to its remove-from-blacklist text.
        Assert.True(Boot.FramesUntil(() => GameObject.Find(frame + "/blackListFrame/blackListBtn/Label").GetComponent<UILabel>().text == "移出黑名单", 300));
        Assert.Contains(41005u, p.shielded);
        // Blacklisting also drops the follow.
        Assert.DoesNotContain(41005u, p.follows);
        // The profile is closed here, while the friends window stays open underneath.
        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/Anchor_TopRight/closeBtn"));

        string window = pathOf(friends.transform);
        Transform grid = friends.transform.Find("Scroll View/Grid");
        Assert.Null(Boot.Run("click " + window + "/top/togGrid/blackListTog"));
        // Waits until Shade's row on the blacklist tab shows jiechuBtn.
        Assert.True(Boot.FramesUntil(() => (row = rowNamed(grid, "fName", "Shade")) != null
            && row.Find("jiechuBtn").gameObject.activeSelf, 300));
        Assert.Null(Boot.Run("click " + pathOf(row) + "/jiechuBtn"));
        // Clicking it takes Shade off both the list and the file's shielded set.
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "fName", "Shade") == null, 300));
        Assert.DoesNotContain(41005u, p.shielded);

        Assert.Null(Boot.Run("click " + window + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy && !friends.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    /// <summary>
    /// The SDK's social pages: on this path FnChat reaches no device, and the main screen stays.
    /// </summary>
    [Fact]
    public void TheSdkSocialPagesGoNowhere()
    {
        SharedGame.toMainScreen();
        string main = pathOf(UIManager.instance.mainUI.transform);
        // Records the visible windows so they can be compared after the clicks.
        string before = windows();
        Assert.Null(Boot.Run("click " + main + "/btn15"));
        Assert.Null(Boot.Run("click " + main + "/btn16"));
        Assert.Null(Boot.Run("click " + main + "/btn17"));
        // Five frames give anything the clicks open time to appear.
        Boot.Frames(5);
        Assert.Equal(before, windows());
        Assert.True(UIManager.instance.mainUI.gameObject.activeInHierarchy);
    }
}
