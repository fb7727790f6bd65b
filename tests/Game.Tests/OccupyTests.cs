using UnityEngine;
using Xunit;

public class OccupyTests
{
    static Transform mainUI
    {
        get { return UIManager.instance.mainUI.transform; }
    }

    static PlayerFile.Area area(int teamId, int x, int y, int side)
    {
        PlayerFile.Area a = new PlayerFile.Area();
        a.teamId = teamId;
        a.x = x * 256;
        a.y = y * 256;
        a.w = side * 256;
        a.h = side * 256;
        return a;
    }

    /// <summary>
    /// Map 2 of the player file is a capture map: the spawn areas at both ends, the capture area
    /// (10 to 16 on x) between them; its areas open after a second, a team alone takes the area
    /// in a second and holding it two seconds is full capture.
    /// </summary>
    static PlayerFile captureFile()
    {
        PlayerFile p = SharedGame.server.player;
        p.openSeconds = 1;
        p.captureSeconds = 1;
        p.holdSeconds = 2;
        if (p.captureMaps.Count == 0)
        {
            PlayerFile.CaptureMap map = new PlayerFile.CaptureMap();
            map.mapId = 2;
            map.bornAreas.Add(area(1, 2, 18, 4));
            map.bornAreas.Add(area(2, 32, 18, 4));
            map.area = area(0, 10, 17, 6);
            p.captureMaps.Add(map);
        }
        return p;
    }

    /// <summary>
    /// A party of one matches on map 2: the team battle there is a capture-point battle. Returns
    /// once the player's tank and the capture area are there.
    /// </summary>
    static OccupyFightData enterCaptureBattle(PlayerFile p)
    {
        p.match.waitSeconds = 1;
        p.match.mapId = 2;
        SharedGame.click(mainUI, "btn11");
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.teamMan.isRoomLeader(), 100));
        SharedGame.click(mainUI, "pre_ui_mainui_invite/gameInvite/teamPanel/matchBtn");
        FightUITankSelectTeam select = null;
        Assert.True(Boot.FramesUntil(() => (select = Object.FindObjectOfType<FightUITankSelectTeam>()) != null, 300));
        Boot.Frames(10);
        UICamera.Click(select.transform.Find("tankSelectObj/btnOK").gameObject);
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.FIGHTING, 600));
        OccupyFightData occupy = TeamDungeonController.instance._occupyFightData;
        Assert.True(Boot.FramesUntil(() => occupy.capArea != null && TeamDungeonController.instance.curMePlayerInfo != null
            && TeamDungeonController.instance.curMePlayerInfo.action != null, 300));
        return occupy;
    }

    static OccupyResultView waitResult()
    {
        OccupyResultView result = null;
        Assert.True(Boot.FramesUntil(() => (result = Object.FindObjectOfType<OccupyResultView>()) != null
            && result.transform.Find("View").gameObject.activeSelf, 900));
        return result;
    }

    /// <summary>
    /// Whether the screen shows the result's label: the other two are switched off.
    /// </summary>
    static bool shows(string label)
    {
        return Boot.Screen().Contains(" " + label + " \"");
    }

    /// <summary>
    /// Leaving asks first, then goes back to the main screen without the party.
    /// </summary>
    static void leave(OccupyResultView result)
    {
        SharedGame.click(result.transform, "View/CloseBtn");
        MessageBox box = null;
        Assert.True(Boot.FramesUntil(() => (box = MessageBoxManager.instance._box) != null
            && box.transform.gameObject.activeInHierarchy, 30));
        SharedGame.click(box.transform, "btn0");
        Assert.True(Boot.FramesUntil(() => GameModeController.instance.curState == GAME_STATE.NORMAL
            && UIManager.instance.mainUI.gameObject.activeInHierarchy && !GameData.itn.mp.teamMan.inRoom(), 900));
        Assert.Null(SharedGame.server.player.match.team);
    }

    [Fact]
    public void ATeamMatchOnACaptureMapIsWonByHoldingTheAreaAndShowsTheCaptureResult()
    {
        SharedGame.toMainScreen();
        PlayerFile p = captureFile();
        p.battleTime = 60;
        OccupyFightData occupy = enterCaptureBattle(p);
        FightUI fightUI = DungeonSceneMan.instance.fightUI;
        Assert.True(fightUI.transform.Find("OccupyUI").gameObject.activeSelf);
        Assert.Equal(1, occupy.bornArea.teamID);
        Assert.Single(occupy.otherBornAreas);

        // Once the spawn areas opened (and their hidden parts went), drive right from the spawn
        // area into the middle of the capture area and stop there.
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.curClientFightPlayTime > p.openSeconds + 6, 600));
        TeamDungeonPlayerInfo me = TeamDungeonController.instance.curMePlayerInfo;
        fightUI.dirJoystick.SendMessage("OnPress", true);
        fightUI.dirJoystick.SendMessage("OnDrag", new Vector2(100f, 0f));
        Assert.True(Boot.FramesUntil(() => me.serverPos.x > occupy.capArea.rect.center.x, 300));
        fightUI.dirJoystick.SendMessage("OnPress", false);

        // The own team takes the area (its colour; the line from its spawn area reaches the area's
        // edge), holds it to full capture and wins.
        Assert.True(Boot.FramesUntil(() => occupy.curCapTeamId == 1, 300));
        Assert.Equal(1, occupy.capArea.colorid);
        Transform line = occupy.bornArea.effectObj.transform.Find("line");
        Assert.Equal(occupy.capArea.rect.center.x - occupy.bornArea.rect.center.x - occupy.capArea.rect.width, line.localScale.z, 2);
        OccupyResultView result = waitResult();
        Assert.Equal("100%", fightUI.transform.Find("OccupyUI/ShowBarObj/BlueTeamPrecent").GetComponent<UILabel>().text);
        Assert.True(shows("ResultLabel1"));
        Assert.False(shows("ResultLabel2"));
        leave(result);
    }

    [Fact]
    public void WhenTheTimeEndsWithTheAreaNeverTakenTheCaptureBattleIsADraw()
    {
        SharedGame.toMainScreen();
        PlayerFile p = captureFile();
        p.battleTime = 4;
        // The areas open openSeconds after the battle's start, here after its end: the spawn area
        // counts down, and the player's team, in the capture area laid over its spawn area, never
        // takes it.
        p.openSeconds = 5;
        PlayerFile.CaptureMap map = p.captureMaps.Find(m => m.mapId == 2);
        PlayerFile.Area area = map.area;
        map.area = map.bornAreas[0];
        OccupyFightData occupy = enterCaptureBattle(p);
        float open = GameData.itn.cfg.getSceneConfig((int)DungeonType.TEAM_5V5).game_time - p.battleTime + p.openSeconds;
        Assert.True(Boot.FramesUntil(() => TeamDungeonController.instance.curClientFightPlayTime > open - 3, 300));
        Assert.True(DungeonSceneMan.instance.fightUI.transform.Find("teamModelPanel/gameTimeTip").gameObject.activeSelf);
        OccupyResultView result = waitResult();
        map.area = area;
        Assert.Equal(0, occupy.curCapTeamId);
        Assert.True(shows("ResultLabel0"));
        Assert.False(shows("ResultLabel1"));
        leave(result);
    }
}
