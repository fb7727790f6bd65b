using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests share one process and so one game: the first test to need it starts the stand-in server
/// on free ports with a player file of its own, boots the game and points the game info's server list
/// and notice at that server (before the login window asks for the list).
/// </summary>
public static class SharedGame
{
    const string playerJson = "{\"uid\":20002,\"name\":\"Steel\",\"sex\":1,\"coin\":4321,\"diamond\":765,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}]}";

    public static GameServer server;

    public static void start()
    {
        if (server != null)
        {
            return;
        }
        ServerSettings settings = new ServerSettings();
        settings.httpPort = 0;
        settings.loginPort = 0;
        settings.dataPort = 0;
        settings.playerFile = Path.Combine(Path.GetTempPath(), "shared-game-player.json");
        File.WriteAllText(settings.playerFile, playerJson);
        server = new GameServer(settings);
        server.start();
        if (GameModeController.instance == null)
        {
            Boot.Start();
        }
        Assert.True(Boot.FramesUntil(() => GameResUpdateMan.instance.gameInfo != null, 100));
        GameResUpdateMan.instance.gameInfo.svrUrl = server.svrUrl;
        GameResUpdateMan.instance.gameInfo.noticeUrl = server.noticeUrl;
    }

    /// <summary>
    /// Logs in once, as a player does, and waits for the main screen; the jobs' tests start from there.
    /// </summary>
    public static void toMainScreen()
    {
        start();
        if (UIManager.instance.mainUI == null)
        {
            LoginUI login = null;
            Assert.True(Boot.FramesUntil(() => (login = Object.FindObjectOfType<LoginUI>()) != null
                && login.transform.Find("svrBtn/svrName").GetComponent<UILabel>().text == server.settings.svrName, 3000));
            UICamera.Click(login.transform.Find("loginBtn").gameObject);
        }
        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI != null
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 3000));
    }
}

public class StartTests
{
    static string pathOf(Transform tf)
    {
        return tf.parent == null ? tf.name : pathOf(tf.parent) + "/" + tf.name;
    }

    [Fact]
    public void AnAccountLogsInToTheMainScreenShowingThePlayerFilesNameCoinsAndDiamonds()
    {
        SharedGame.start();
        LoginUI login = null;
        Assert.True(Boot.FramesUntil(() => (login = Object.FindObjectOfType<LoginUI>()) != null
            && login.transform.Find("svrBtn/svrName").GetComponent<UILabel>().text == SharedGame.server.settings.svrName, 3000));
        string window = pathOf(login.transform);
        Assert.Null(Boot.Run("type " + window + "/account tester"));
        Assert.Null(Boot.Run("click " + window + "/loginBtn"));

        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI != null
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 3000));
        Boot.Frames(5);
        string screen = Boot.Run("screen");
        Assert.Contains("\"Steel\"", screen);
        Assert.Contains("\"4321\"", screen);
        Assert.Contains("\"765\"", screen);
    }
}
