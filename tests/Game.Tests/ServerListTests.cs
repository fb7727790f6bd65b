using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// A player file that gives the server list, one entry needing a newer app than this one (whose
/// version the code takes as 10.0.0.0 in the editor): a game of its own, booted in this class's process.
/// </summary>
public class ServerListTests
{
    const string player = "{\"uid\":20028,\"name\":\"Picker\",\"sex\":1,\"coin\":100,\"diamond\":10,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],"
        + "\"servers\":[{\"sID\":1,\"sName\":\"Alpha\",\"state\":1,\"apkversion\":\"\"},"
        + "{\"sID\":2,\"sName\":\"Beta\",\"state\":1,\"apkversion\":\"11.0.0.0\"},"
        + "{\"sID\":3,\"sName\":\"Gamma\",\"state\":1,\"apkversion\":\"9.0.0.0\"}]}";

    /// <summary>
    /// The login window lists the servers this app can join, as the preloading's list does; the one
    /// chosen is logged in to.
    /// </summary>
    [Fact]
    public void TheLoginWindowDropsTheServersThatNeedANewerAppAndLogsInToTheOneChosen()
    {
        SharedGame.start(false, player);
        LoginUI login = null;
        Assert.True(Boot.FramesUntil(() => (login = Object.FindObjectOfType<LoginUI>()) != null
            && login.transform.Find("svrList/svrGrid").childCount > 0, 3000));
        Assert.Equal(new string[] { "svr1", "svr3" }, login.transform.Find("svrList/svrGrid").Cast<Transform>().Select(s => s.name).ToArray());

        click(login.transform, "svrBtn");
        click(login.transform, "svrList/svrGrid/svr3");
        Assert.Equal("Gamma", login.transform.Find("svrBtn/svrName").GetComponent<UILabel>().text);
        Assert.Null(Boot.Run("type " + pathOf(login.transform) + "/account picker"));
        click(login.transform, "loginBtn");
        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI != null
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 3000));
        Assert.Equal(3, PlayerPrefs.GetInt("lastSvr", 0));
    }
}

/// <summary>
/// Mobile login, as the phone build has it: the preloading screen asks for the server list itself.
/// </summary>
public class PreloadingListRetryTests
{
    /// <summary>
    /// The list is asked of a listener that drops the connection once the message box is there.
    /// </summary>
    [Fact]
    public void AFailedListIsAskedForAgainWhenTheRetryIsConfirmed()
    {
        SharedGame.start(true);
        string svrUrl = GameResUpdateMan.instance.gameInfo.svrUrl;
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        GameResUpdateMan.instance.gameInfo.svrUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/svrlist";
        Task<TcpClient> asked = listener.AcceptTcpClientAsync();
        Assert.True(Boot.FramesUntil(() => asked.IsCompleted && MessageBoxManager.instance._box != null, 3000));
        asked.Result.Close();
        listener.Stop();
        MessageBox box = MessageBoxManager.instance._box;
        Assert.True(Boot.FramesUntil(() => box.transform.gameObject.activeInHierarchy, 300));

        GameResUpdateMan.instance.gameInfo.svrUrl = svrUrl;
        click(box.transform, "btn0");
        UILabel select = GameResUpdateMan.instance._preloadingUI.transform.Find("startObj/selectBtn").GetComponent<UILabel>();
        Assert.True(Boot.FramesUntil(() => select.text == "点击选区", 300));
    }
}

/// <summary>
/// Mobile login with a list whose every server needs a newer app than this one.
/// </summary>
public class EmptyPreloadingListTests
{
    [Fact]
    public void APreloadingListLeftEmptyShowsTheStartPanel()
    {
        SharedGame.start(true, "{\"uid\":20029,\"name\":\"Late\",\"sex\":1,\"coin\":0,\"diamond\":0,"
            + "\"servers\":[{\"sID\":1,\"sName\":\"Alpha\",\"state\":1,\"apkversion\":\"11.0.0.0\"}]}");
        Assert.True(Boot.FramesUntil(() => GameResUpdateMan.instance._preloadingUI != null, 3000));
        Transform preloading = GameResUpdateMan.instance._preloadingUI.transform;
        Assert.True(Boot.FramesUntil(() => preloading.Find("startObj/selectBtn").GetComponent<UILabel>().text == "点击选区", 3000));
        Assert.True(preloading.Find("startObj").gameObject.activeSelf);
        Assert.False(preloading.Find("loadingObj").gameObject.activeSelf);
    }
}
