using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests share one process and so one game: the first test to need it starts the stand-in server
/// on free ports with a player file of its own, boots the game and points it at that server.
/// </summary>
public static class SharedGame
{
    const string playerJson = "{\"uid\":20002,\"name\":\"Steel\",\"sex\":1,\"coin\":4321,\"diamond\":765,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],"
        + "\"equips\":[{\"equipId\":1,\"lv\":1,\"exp\":150},{\"equipId\":4,\"lv\":1,\"exp\":20},{\"equipId\":6,\"lv\":1,\"exp\":150}]}";

    public static GameServer server;

    /// <summary>
    /// mobileLogin: the boot scene's flag as the phone build has it (on) or off, for the game booted here;
    /// player: the player file's JSON when not the shared one (whose guide is done).
    /// </summary>
    public static void start(bool mobileLogin = false, string player = null)
    {
        if (server != null)
        {
            return;
        }
        ServerSettings settings = new ServerSettings();
        settings.httpPort = 0;
        settings.loginPort = 0;
        settings.dataPort = 0;
        settings.playerFile = Path.Combine(Path.GetTempPath(), "shared-game-player-" + System.Environment.ProcessId + ".json");
        File.WriteAllText(settings.playerFile, player ?? playerJson);
        server = new GameServer(settings);
        server.start();
        if (GameModeController.instance == null)
        {
            Boot.Start(mobileLogin);
        }
        Boot.UseServer(server.svrUrl, server.noticeUrl);
    }

    /// <summary>
    /// A click on the object at path under root, which must be there and active.
    /// </summary>
    public static void click(Transform root, string path)
    {
        Transform tf = root.Find(path);
        Assert.True(tf != null && tf.gameObject.activeInHierarchy, path);
        UICamera.Click(tf.gameObject);
    }

    /// <summary>
    /// The player's own profile, opened with the main screen's btn5 and waited for until it shows the
    /// player's name.
    /// </summary>
    public static RoleInfoUI openProfile()
    {
        click(UIManager.instance.mainUI.transform, "btn5");
        RoleInfoUI info = null;
        Assert.True(Boot.FramesUntil(() => (info = Object.FindObjectOfType<RoleInfoUI>()) != null && info.isOpen
            && info.transform.Find("mainPage/mainObj/playerName").GetComponent<UILabel>().text == server.player.name, 300));
        return info;
    }

    /// <summary>
    /// Logs in once, as a player does (an account typed, the login button clicked), and waits for the
    /// main screen; the jobs' tests start from there.
    /// </summary>
    public static void toMainScreen()
    {
        start();
        if (UIManager.instance.mainUI == null)
        {
            LoginUI login = null;
            Assert.True(Boot.FramesUntil(() => (login = Object.FindObjectOfType<LoginUI>()) != null
                && login.transform.Find("svrBtn/svrName").GetComponent<UILabel>().text == server.settings.svrName, 3000));
            string window = pathOf(login.transform);
            Assert.Null(Boot.Run("type " + window + "/account tester"));
            Assert.Null(Boot.Run("click " + window + "/loginBtn"));
        }
        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI != null
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 3000));
    }

    /// <summary>
    /// The object's path from its root, as the Player's commands take it.
    /// </summary>
    public static string pathOf(Transform tf)
    {
        return tf.parent == null ? tf.name : pathOf(tf.parent) + "/" + tf.name;
    }

    /// <summary>
    /// The shown row under table whose child label child reads text. The rows are clones of one
    /// name, so they are clicked as objects, not by path.
    /// </summary>
    public static Transform rowNamed(Transform table, string child, string text)
    {
        for (int i = 0; i < table.childCount; i++)
        {
            Transform row = table.GetChild(i);
            Transform label = row.Find(child);
            if (row.gameObject.activeSelf && label != null && label.GetComponent<UILabel>().text == text)
            {
                return row;
            }
        }
        return null;
    }
}

public class StartTests
{
    [Fact]
    public void AnAccountLogsInToTheMainScreenShowingThePlayerFilesNameCoinsAndDiamonds()
    {
        SharedGame.toMainScreen();
        Boot.Frames(5);
        PlayerFile player = SharedGame.server.player;
        string screen = Boot.Run("screen");
        Assert.Contains("\"" + player.name + "\"", screen);
        Assert.Contains("\"" + player.coin + "\"", screen);
        Assert.Contains("\"" + player.diamond + "\"", screen);
    }
}

/// <summary>
/// A player file whose server is closed: a game of its own, booted in this class's process.
/// </summary>
public class LoginRefusedTests
{
    const uint end = 1899965400;

    /// <summary>
    /// The message box comes to text, the boxes before it dismissed.
    /// </summary>
    static void shows(string text)
    {
        MessageBox box = MessageBoxManager.instance._box;
        Assert.True(Boot.FramesUntil(() =>
        {
            bool shown = box.transform.gameObject.activeInHierarchy;
            if (shown && box._mes.text != text)
            {
                SharedGame.click(box.transform, "btn0");
            }
            return shown && box._mes.text == text;
        }, 1000), text);
    }

    [Fact]
    public void ALoginIsToldTheServersClosureWithOrWithoutItsReopeningAndTheBansEndAgainOnANewStart()
    {
        SharedGame.start(false, "{\"uid\":20031,\"name\":\"Barred\",\"sex\":1,\"closed\":true,"
            + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}]}");
        PlayerFile p = SharedGame.server.player;
        LoginUI login = null;
        Assert.True(Boot.FramesUntil(() => (login = Object.FindObjectOfType<LoginUI>()) != null
            && login.transform.Find("svrBtn/svrName").GetComponent<UILabel>().text == SharedGame.server.settings.svrName, 3000));
        Assert.Null(Boot.Run("type " + SharedGame.pathOf(login.transform) + "/account barred"));
        SharedGame.click(login.transform, "loginBtn");
        shows("The server is closed");

        System.DateTime dt = DateUtil.ConvertIntDateTime(end);
        string time = dt.Year + "-" + dt.Month + "-" + dt.Day + " " + dt.ToString("HH:mm");
        p.reopenTime = end;
        shows("The server is closed until " + time);
        p.closed = false;
        p.banEnd = end;
        shows("Banned until " + time);
        // A new start of the game logs in from a socket of its own and is told again.
        SharedGame.click(MessageBoxManager.instance._box.transform, "btn0");
        NetManager.instance.close();
        shows("Banned until " + time);
        p.banEnd = 0;
        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI != null, 3000));
    }
}
