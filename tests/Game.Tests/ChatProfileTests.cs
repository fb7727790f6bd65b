using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// The profiles a chat line leads to, with a world line another player said at the chat login: a game of
/// its own, booted in this class's process.
/// </summary>
public class ChatProfileTests
{
    const string player = "{\"uid\":20005,\"name\":\"Talker\",\"sex\":1,\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],"
        + "\"players\":[{\"uid\":10002,\"name\":\"Rook\",\"sex\":1,\"lv\":5,\"state\":1,\"desc\":\"Hold the line.\"}],"
        + "\"chatLines\":[{\"uid\":10002,\"channel\":0,\"content\":\"Anyone up for a 5v5?\"},{\"uid\":10002,\"channel\":1,\"content\":\"Good game yesterday.\"}]}";

    static string playerName(string window)
    {
        Transform tf = GameObject.Find("UI/" + window + "(Clone)")?.transform;
        return tf != null && tf.gameObject.activeInHierarchy ? tf.Find("mainPage/mainObj/playerName").GetComponent<UILabel>().text : null;
    }

    /// <summary>
    /// A line's face opens the speaker's profile; a whisper from it opens his private channel, where his
    /// tip's look button opens his profile again, as the other player's.
    /// </summary>
    [Fact]
    public void ALinesFaceOpensTheSpeakersProfileAndTheTipsLookButtonOpensItAgain()
    {
        start(false, player);
        toMainScreen();
        ChatUIMain chat = UIManager.instance.chatUIMain;
        click(UIManager.instance.mainUI.transform, "btn0");
        click(chat.transform, "chatObj/tabs/tab0");
        Transform table = chat.transform.Find("chatObj/chatView/middleView/middleViewTable");
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (row = rowNamed(table, "word", "Anyone up for a 5v5?")) != null, 300));
        click(row, "face");
        Assert.True(Boot.FramesUntil(() => playerName("pre_ui_role_information") == "Rook", 300));

        click(GameObject.Find("UI/pre_ui_role_information(Clone)").transform, "mainPage/mainObj/checkFrame/whisperBtn");
        Transform contact = null;
        Assert.True(Boot.FramesUntil(() => (contact = rowNamed(chat.transform.Find("chatObj/privateObj/playerGrid"), "Name", "Rook")) != null, 300));
        UICamera.Click(contact.gameObject);
        Transform tip = chat.transform.Find("chatObj/pre_ui_chat_tip");
        Assert.True(Boot.FramesUntil(() => tip.gameObject.activeInHierarchy, 100));
        click(tip, "btnGrid/checkBtn");
        Assert.True(Boot.FramesUntil(() => playerName("pre_ui_main_look_other") == "Rook", 300));
        Assert.Equal("ID:10002", GameObject.Find("UI/pre_ui_main_look_other(Clone)").transform.Find("mainPage/mainObj/playerID").GetComponent<UILabel>().text);
    }
}
