/*
 * Boots the shared game with console output captured, waits for the login window, then checks
 * sample config rows and searches the log for resource-loading errors.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ResourceTests
{
    [Fact]
    public void TheStartReadsEveryTableAndOpensTheLoginWindowWithNoResourceMissing()
    {
        // The finally block restores both writers even when the boot or the wait throws.
        TextWriter stdout = Console.Out, stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            // the tests share one process: the first of them to need the game boots it
            SharedGame.start();
            // Allows up to 600 frames for the login window to exist.
            Assert.True(Boot.FramesUntil(() => UIManager.instance.getWiondowBase("pre_ui_login") != null, 600));
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }

        Assert.Equal(15f, GameData.itn.cfg.getCommonConfig(57).p5);
        Assert.Equal("scene_battle_1", GameData.itn.cfg.getCommonConfig(56).p4);
        TankConfig tank = GameData.itn.cfg.getTankConfigByID(1);
        Assert.Equal("Scout", tank.name);
        Assert.NotNull(GameData.itn.cfg.getCannonConfig(tank.cannonID[0][0]));
        Assert.Equal(1, GameData.itn.cfg.getTankUnlockConfigBytankTreeId(1).tankIds[0]);

        LoginUI login = UIManager.instance.getWiondowBase("pre_ui_login") as LoginUI;
        Assert.NotNull(login);
        // An earlier test may already have moved the game past login, so either state passes.
        Assert.True(login.isOpen || GameModeController.instance.curState > GAME_STATE.LOGIN);
        string output = log.ToString();
        // Any of these strings in the captured log means a table or bundle failed to load.
        Assert.DoesNotContain("can not find resconfig", output);
        Assert.DoesNotContain("bundle can not load", output);
        Assert.DoesNotContain("Error:", output);
        Assert.DoesNotContain("Exception", output);
    }
}
