/*
 * Tests matchmaking, parties and battle watching in the running game. Clicks go straight to
 * UICamera on the objects found, and the tests then wait on the shared server's PlayerFile.match
 * state, the team manager and the game state. A solo match is cancelled, then left to run into a
 * battle and back. A party is made, filled, matched, cancelled and left, and an invitation is
 * accepted. A live battle is watched, liked and left. Each test changes waitSeconds, battleTime
 * and the fixture players on the shared player, and leaves any team it joined so the next test
 * starts on the main screen with no team.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
    static Transform mainUI
    {
        get { return UIManager.instance.mainUI.transform; }
    }

    static void click(Transform tf, string path)
    {
        UICamera.Click(tf.Find(path).gameObject);
    }

    static UILabel label(Transform tf, string path)
    {
        return tf.Find(path).GetComponent<UILabel>();
    }

    /// <summary>
    /// The OK button of the message box on the screen.
    /// </summary>
    static void confirm()
    {
        // Waits up to 30 frames for the message box that MessageBoxManager holds to be active,
        // then clicks its btn0.
        MessageBox box = null;
        Assert.True(Boot.FramesUntil(() => (box = MessageBoxManager.instance._box) != null
            && box.transform.gameObject.activeInHierarchy, 30));
        click(box.transform, "btn0");
    }

    [Fact]
    public void TheStartButtonMatchesShowsTheTimeCancelsAndAfterTheWaitGoesToABattle()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // A wait of 30 seconds keeps the first match from ending while the timer and the cancel
        // are checked.
        p.match.waitSeconds = 30;
        click(mainUI, "bottom/startGameBtn");
        Assert.True(Boot.FramesUntil(() => p.match.matching, 100));
        Assert.True(UIManager.instance.mainUI.isMatching);
        Assert.False(mainUI.Find("bottom/startGameBtn").gameObject.activeSelf);
        Assert.StartsWith("自由混战匹配中", label(mainUI, "ShowTimeObj/Panel/tipLab").text);
        // The time label must reach a reading ending in "02", about two seconds of queue time.
        Assert.True(Boot.FramesUntil(() => label(mainUI, "ShowTimeObj/Panel/RealTime").text.EndsWith("02"), 120));

        click(mainUI, "ShowTimeObj/Panel/buttonGrid/cancleBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => !p.match.matching, 100));
        Assert.False(UIManager.instance.mainUI.isMatching);
        Assert.True(mainUI.Find("bottom/startGameBtn").gameObject.activeSelf);

        // Not cancelled, the match goes to a battle (1601, the tank select) after the wait.
        p.match.waitSeconds = 1;
        int battleTime = p.battleTime;
        p.battleTime = 8;
        click(mainUI, "bottom/startGameBtn");
        Assert.True(Boot.FramesUntil(() => Object.FindObjectOfType<FightUITankSelectTeam>() != null, 300));
        Assert.False(p.match.matching);
        Assert.False(UIManager.instance.mainUI.isMatching);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHTING, 900));

        // The battle's end and its result windows lead back to the main screen.
        WarfareResultMineUI mine = null;
        // The continue button is enabled only after the result window is ready, so the test waits
        // for it and then clicks through to the rank window and back to NORMAL.
        Assert.True(Boot.FramesUntil(() => (mine = Object.FindObjectOfType<WarfareResultMineUI>()) != null
            && mine.transform.Find("continueWidget").GetComponent<UIButton>().enabled, 900));
        click(mine.transform, "continueWidget");
        WarfareResultUI rank = null;
        Assert.True(Boot.FramesUntil(() => (rank = Object.FindObjectOfType<WarfareResultUI>()) != null, 300));
        click(rank.transform, "mainPanel/goBtn");
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        p.battleTime = battleTime;
    }

    /// <summary>
    /// An online player of the server's, added once to the shared player.
    /// </summary>
    static PlayerFile.OtherPlayer otherPlayer(PlayerFile p, uint uid, string name)
    {
        // Finds the player or adds it once, and always sets state 1; this also undoes the state 2
        // that the visitor test gives its player.
        PlayerFile.OtherPlayer o = p.findPlayer(uid);
        if (o == null)
        {
            o = new PlayerFile.OtherPlayer();
            o.uid = uid;
            o.name = name;
            p.players.Add(o);
        }
        o.state = 1;
        return o;
    }

    [Fact]
    public void APartyIsCreatedInvitesAPlayerMatchesCancelsLeavesAndAcceptsAnInvitation()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        p.match.waitSeconds = 30;
        otherPlayer(p, 40001, "Wingman");
        PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
        Transform team = mainUI.Find("pre_ui_mainui_invite/gameInvite");

        click(mainUI, "btn11");
        // btn11 creates a party with the player as leader, so the count reads one of five.
        Assert.True(Boot.FramesUntil(() => teamMan.isRoomLeader(), 100));
        Assert.True(team.Find("teamPanel").gameObject.activeInHierarchy);
        Assert.Equal("(1/5)", label(team, "teamPanel/teamNum").text);

        click(team, "teamPanel/inviteFriendBtn");
        Transform grid = team.Find("inviteFriend/Scroll View/Grid");
        Assert.True(Boot.FramesUntil(() => teamMan.canInviteInfo != null && grid.childCount > 0, 100));
        Transform row = null;
        // Rows are built in the order of canInviteInfo.count, so index i of the grid is the entry
        // with the same index; the row for uid 40001 is picked.
        for (int i = 0; i < grid.childCount; i++)
        {
            if (teamMan.canInviteInfo.count[i].uid == 40001)
            {
                row = grid.GetChild(i);
            }
        }
        click(row, "inviteBtn");
        // The invite takes effect at once: the team has 2 members, the row shows its invited mark,
        // and the server's team holds the uid.
        Assert.True(Boot.FramesUntil(() => teamMan.myTeamInfo.curTeamInfo.count.Length == 2, 100));
        Assert.Equal("(2/5)", label(team, "teamPanel/teamNum").text);
        Assert.True(row.Find("haveInvited").gameObject.activeSelf);
        Assert.Contains(40001u, p.match.team.members);

        click(team, "teamPanel/matchBtn");
        Assert.True(Boot.FramesUntil(() => p.match.team.matching, 100));
        Assert.True(UIManager.instance.mainUI.isMatching);
        Assert.StartsWith("组队竞技匹配中", label(mainUI, "ShowTimeObj/Panel/tipLab").text);
        click(mainUI, "ShowTimeObj/Panel/buttonGrid/cancleBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => !p.match.team.matching, 100));
        Assert.False(UIManager.instance.mainUI.isMatching);

        // The panel is opened again and given two frames before its exit button is clicked;
        // leaving sets the server's team to null.
        click(mainUI, "btn11");
        Boot.Frames(2);
        click(team, "teamPanel/exitBtn");
        Assert.True(Boot.FramesUntil(() => !teamMan.inRoom(), 100));
        Assert.Null(p.match.team);

        // Cancelling a match asks for the team list, and the inviter's invitation shows.
        p.match.inviters.Add(40001);
        click(mainUI, "bottom/startGameBtn");
        Assert.True(Boot.FramesUntil(() => p.match.matching, 100));
        click(mainUI, "ShowTimeObj/Panel/buttonGrid/cancleBtn");
        confirm();
        Transform invites = mainUI.Find("leftBottom/inviteInfoCroll/Grid");
        Assert.True(Boot.FramesUntil(() => invites.childCount > 0, 100));
        click(invites.GetChild(invites.childCount - 1), "sure");
        Assert.True(Boot.FramesUntil(() => teamMan.inRoom(), 100));
        Assert.Equal(40001u, teamMan.myTeamInfo.curTeamInfo.captain_id);
        Assert.False(teamMan.isRoomLeader());

        click(mainUI, "btn11");
        Boot.Frames(2);
        click(team, "teamPanel/exitBtn");
        Assert.True(Boot.FramesUntil(() => !teamMan.inRoom(), 100));
        click(team, "teamPanel/closeBtn");
    }

    /// <summary>
    /// The team panel's cancel button and queue time show only while matching; its match button
    /// takes the friend list down with the panel.
    /// </summary>
    [Fact]
    public void TheTeamPanelsMatchingViewShowsOnlyWhileTheTeamMatches()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        p.match.waitSeconds = 30;
        Transform team = mainUI.Find("pre_ui_mainui_invite/gameInvite");
        Boot.Frames(2);
        // Before any match, the team panel's cancel button and queue time are hidden.
        Assert.False(team.Find("cancelMatch").gameObject.activeSelf);
        Assert.False(team.Find("timePanel").gameObject.activeSelf);

        click(mainUI, "btn11");
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.teamMan.isRoomLeader(), 100));
        click(team, "teamPanel/inviteFriendBtn");
        // The friend list is opened and then the match started; matching must hide the list again
        // and show the time panel with its tip.
        click(team, "teamPanel/matchBtn");
        Assert.True(Boot.FramesUntil(() => p.match.team.matching && team.Find("timePanel").gameObject.activeSelf, 100));
        Assert.False(team.Find("inviteFriend").gameObject.activeSelf);
        Assert.StartsWith("组队竞技匹配中", label(team, "timePanel/tipLab").text);

        click(team, "cancelMatch");
        confirm();
        Assert.True(Boot.FramesUntil(() => !p.match.team.matching && !team.Find("cancelMatch").gameObject.activeSelf, 100));
        Assert.False(team.Find("timePanel").gameObject.activeSelf);
        click(mainUI, "btn11");
        Boot.Frames(2);
        click(team, "teamPanel/exitBtn");
        Assert.True(Boot.FramesUntil(() => !GameData.itn.mp.teamMan.inRoom(), 100));
    }

    [Fact]
    public void TheVisitorListShowsLiveBattlesAndAWatcherEntersOneAndLeaves()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // otherPlayer leaves the player at state 1, so no battle is live yet and the list shows
        // its empty tip. The battle fixture is added once with 2 watchers, and the count at the
        // start is kept for the checks.
        PlayerFile.OtherPlayer ace = otherPlayer(p, 40002, "Ace");
        PlayerFile.LiveBattle battle = p.match.battles.Find(b => b.uid == 40002);
        if (battle == null)
        {
            battle = new PlayerFile.LiveBattle();
            battle.uid = 40002;
            battle.watchers = 2;
            p.match.battles.Add(battle);
        }
        int watchers = battle.watchers;

        // No battle is live yet: the list is empty. Ace's battle goes live; the list opened again shows it.
        click(mainUI, "btn4");
        VisitorViewUI visitors = null;
        Assert.True(Boot.FramesUntil(() => (visitors = Object.FindObjectOfType<VisitorViewUI>()) != null
            && visitors.transform.Find("popularPage/pBg/tips").gameObject.activeSelf, 100));
        click(visitors.transform, "Anchor_TopRight/closeBtn");
        // State 2 puts the player's battle in the list when the window is opened again; its card
        // shows the watcher count and mode.
        ace.state = 2;
        click(mainUI, "btn4");
        Assert.True(Boot.FramesUntil(() => (visitors = Object.FindObjectOfType<VisitorViewUI>()) != null, 100));
        Transform card = null;
        Assert.True(Boot.FramesUntil(() => (card = findCard(visitors.transform, "Ace")) != null, 100));
        Assert.Contains(watchers.ToString(), label(card, "visitorCount").text);
        Assert.Equal("自由模式", label(card, "BattleType").text);

        // Entering the battle sets watch mode on the watched uid and adds one watcher, and the
        // fight UI's watch panel must appear.
        click(card, "engageBtn");
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.isWatchMode, 100));
        Assert.Equal(40002, TeamDungeonController.instance.watchPlayerUID);
        Assert.Equal(40002u, p.match.watching);
        Assert.Equal(watchers + 1, battle.watchers);
        FightUI fightUI = null;
        Assert.True(Boot.FramesUntil(() => (fightUI = DungeonSceneMan.instance.fightUI) != null
            && fightUI.fightUiWatchUi.gameObject.activeInHierarchy, 900));

        // The watched player's battle arrives; a like of that player turns the heart red.
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.watchPlayerOID != 0, 300));
        Assert.Equal("Ace", TeamDungeonController.instance.getPlayerInfo(TeamDungeonController.instance.watchPlayerOID).uName);
        UISprite heart = fightUI.fightUiWatchUi.gameObject.transform.Find("Chat/LikeBtn").GetComponent<UISprite>();
        // The like adds the watched uid to the server's liked list and turns the heart sprite to
        // pic_hongxin.
        UICamera.Click(heart.gameObject);
        Assert.True(Boot.FramesUntil(() => heart.spriteName == "pic_hongxin", 100));
        Assert.Contains(40002u, p.match.liked);

        // Leaving returns to NORMAL, clears watching to 0 and takes the watcher count back to its
        // value at the start.
        click(fightUI.fightUiWatchUi.gameObject.transform, "rightBottom/ExitBtn");
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && !TeamDungeonController.instance.isWatchMode && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        Assert.Equal(0u, p.match.watching);
        Assert.Equal(watchers, battle.watchers);
        visitors = Object.FindObjectOfType<VisitorViewUI>();
        if (visitors != null)
        {
            click(visitors.transform, "Anchor_TopRight/closeBtn");
        }
    }

    /// <summary>
    /// Returns the first active card whose name label matches; inactive pooled cards are skipped,
    /// and null means no match.
    /// </summary>
    static Transform findCard(Transform view, string name)
    {
        Transform grid = view.Find("popularPage/pGrid");
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform card = grid.GetChild(i);
            if (card.gameObject.activeSelf && label(card, "name").text == name)
            {
                return card;
            }
        }
        return null;
    }
}
