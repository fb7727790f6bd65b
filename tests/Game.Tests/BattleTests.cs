/*
 * Drives game components and a singleton controller through EngineHost frames and direct calls,
 * then checks them by assertion. The tween tests put a tween next to the UI component it writes,
 * restart it with resetToPlay, step fixed 0.1 s frames and read that component. The
 * TeamDungeonController tests share one instance, so each calls clean() first, and the watch test
 * also resets isWatchMode at its end.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void AProgressBarTweenReachesItsEndValueOverFramesAndStops()
    {
        GameObject go = new GameObject("loadingBar");
        UIProgressBar bar = go.AddComponent<UIProgressBar>();
        TweenProgressBar tween = go.AddComponent<TweenProgressBar>();
        bool finished = false;
        tween.onFinished.Add(new EventDelegate(() => finished = true));
        tween.from = 0.2f;
        tween.to = 0.8f;
        tween.duration = 1f;
        // The start value must be written at once on restart, so bar.value is 0.2 before any frame
        // runs.
        tween.resetToPlay();
        Assert.Equal(0.2f, bar.value, 3);

        for (int i = 0; i < 3; i++)
        {
            EngineHost.RunFrame(0.1f);
        }
        // After 3 frames, 0.3 s of a 1 s tween, the value must lie strictly between the two ends;
        // the wide range leaves the easing curve open.
        Assert.InRange(bar.value, 0.21f, 0.79f);
        Assert.False(finished);

        for (int i = 0; i < 10; i++)
        {
            EngineHost.RunFrame(0.1f);
        }
        // By now 1.3 s have passed, more than the 1 s duration, so the value must sit at 0.8,
        // onFinished must have fired and the tween must have disabled itself.
        Assert.Equal(0.8f, bar.value, 3);
        Assert.True(finished);
        Assert.False(tween.enabled);
    }

    [Fact]
    public void ANumberTweenEndsOnItsTargetText()
    {
        GameObject go = new GameObject("countTween");
        UILabel label = go.AddComponent<UILabel>();
        TweenNumber tween = go.AddComponent<TweenNumber>();
        tween.format = "{0:0} / 4";
        tween.from = 30f;
        tween.to = 50f;
        tween.duration = 0.3f;
        tween.resetToPlay();
        Assert.Equal("30 / 4", label.text);

        for (int i = 0; i < 5; i++)
        {
            EngineHost.RunFrame(0.1f);
        }
        Assert.Equal("50 / 4", label.text);
    }

    static TeamDungeonPlayerInfo player(int oid, int uid, int teamid)
    {
        TeamDungeonPlayerInfo info = new TeamDungeonPlayerInfo();
        info.oid = oid;
        info.uid = uid;
        info.teamid = teamid;
        return info;
    }

    [Fact]
    public void PlayersAreFoundByTheirOidAndByTheirUid()
    {
        // The local player is the one whose uid equals GameData.itn.mp.id, so adding uid 501 makes
        // oid 3 meOID and team 1 the own team.
        GameData.itn.mp.id = 501;
        TeamDungeonController tdc = TeamDungeonController.instance;
        tdc.clean();
        tdc.isWatchMode = false;
        tdc.addPlayerInfo(player(7, 900, 2));
        tdc.addPlayerInfo(player(3, 501, 1));
        tdc.addPlayerInfo(player(12, 902, 1));

        Assert.Equal(3, tdc.meOID);
        Assert.Equal(501, tdc.getUidByOid(3));
        Assert.Equal(12, tdc.getOidByUid(902));
        Assert.Same(tdc.getPlayerInfo(7), tdc.getPlayerInfoByUid(900));
        Assert.Equal(0, tdc.getOidByUid(777));
        Assert.Null(tdc.getPlayerInfoByUid(777));
        Assert.True(tdc.isMeWatchOID(3));
        Assert.True(tdc.isMeTeamOid(12));
        Assert.False(tdc.isMeTeamOid(7));
        // Player 7 came before the local player, and still gets the other team's colour.
        Assert.Equal(2, tdc.getPlayerInfo(7).clientColorid);

        // The same oid with another uid replaces the player, and the old uid no longer maps.
        tdc.addPlayerInfo(player(7, 905, 2));
        Assert.Equal(0, tdc.getOidByUid(900));
        Assert.Equal(7, tdc.getOidByUid(905));
        Assert.Equal(3, System.Array.FindAll(tdc.playerInfoList, p => p != null).Length);

        tdc.clean();
        Assert.Equal(0, tdc.getOidByUid(501));
        Assert.Null(tdc.getPlayerInfo(12));
    }

    [Fact]
    public void InWatchModeTheWatchedPlayerTakesThePlaceOfTheLocalOne()
    {
        GameData.itn.mp.id = 501;
        TeamDungeonController tdc = TeamDungeonController.instance;
        tdc.clean();
        tdc.isWatchMode = true;
        tdc.watchPlayerUID = 902;
        tdc.addPlayerInfo(player(3, 501, 1));
        tdc.addPlayerInfo(player(12, 902, 2));

        Assert.Equal(12, tdc.watchPlayerOID);
        Assert.True(tdc.isMeWatchOID(12));
        Assert.False(tdc.isMeWatchOID(3));
        Assert.Equal(902, tdc.curMePlayerInfo.uid);
        // In watch mode, team 2, which is the watched player's team, gets colour 1.
        Assert.Equal(1, tdc.calBulletTeamColorID(2));

        tdc.isWatchMode = false;
        tdc.clean();
    }
}
