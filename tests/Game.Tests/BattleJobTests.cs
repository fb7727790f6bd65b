using System.Collections.Generic;
using System.Net;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleJobTests
{
    /// <summary>
    /// The link of the logged-in game, which the server's matchmaking holds when it puts the
    /// player into a battle.
    /// </summary>
    static ClientLink link()
    {
        FieldInfo f = typeof(GameServer).GetField("_links", BindingFlags.NonPublic | BindingFlags.Instance);
        ClientLink last = null;
        foreach (ClientLink l in (f.GetValue(SharedGame.server) as Dictionary<EndPoint, ClientLink>).Values)
        {
            last = l;
        }
        return last;
    }

    /// <summary>
    /// The battles the server runs, by link.
    /// </summary>
    static Dictionary<ClientLink, Handlers.Battle> battles()
    {
        FieldInfo f = typeof(Handlers).GetField("_battles", BindingFlags.NonPublic | BindingFlags.Static);
        return f.GetValue(null) as Dictionary<ClientLink, Handlers.Battle>;
    }

    static void addBot(PlayerFile p)
    {
        p.battleTime = 8;
        if (p.bots.Count == 0)
        {
            PlayerFile.Bot bot = new PlayerFile.Bot();
            bot.uid = 30001;
            bot.name = "Rusty";
            p.bots.Add(bot);
        }
    }

    /// <summary>
    /// The first battle of an account also opens the how-to-fight pages; a player pages through them.
    /// </summary>
    static void closeNoviceTeaching()
    {
        NoviceTeachingUI novice = Object.FindObjectOfType<NoviceTeachingUI>();
        for (int i = 0; i < 5 && novice != null && novice.gameObject.activeInHierarchy; i++)
        {
            UICamera.Click(novice.transform.Find("nextBtn").gameObject);
            Boot.Frames(2);
        }
        Assert.True(novice == null || !novice.gameObject.activeInHierarchy);
    }

    static string label(Transform tf, string path)
    {
        return tf.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The fight screen's sticks, as the Player's commands name them.
    /// </summary>
    const string sticks = "UI/pre_ui_fight_ui(Clone)/joyPanel";

    /// <summary>
    /// Holds the fire stick towards target's tank (away from it with a negative length), as the
    /// Player's drag does; a living target only.
    /// </summary>
    internal static void aimAt(TeamDungeonPlayerInfo target, float length = 100f)
    {
        Vector3 d = target.action.transform.position - TeamDungeonController.instance.curMePlayerInfo.action.transform.position;
        Vector2 drag = new Vector2(d.x, d.z).normalized * length;
        if (target.isAlive)
        {
            Assert.Null(Boot.Run("drag " + sticks + "/shootJoyObj/shootJoyStick " + (int)drag.x + " " + (int)drag.y));
        }
    }

    /// <summary>
    /// A free battle with the test's bot: the tank select counts down, then the battle loads and
    /// the player's tank is built.
    /// </summary>
    internal static TeamDungeonPlayerInfo enterFreeBattle()
    {
        toTankSelect();
        return untilFighting();
    }

    /// <summary>
    /// A free battle with the test's bot, up to its tank select.
    /// </summary>
    static FightUITankSelectTeam toTankSelect()
    {
        SharedGame.toMainScreen();
        addBot(SharedGame.server.player);
        Handlers.goToBattle(link(), 1, (int)DungeonType.BATTLE_FREE);
        FightUITankSelectTeam select = null;
        Assert.True(Boot.FramesUntil(() => (select = Object.FindObjectOfType<FightUITankSelectTeam>()) != null, 300));
        return select;
    }

    /// <summary>
    /// The battle of the tank select loaded and the player's tank built.
    /// </summary>
    static TeamDungeonPlayerInfo untilFighting()
    {
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHTING, 900));
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.curMePlayerInfo != null
            && TeamDungeonController.instance.curMePlayerInfo.action != null, 300));
        return TeamDungeonController.instance.curMePlayerInfo;
    }

    /// <summary>
    /// The player's result of a free battle, once its continue button takes clicks.
    /// </summary>
    internal static WarfareResultMineUI freeResult(int maxFrames)
    {
        WarfareResultMineUI mine = null;
        Assert.True(Boot.FramesUntil(() => (mine = Object.FindObjectOfType<WarfareResultMineUI>()) != null
            && mine.transform.Find("continueWidget").GetComponent<UIButton>().enabled, maxFrames));
        return mine;
    }

    /// <summary>
    /// Continue shows the ranking of the battle; its button goes back to the main screen.
    /// </summary>
    internal static void continueToMainScreen(WarfareResultMineUI mine)
    {
        UICamera.Click(mine.transform.Find("continueWidget").gameObject);
        WarfareResultUI rank = null;
        Assert.True(Boot.FramesUntil(() => (rank = Object.FindObjectOfType<WarfareResultUI>()) != null, 300));
        UICamera.Click(rank.transform.Find("mainPanel/goBtn").gameObject);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        closeNoviceTeaching();
    }

    [Fact]
    public void AFreeBattleRunsFromTheTankSelectToTheResultAndBackToTheMainScreen()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        uint scoreBefore = p.score;
        uint battlesBefore = p.record.allBattle;

        // The tank select counts down while the player picks; the OK button starts the fight.
        FightUITankSelectTeam select = toTankSelect();
        Boot.Frames(60);
        Assert.True(select.gameObject.activeInHierarchy);
        Assert.NotEqual(GAME_STATE.FIGHTING, GameModeController.instance.curState);
        UICamera.Click(select.transform.Find("tankSelectObj/btnOK").gameObject);
        TeamDungeonPlayerInfo me = untilFighting();
        Vector3 from = me.action.transform.position;

        // Hold the fire stick towards the bot, then drive right with the move stick, as the Player's
        // drag does: the bot dies, the kill shows on the kill tip and the tank moves where the
        // server puts it.
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        TeamDungeonPlayerInfo bot = TeamDungeonController.instance.getPlayerInfoByUid(30001);
        Assert.True(Boot.FramesUntil(() => { aimAt(bot); return !bot.isAlive; }, 300));
        Assert.Equal("Rusty", TransformUtil.FindChild(fightUI.transform, "deadName", true).GetComponent<UILabel>().text);
        Assert.Equal("Steel", TransformUtil.FindChild(fightUI.transform, "killerName", true).GetComponent<UILabel>().text);
        Assert.Null(Boot.Run("drag " + sticks + "/dirJoyStick 100 0"));
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHT_READY_END, 900));
        Assert.True(me.action.transform.position.x > from.x + 1f);

        // The player's result: this round's kills and score, which the server added to the
        // player's score.
        WarfareResultMineUI mine = freeResult(300);
        Assert.Equal(GAME_STATE.FIGHT_END, GameModeController.instance.curState);
        uint kills = uint.Parse(label(mine.transform, "left/warfareInfo/maxKill/curRound"));
        Assert.True(kills > 0);
        Assert.Equal((kills * p.killScore).ToString(), label(mine.transform, "left/warfareInfo/score/curRound"));
        Assert.Equal(scoreBefore + kills * p.killScore, p.score);
        Assert.Equal(battlesBefore + 1, p.record.allBattle);
        Assert.Equal(kills, p.record.recent[0].kill);

        continueToMainScreen(mine);
    }

    [Fact]
    public void ABotsShotLowersThePlayersHpBarAndTheClockCountsDown()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle();

        // No stick is touched: the bot drives up and its shots take the player's hit points.
        UIProgressBar hpBar = TransformUtil.FindChild(DungeonSceneMan.instance.fightUI.transform, "exp" + me.uid, true)
            .Find("hpBar").GetComponent<UIProgressBar>();
        Assert.True(Boot.FramesUntil(() => hpBar.value < 0.95f, 150));
        Assert.True(me.hp < me.hp_max);

        // The fight screen's clock counts down the scene's game time.
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        Assert.InRange(fightUI.remainTime, 1, GameData.itn.cfg.getSceneConfig((int)DungeonType.BATTLE_FREE).game_time);
        Assert.Equal(DateUtil.getTimeSpanStr(fightUI.remainTime), TransformUtil.FindChild(fightUI.transform, "TimeLabel", true).GetComponent<UILabel>().text);

        continueToMainScreen(freeResult(900));
    }

    [Fact]
    public void ATeamBattleEndsOnTheLadderResultOfTheWinningTeam()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        addBot(p);
        // The last star of the first rank, on both sides: the win's star is a rank up.
        p.dan = 2;
        GameData.itn.mp.role.technicalRankStar = 2;
        Handlers.goToBattle(link(), 1, (int)DungeonType.TEAM_5V5);

        uint danBefore = p.dan;

        // The pick waits for the player's OK, five named slots a side; with every player of the
        // side ready it ends and the VS shows.
        FightUITankSelectTeam select = null;
        Assert.True(Boot.FramesUntil(() => (select = Object.FindObjectOfType<FightUITankSelectTeam>()) != null, 300));
        Boot.Frames(60);
        Assert.False(select.transform.Find("vsObj").gameObject.activeSelf);
        Assert.Equal(5, select.transform.Find("pGrid2").childCount);
        Transform mine = select.transform.Find("pGrid1/-item0");
        Assert.Equal("Steel", label(mine, "pItem/pName"));
        Assert.False(mine.Find("tkItem/selectObj").gameObject.activeSelf);
        UICamera.Click(select.transform.Find("tankSelectObj/btnOK").gameObject);
        Assert.True(Boot.FramesUntil(() => select.transform.Find("vsObj").gameObject.activeSelf, 150));
        Assert.True(mine.Find("tkItem/selectObj").gameObject.activeSelf);
        Assert.Equal("Rusty", label(select.transform, "pGrid2/-item0/pItem/pName"));
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHTING, 600));
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.curMePlayerInfo != null
            && TeamDungeonController.instance.curMePlayerInfo.action != null, 300));

        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        TeamDungeonPlayerInfo bot = TeamDungeonController.instance.getPlayerInfoByUid(30001);
        HighLadderResultUI result = null;
        Assert.True(Boot.FramesUntil(() => { aimAt(bot); return (result = Object.FindObjectOfType<HighLadderResultUI>()) != null; }, 900));
        fightUI.shootJoystick.SendMessage("OnPress", false);
        Assert.True(result.transform.Find("mainPanel/Top/win").gameObject.activeSelf);
        Assert.Contains("Steel", label(result.transform.Find("mainPanel/meView/grid").GetChild(0), "pName"));

        // The win is told: a star more, the new score, the won battle's achievement.
        Assert.Equal(danBefore + 1, p.dan);
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.role.technicalRankStar == p.dan
            && GameData.itn.mp.role.score == p.score, 100));
        Assert.Equal(1, GameData.itn.mp.achievementManager.tasks.Find(t => t.taskId == 1).state);

        UICamera.Click(result.transform.Find("mainPanel/RightTop/goBtn").gameObject);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        closeNoviceTeaching();

        // On the main screen the star window shows the star won, then the rank's up banner; its
        // close leaves the main screen.
        MilitaryRankUpShow stars = null;
        Assert.True(Boot.FramesUntil(() => (stars = Object.FindObjectOfType<MilitaryRankUpShow>()) != null
            && stars.transform.Find("addStar/bg/top").gameObject.activeInHierarchy, 300));
        Assert.Equal("+1", label(stars.transform, "addStar/bg/addStarTip/count"));
        Assert.True(stars.transform.Find("addStar/bg/top/topTipUp").gameObject.activeSelf);
        SharedGame.click(stars.transform, "addStar/closeBtn");
        Assert.False(stars.gameObject.activeSelf);
        Assert.Null(MilitaryRankUpShow.data);
        Assert.True(UIManager.instance.mainUI.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// The team battle of a party: the pick, the VS, until the player's tank is built.
    /// </summary>
    static void enterTeamBattle()
    {
        FightUITankSelectTeam select = null;
        Assert.True(Boot.FramesUntil(() => (select = Object.FindObjectOfType<FightUITankSelectTeam>()) != null, 300));
        Boot.Frames(10);
        UICamera.Click(select.transform.Find("tankSelectObj/btnOK").gameObject);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHTING
            && TeamDungeonController.instance.curMePlayerInfo != null && TeamDungeonController.instance.curMePlayerInfo.action != null, 900));
    }

    [Fact]
    public void ThePartyFightsOnThePlayersSideAndTheTeamOfTheMostScoreTogetherWins()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        addBot(p);
        p.match.waitSeconds = 1;
        float shots = p.botShotsPerSecond;
        p.botShotsPerSecond = 0;
        Transform mainUI = UIManager.instance.mainUI.transform;
        SharedGame.click(mainUI, "btn11");
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.teamMan.isRoomLeader(), 100));

        // Four friends took the player's invitation; the captain matches the party against nine bots.
        uint[] friends = { 40011, 40012, 40013, 40014 };
        List<PlayerFile.Bot> bots = p.bots;
        p.bots = new List<PlayerFile.Bot>(bots);
        for (uint uid = 30011; p.bots.Count < 9; uid++)
        {
            p.bots.Add(new PlayerFile.Bot { uid = uid, name = "Bot" + uid });
        }
        foreach (uint uid in friends)
        {
            p.players.Add(new PlayerFile.OtherPlayer { uid = uid, name = "Friend" + uid, state = 1 });
            p.match.team.members.Add(uid);
        }
        SharedGame.click(mainUI, "pre_ui_mainui_invite/gameInvite/teamPanel/matchBtn");
        enterTeamBattle();
        TeamDungeonPlayerInfo me = TeamDungeonController.instance.curMePlayerInfo;
        foreach (uint uid in friends)
        {
            Assert.Equal(me.teamid, TeamDungeonController.instance.getPlayerInfoByUid((int)uid).teamid);
        }

        // A bot outscores each of the party, not the party together: the party's team wins.
        foreach (Handlers.BattlePlayer b in battles()[link()].players)
        {
            b.score = b.uid == 30001 ? 30u : b.isAi ? 0u : 10u;
        }
        HighLadderResultUI result = null;
        Assert.True(Boot.FramesUntil(() => (result = Object.FindObjectOfType<HighLadderResultUI>()) != null, 900));
        Assert.True(result.transform.Find("mainPanel/Top/win").gameObject.activeSelf);
        // Five a side: the party, and as many bots.
        Assert.Equal(5, result.transform.Find("mainPanel/meView/grid").childCount);
        Assert.Equal(5, result.transform.Find("mainPanel/otherView/grid").childCount);

        p.botShotsPerSecond = shots;
        p.bots = bots;
        p.players.RemoveAll(o => o.uid >= 40011 && o.uid <= 40014);
        SharedGame.click(result.transform, "mainPanel/RightTop/goBtn");
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        closeNoviceTeaching();
        SharedGame.click(mainUI, "btn11");
        Boot.Frames(2);
        SharedGame.click(mainUI, "pre_ui_mainui_invite/gameInvite/teamPanel/exitBtn");
        Assert.True(Boot.FramesUntil(() => p.match.team == null, 100));
    }

    [Fact]
    public void ALostBattleCostsAStar()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        addBot(p);
        p.dan = 1;
        Handlers.goToBattle(link(), 1, (int)DungeonType.TEAM_5V5);
        enterTeamBattle();
        battles()[link()].players.Find(b => b.isAi).score = 50;
        HighLadderResultUI result = null;
        Assert.True(Boot.FramesUntil(() => (result = Object.FindObjectOfType<HighLadderResultUI>()) != null, 900));
        Assert.False(result.transform.Find("mainPanel/Top/win").gameObject.activeSelf);
        Assert.Equal(0u, p.dan);

        UICamera.Click(result.transform.Find("mainPanel/RightTop/goBtn").gameObject);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        closeNoviceTeaching();
    }

    [Fact]
    public void ALineOfTheBattleChatAndAnEmotionShowOnTheFightScreen()
    {
        TeamDungeonPlayerInfo me = enterFreeBattle();
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        const string chat = "UI/pre_ui_fight_ui(Clone)/pre_ui_chat_fight_ui";
        Transform table = fightUI.transform.Find("pre_ui_chat_fight_ui/middle/middleView/middleViewTable");

        // The line goes to the server and comes back as the battle's chat, under the player's name.
        Assert.Null(Boot.Run("type " + chat + "/bottom/input Cover me"));
        Assert.Null(Boot.Run("click " + chat + "/bottom/sendBtn"));
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (row = rowHolding(table, "word", "Cover me")) != null, 100));
        Assert.Equal("Steel", label(row, "name"));
        Assert.Equal(string.Empty, fightUI.transform.Find("pre_ui_chat_fight_ui/bottom/input").GetComponent<UIInput>().value);

        // The emotion list opens; a picked emotion closes it and shows over the player's tank.
        const string motion = "UI/pre_ui_fight_ui(Clone)/chatMotionUI/motionRight";
        Assert.Null(Boot.Run("click " + motion + "/chatMotionBtn"));
        Assert.True(fightUI.transform.Find("chatMotionUI/motionRight/chatMotionView").gameObject.activeSelf);
        Assert.Null(Boot.Run("click " + motion + "/chatMotionView/chatMotionGrid/chatMotionItem3"));
        Assert.False(fightUI.transform.Find("chatMotionUI/motionRight/chatMotionView").gameObject.activeSelf);
        Transform icon = TransformUtil.FindChild(fightUI.transform, "exp" + me.uid, true).Find("motionIconParent");
        Assert.StartsWith("chatMotionItem3", icon.GetChild(0).name);

        // The server shows it to the battle's players: the player's tank shows it again from there.
        Transform shown = icon.GetChild(0);
        Assert.True(Boot.FramesUntil(() => icon.childCount == 1 && icon.GetChild(0) != shown
            && icon.GetChild(0).name.StartsWith("chatMotionItem3"), 30));

        continueToMainScreen(freeResult(900));
    }

    /// <summary>
    /// The shown row under table whose label child holds text, or null. The rows are clones of
    /// one name, so they are clicked as objects, not by path.
    /// </summary>
    static Transform rowHolding(Transform table, string child, string text)
    {
        for (int i = 0; i < table.childCount; i++)
        {
            Transform label = table.GetChild(i).Find(child);
            if (table.GetChild(i).gameObject.activeSelf && label != null && label.GetComponent<UILabel>().text.Contains(text))
            {
                return table.GetChild(i);
            }
        }
        return null;
    }

    [Fact]
    public void TheGmKickTakesThePlayerOutOfTheBattleWithoutARecordAndBackToTheMainScreen()
    {
        enterFreeBattle();
        PlayerFile p = SharedGame.server.player;
        uint battlesBefore = p.record.allBattle;
        uint scoreBefore = p.score;

        // The tester's word in the battle chat opens the GM window on the battle's commands.
        Assert.Null(Boot.Run("type UI/pre_ui_fight_ui(Clone)/pre_ui_chat_fight_ui/bottom/input !opengmzhaoxi"));
        Assert.Null(Boot.Run("click UI/pre_ui_fight_ui(Clone)/pre_ui_chat_fight_ui/bottom/sendBtn"));
        GMCodeUI gm = null;
        Transform kick = null;
        Assert.True(Boot.FramesUntil(() => (gm = Object.FindObjectOfType<GMCodeUI>()) != null && gm.gameObject.activeInHierarchy
            && (kick = rowHolding(gm.transform.Find("Scroll View/Grid"), "message", "Leave the battle")) != null, 300));
        UICamera.Click(kick.Find("btn").gameObject);

        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        Assert.Null(Object.FindObjectOfType<WarfareResultMineUI>());
        Assert.False(battles().ContainsKey(link()));
        Assert.Equal(battlesBefore, p.record.allBattle);
        Assert.Equal(scoreBefore, p.score);
        UICamera.Click(gm.transform.Find("closeBtn").gameObject);
        Assert.True(Boot.FramesUntil(() => !gm.gameObject.activeInHierarchy, 100));
        closeNoviceTeaching();
    }

    [Fact]
    public void LosingTheConnectionInABattleTellsThePlayerAndGoesBackToTheMainScreen()
    {
        enterFreeBattle();
        ClientLink lost = link();

        // The link goes down, as the debug console's "disconnect" takes it down.
        NetManager.instance.close();
        GameObject box = null;
        Assert.True(Boot.FramesUntil(() => (box = GameObject.Find("UI/pre_ui_message_box(Clone)")) != null
            && box.activeInHierarchy && box.transform.Find("mes").GetComponent<UILabel>().text == "与服务器的连接已断开", 300));
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 900));
        UICamera.Click(box.transform.Find("btn0").gameObject);
        closeNoviceTeaching();

        // The game logs in again on a new link, and the server takes the player out of the lost one's battle.
        Assert.True(Boot.FramesUntil(() => !LoginControl.instance.isLogining && link() != lost, 300));
        Assert.Empty(battles());
    }
}
