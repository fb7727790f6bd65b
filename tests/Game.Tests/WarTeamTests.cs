/*
 * Drives the war team window by clicks against the in-process game, checking the server's player
 * file and the window together. Helpers add other players and teams to the file once, open and
 * close the window, run the three creation steps, and press the first button of the shared message
 * box. The tests cover creation and its client checks, search, joining, leaving and the refused
 * rejoin, and the leader's handling of applications and members. Each test ends by leaving or
 * dissolving the team and closing the window, so marinesId is 0 again, and puts back the role's
 * score where it changed it.
 */
using UnityEngine;
using Xunit;
using static SharedGame;

public class WarTeamTests
{
    static Transform mainUI
    {
        // The main screen's root, from which btn10 opens the window.
        get { return UIManager.instance.mainUI.transform; }
    }

    static void click(Transform tf, string path)
    {
        // Declared in this class, it is used here instead of SharedGame's click; a path that finds
        // nothing throws on the null Transform.
        UICamera.Click(tf.Find(path).gameObject);
    }

    static string text(Transform tf, string path)
    {
        // Reads the UILabel text at path.
        return tf.Find(path).GetComponent<UILabel>().text;
    }

    static void confirm()
    {
        MessageBox box = null;
        // Waits up to 30 frames for the message box to exist and be active, then presses btn0,
        // which the tests use to accept.
        Assert.True(Boot.FramesUntil(() => (box = MessageBoxManager.instance._box) != null
            && box.transform.gameObject.activeInHierarchy, 30));
        click(box.transform, "btn0");
    }

    static WarSystemUI open()
    {
        // Waits up to 300 frames for the window to exist and be active.
        click(mainUI, "btn10");
        WarSystemUI ui = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<WarSystemUI>()) != null
            && ui.gameObject.activeInHierarchy, 300));
        return ui;
    }

    static void close(WarSystemUI ui)
    {
        // Closed once the window is hidden and the main screen is active again.
        click(ui.transform, "CloseBtn/CloseBtn");
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    /// <summary>
    /// A team of the player file led by another player, once.
    /// </summary>
    static void addTeam(int id, string name, uint leader, bool acceptApplies)
    {
        PlayerFile p = SharedGame.server.player;
        // A team already in the file is left as it is, so a second call changes nothing.
        if (p.findWarTeam(id) != null)
        {
            return;
        }
        // The leader is added as another player only when the file lacks them, with marinesId set
        // to this team.
        if (p.findPlayer(leader) == null)
        {
            PlayerFile.OtherPlayer o = new PlayerFile.OtherPlayer();
            o.uid = leader;
            o.name = "Leader" + leader;
            o.marinesId = id;
            p.players.Add(o);
        }
        PlayerFile.WarTeam team = new PlayerFile.WarTeam();
        team.id = id;
        team.name = name;
        team.word = "Steel and smoke";
        team.acceptApplies = acceptApplies;
        // The leader is the team's single member, with state 1.
        PlayerFile.WarTeamMember m = new PlayerFile.WarTeamMember();
        m.uid = leader;
        m.state = 1;
        team.members.Add(m);
        p.warTeams.Add(team);
    }

    [Fact]
    public void ATeamIsCreatedInThreeStepsAfterTheRankAndEmptyChecksThenShowsItsMembersAndIsDissolved()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // The player starts without a team.
        Assert.Equal(0, GameData.itn.mp.marines_id);
        int score = GameData.itn.mp.role.score;
        int diamonds = GameData.itn.mp.storeManager.diamondCount;
        // 40 client diamonds, below the 50 creation takes from the file further down, stop
        // creation before any other check.
        GameData.itn.mp.storeManager.diamondCount = 40;
        WarSystemUI ui = open();
        Transform panels = ui.transform.Find("AllPanel");
        click(ui.transform, "Top/CreateWarTeamBtn");
        Assert.True(panels.Find("WarTeamCreatePanel1").gameObject.activeSelf);
        click(panels, "WarTeamCreatePanel1/CreateWarTeamBtn");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("创建战队需要花费50个钻石！"), 1500));

        GameData.itn.mp.storeManager.diamondCount = diamonds;
        // Score 0 fails the rank check with its tip; 600 passes it in these tests.
        GameData.itn.mp.role.score = 0;
        click(panels, "WarTeamCreatePanel1/CreateWarTeamBtn");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("等级未达到2级！"), 1500));

        GameData.itn.mp.role.score = 600;
        string window = pathOf(ui.transform);
        // Typing nothing into the name gives the empty-field tip.
        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamCreatePanel1/InputName/UIInput"));
        click(panels, "WarTeamCreatePanel1/CreateWarTeamBtn");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("信息不能为空！"), 1500));

        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamCreatePanel1/InputName/UIInput Steel Rain"));
        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamCreatePanel1/InputInfo/UIInput We roll at dawn"));
        click(panels, "WarTeamCreatePanel1/CreateWarTeamBtn");
        // Each create button moves on to the next of the three panels.
        Assert.True(panels.Find("WarTeamCreatePanel2").gameObject.activeSelf);
        click(panels, "WarTeamCreatePanel2/CreateWarTeamBtn");
        Assert.True(panels.Find("WarTeamCreatePanel3").gameObject.activeSelf);

        // a friend put in a slot is not invited once Back has emptied the slots
        addPlayer(41301, "Birch");
        // Birch is followed, so the invite list shows Birch.
        p.follows.Add(41301);
        Transform slots = panels.Find("WarTeamCreatePanel3/ScrollView/Grid");
        // Slot 01 opens the invite list; inviting Birch fills the slot, and then the test goes
        // Back and forward again.
        click(slots, "01");
        Transform friends = panels.Find("InvitePlayerPanel/ScrollView/Grid");
        Assert.True(Boot.FramesUntil(() => rowNamed(friends, "rankSprite/userName", "Birch") != null, 300));
        click(rowNamed(friends, "rankSprite/userName", "Birch"), "inviteBtn");
        Assert.Equal("Birch", text(slots, "01/NameLab"));
        click(panels, "WarTeamCreatePanel3/BackBtn");
        click(panels, "WarTeamCreatePanel2/CreateWarTeamBtn");
        // The diamonds are read just before the last step, which takes 50.
        uint diamond = p.diamond;
        click(panels, "WarTeamCreatePanel3/CreateWarTeamBtn");
        Transform detail = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel");
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy && text(detail, "Item/NameLab") == "Steel Rain", 300));
        // The team is read from the file by the id the player now holds.
        PlayerFile.WarTeam team = p.findWarTeam(p.marinesId);
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("创建成功！战队ID为：" + team.id), 1500));
        Assert.Equal("Steel Rain", team.name);
        Assert.Equal(p.uid, team.leader);
        Assert.Equal(diamond - 50, p.diamond);
        Assert.Equal(team.id, GameData.itn.mp.marines_id);
        // Back emptied the slot, so the created team has no invites.
        Assert.Empty(team.invited);
        Assert.Equal("We roll at dawn", text(detail, "WarTeamInfoLab"));
        // A leader's exit button dissolves the team.
        Assert.Equal("解散\n队伍", text(detail, "RightBtnList/ExitWarTeamBtn/Label"));

        // a tab sends its request once: the tab left goes off before the new one goes on
        int[] sent = NetManager.instance.protoCounts;
        // protoCounts counts sent requests by message number; the member tab adds exactly one.
        int members = sent[(int)Message.MSG_MARINES_REQUEST_SEND_MEMBER];
        click(panels, "WarTeamDetailPanel/Left/MemberToggle");
        Assert.Equal(members + 1, sent[(int)Message.MSG_MARINES_REQUEST_SEND_MEMBER]);
        Transform grid = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMemberPanel/ScrollView/Grid");
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "PlayerName", p.name) != null
            && text(rowNamed(grid, "PlayerName", p.name), "TeamIdenLab") == "队长", 300));
        // The event tab's request, counted at 438, also goes up by exactly one.
        int events = sent[438];
        click(panels, "WarTeamDetailPanel/Left/EventToggle");
        Assert.Equal(events + 1, sent[438]);

        click(panels, "WarTeamDetailPanel/Left/MainToggle");
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy, 300));
        // Dissolving, once confirmed, returns to the first create panel and clears the team on the
        // client and in the file.
        click(detail, "RightBtnList/ExitWarTeamBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => panels.Find("WarTeamCreatePanel1").gameObject.activeSelf, 300));
        Assert.Equal(0, GameData.itn.mp.marines_id);
        Assert.Equal(0, p.marinesId);
        Assert.Null(p.findWarTeam(team.id));
        close(ui);
        // The score is put back for the tests that follow.
        GameData.itn.mp.role.score = score;
    }

    [Fact]
    public void ATeamFoundByNameIsJoinedAndLeftAndCantBeJoinedAgainWithinTheHour()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // This team's leader accepts applications.
        addTeam(7001, "Iron Wolves", 41101, true);
        WarSystemUI ui = open();
        string window = pathOf(ui.transform);
        Transform panels = ui.transform.Find("AllPanel");
        // The lowercase search word finds the team, shown with its 1 member.
        Assert.Null(Boot.Run("type " + window + "/FindTeamInput/UIInput wolves"));
        click(ui.transform, "FindBtn");
        Transform grid = panels.Find("FindWarTeamPanel/ScrollView/Grid");
        Assert.True(Boot.FramesUntil(() => grid.gameObject.activeInHierarchy && grid.childCount == 1
            && grid.GetChild(0).gameObject.activeSelf, 300));
        Assert.Equal("Iron Wolves", text(grid.GetChild(0), "TeamName"));
        Assert.Equal("1", text(grid.GetChild(0), "Member/Member"));

        UICamera.Click(grid.GetChild(0).gameObject);
        Transform detail = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel");
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy && text(detail, "Item/NameLab") == "Iron Wolves", 300));
        Assert.Equal("申请\n加入", text(detail, "RightBtnList/JoinInBtn/Label"));
        // Applying, once confirmed, joins here at once: the player holds 7001 and the count shows
        // 2.
        click(detail, "RightBtnList/JoinInBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.marines_id == 7001
            && text(detail, "Member/Member") == "2", 300));
        Assert.Equal(7001, p.marinesId);
        Assert.NotNull(p.findWarTeam(7001).findMember(p.uid));
        // A member's exit button leaves rather than dissolves.
        Assert.True(detail.Find("RightBtnList/ExitWarTeamBtn").gameObject.activeSelf);
        Assert.Equal("退出\n队伍", text(detail, "RightBtnList/ExitWarTeamBtn/Label"));

        // Leaving shows its tip and takes the player off the team, which stays in the file.
        click(detail, "RightBtnList/ExitWarTeamBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => panels.Find("WarTeamCreatePanel1").gameObject.activeSelf, 300));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("退出战队成功！"), 1500));
        Assert.Equal(0, p.marinesId);
        Assert.Null(p.findWarTeam(7001).findMember(p.uid));

        // Searching again with the same word finds the team.
        click(ui.transform, "FindBtn");
        Assert.True(Boot.FramesUntil(() => grid.gameObject.activeInHierarchy && grid.GetChild(0).gameObject.activeSelf, 300));
        UICamera.Click(grid.GetChild(0).gameObject);
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy && text(detail, "RightBtnList/JoinInBtn/Label") == "申请\n加入", 300));
        // Applying again right after leaving is refused with a tip, and the player stays teamless.
        click(detail, "RightBtnList/JoinInBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("冷却中"), 1500));
        Assert.Equal(0, p.marinesId);
        close(ui);
    }

    /// <summary>
    /// Another player of the file, once.
    /// </summary>
    static void addPlayer(uint uid, string name)
    {
        PlayerFile p = SharedGame.server.player;
        // Players already in the file are left as they are; new ones get state 1.
        if (p.findPlayer(uid) == null)
        {
            PlayerFile.OtherPlayer o = new PlayerFile.OtherPlayer();
            o.uid = uid;
            o.name = name;
            o.state = 1;
            p.players.Add(o);
        }
    }

    /// <summary>
    /// The three steps of the creation, from the create tab.
    /// </summary>
    static void create(WarSystemUI ui, string name, string words)
    {
        Transform panels = ui.transform.Find("AllPanel");
        string window = pathOf(ui.transform);
        // Starts from the create tab; the caller must have a score high enough for the rank check.
        click(ui.transform, "Top/CreateWarTeamBtn");
        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamCreatePanel1/InputName/UIInput " + name));
        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamCreatePanel1/InputInfo/UIInput " + words));
        click(panels, "WarTeamCreatePanel1/CreateWarTeamBtn");
        click(panels, "WarTeamCreatePanel2/CreateWarTeamBtn");
        click(panels, "WarTeamCreatePanel3/CreateWarTeamBtn");
        Transform detail = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel");
        // Waits until the detail panel shows the new name.
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy && text(detail, "Item/NameLab") == name, 300));
    }

    [Fact]
    public void TheLeaderTakesApplicationsAppointsAnAssistantKicksRenamesAndHandsOverTheLead()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        int score = GameData.itn.mp.role.score;
        // 600 passes the rank check, as in the first test.
        GameData.itn.mp.role.score = 600;
        WarSystemUI ui = open();
        Transform panels = ui.transform.Find("AllPanel");
        string window = pathOf(ui.transform);
        create(ui, "Gray Company", "Forward");
        PlayerFile.WarTeam team = p.findWarTeam(p.marinesId);
        addPlayer(41201, "Gale");
        addPlayer(41202, "Flint");
        addPlayer(41203, "Moss");
        // Three applications are put straight into the file.
        team.applies.AddRange(new uint[] { 41201, 41202, 41203 });

        Transform detail = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel");
        click(detail, "RightBtnList/TeamManageBtn");
        Transform applies = detail.Find("TeamManageView/AllPanel/MemberManagePanel/ScrollView/Grid");
        // Waits for the last row, so all three are listed.
        Assert.True(Boot.FramesUntil(() => rowNamed(applies, "PlayerName", "Moss") != null, 300));
        click(rowNamed(applies, "PlayerName", "Gale"), "Yes");
        // Gale's acceptance is waited for before Flint and Moss are handled.
        Assert.True(Boot.FramesUntil(() => rowNamed(applies, "PlayerName", "Gale") == null, 300));
        click(rowNamed(applies, "PlayerName", "Flint"), "Yes");
        click(rowNamed(applies, "PlayerName", "Moss"), "No");
        Assert.True(Boot.FramesUntil(() => rowNamed(applies, "PlayerName", "Moss") == null
            && rowNamed(applies, "PlayerName", "Flint") == null, 300));
        // The leader, Gale and Flint are members; Moss was refused and no application is left.
        Assert.Equal(3, team.members.Count);
        Assert.Null(team.findMember(41203));
        Assert.Empty(team.applies);

        click(detail, "TeamManageView/Top/WarTeamSettingToggle");
        // The setting panel starts with the team's words.
        Assert.Equal("Forward", detail.Find("TeamManageView/AllPanel/WarTeamSettingPanel/InputInfo/UIInput").GetComponent<UIInput>().value);
        Assert.Null(Boot.Run("type " + window + "/AllPanel/WarTeamDetailPanel/AllPanel/WarTeamDetailMainPanel/TeamManageView/AllPanel/WarTeamSettingPanel/InputName/UIInput Gray Storm"));
        // The rename reaches both the detail panel and the file.
        click(detail, "TeamManageView/AllPanel/WarTeamSettingPanel/ChangeBtn");
        Assert.True(Boot.FramesUntil(() => text(detail, "Item/NameLab") == "Gray Storm", 300));
        Assert.Equal("Gray Storm", team.name);
        click(detail, "TeamManageView/CloseBtn/CloseBtn");

        click(panels, "WarTeamDetailPanel/Left/MemberToggle");
        Transform members = panels.Find("WarTeamDetailPanel/AllPanel/WarTeamDetailMemberPanel");
        Transform grid = members.Find("ScrollView/Grid");
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "PlayerName", "Flint") != null, 300));
        Assert.Equal("候补队员", text(rowNamed(grid, "PlayerName", "Gale"), "TeamIdenLab"));
        // Gale's row button opens the list of member actions.
        click(rowNamed(grid, "PlayerName", "Gale"), "Btn");
        Assert.Equal("任命副队长", text(members, "BtnObj/GameObject/AppointBtn"));
        // The appointment also sends one of the messages counted at 454.
        int notices = NetManager.instance.protoCounts[454];
        click(members, "BtnObj/GameObject/AppointBtn");
        Assert.True(Boot.FramesUntil(() => text(rowNamed(grid, "PlayerName", "Gale"), "TeamIdenLab") == "副队长", 300));
        // Gale's state in the file becomes 2 once the row's label has changed.
        Assert.Equal(2, team.findMember(41201).state);
        Assert.Equal(notices + 1, NetManager.instance.protoCounts[454]);

        click(rowNamed(grid, "PlayerName", "Flint"), "Btn");
        // Kicking removes Flint's row and membership.
        click(members, "BtnObj/GameObject/KickBtn");
        Assert.True(Boot.FramesUntil(() => rowNamed(grid, "PlayerName", "Flint") == null, 300));
        Assert.Null(team.findMember(41202));

        click(rowNamed(grid, "PlayerName", "Gale"), "Btn");
        // Handing over the lead makes Gale, 41201, the leader in the file, and the player's row
        // gets another label.
        click(members, "BtnObj/GameObject/ChangeLeaderBtn");
        Assert.True(Boot.FramesUntil(() => text(rowNamed(grid, "PlayerName", "Gale"), "TeamIdenLab") == "队长", 300));
        Assert.Equal("正式队员", text(rowNamed(grid, "PlayerName", p.name), "TeamIdenLab"));
        Assert.Equal(41201u, team.leader);

        close(ui);
        // Reopened, the window shows the team as a member sees it: the exit label leaves and the
        // manage button is hidden.
        ui = open();
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeInHierarchy
            && text(detail, "RightBtnList/ExitWarTeamBtn/Label") == "退出\n队伍" && !detail.Find("RightBtnList/TeamManageBtn").gameObject.activeSelf, 300));
        click(detail, "RightBtnList/ExitWarTeamBtn");
        confirm();
        Assert.True(Boot.FramesUntil(() => panels.Find("WarTeamCreatePanel1").gameObject.activeSelf, 300));
        // Leaving returns to the first create panel and takes the player off the team.
        Assert.Equal(0, p.marinesId);
        Assert.Null(team.findMember(p.uid));
        close(ui);
        GameData.itn.mp.role.score = score;
    }
}
