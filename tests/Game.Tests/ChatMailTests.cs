/*
 * UI tests drive the shared game's chat, friend and mail screens through Boot.Run commands (click,
 * type, submit) and then poll frames with Boot.FramesUntil until the expected labels, rows or
 * windows appear. Every test starts from the main screen via SharedGame.toMainScreen, directly or
 * through openChatTab. All tests share the one server-side PlayerFile, so fixtures are added only
 * when missing, and the settings, heartbeat and mute tests put back what they change before
 * returning. Each Boot.Run call is asserted to return null, which the tests treat as the command
 * having run.
 */
using UnityEngine;
using Xunit;
using static SharedGame;

public class ChatMailTests
{
    static void addPlayer(uint uid, string name, int state)
    {
        // Adds a followed player to the shared server file; a uid that findPlayer already knows is
        // left as it is, so repeated calls across tests add nothing twice.
        PlayerFile p = SharedGame.server.player;
        if (p.findPlayer(uid) != null)
        {
            return;
        }
        PlayerFile.OtherPlayer o = new PlayerFile.OtherPlayer();
        o.uid = uid;
        o.name = name;
        o.state = state;
        p.players.Add(o);
        p.follows.Add(uid);
    }

    /// <summary>
    /// A mail with coins and diamonds attached, added once to the shared player.
    /// </summary>
    static void addMail(PlayerFile p)
    {
        // The check on id 901 keeps a second call from duplicating the mail and its two
        // attachments, which the coin and diamond test would otherwise count twice.
        if (!p.mails.Exists(m => m.id == 901))
        {
            PlayerFile.Mail mail = new PlayerFile.Mail();
            mail.id = 901;
            mail.sender = "System";
            mail.title = "Supplies";
            mail.content = "For the road.";
            mail.time = 1765000000;
            p.mails.Add(mail);
            // The nums 500 and 20 are the amounts
            // AMailIsReadAndItsCoinsAndDiamondsTakenAndTheRedDotGoes expects the coin and diamond
            // counts to rise by.
            p.mailAttachs.Add(new PlayerFile.MailAttach { mailId = 901, type = 11, num = 500 });
            p.mailAttachs.Add(new PlayerFile.MailAttach { mailId = 901, type = 1, num = 20 });
        }
    }

    /// <summary>
    /// Opens the main chat from the main screen on the tab; the chat window's path.
    /// </summary>
    static string openChatTab(int tab)
    {
        SharedGame.toMainScreen();
        // The path is read from the ChatUIMain instance before anything is clicked, so the
        // returned string can prefix later click and type commands on the chat window.
        string window = pathOf(UIManager.instance.chatUIMain.transform);
        // btn0 on the main UI is the button these tests use to open the chat window.
        Assert.Null(Boot.Run("click " + pathOf(UIManager.instance.mainUI.transform) + "/btn0"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/tabs/tab" + tab));
        return window;
    }

    [Fact]
    public void ALineSaidInTheWorldAndTeamChannelsShowsInTheChannelAndTheMiniChat()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // The word is added only if absent, because the shared player's list persists across
        // tests.
        if (!p.illegalWords.Contains("cheat"))
        {
            p.illegalWords.Add("cheat");
        }
        ChatUIMain chat = UIManager.instance.chatUIMain;
        string window = pathOf(chat.transform);
        Transform table = chat.transform.Find("chatObj/chatView/middleView/middleViewTable");

        Assert.Null(Boot.Run("click " + pathOf(UIManager.instance.mainUI.transform) + "/btn0"));
        Assert.True(Boot.FramesUntil(() => chat.transform.Find("chatObj").gameObject.activeInHierarchy, 100));
        Assert.Null(Boot.Run("click " + window + "/chatObj/tabs/tab0"));
        // After picking the world tab, the test lets at least 3.5 s of Time.time pass, with a cap
        // of 3000 frames, before typing the first line.
        float start = Time.time;
        Assert.True(Boot.FramesUntil(() => Time.time >= start + 3.5f, 3000));
        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input Hello tankers"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/bottom/sendBtn"));
        Assert.True(Boot.FramesUntil(() => rowNamed(table, "word", "Hello tankers") != null, 300));
        // The row's name label must show "Steel", the shared game's own player, and the input must
        // be emptied after a successful send.
        Assert.Equal("Steel", rowNamed(table, "word", "Hello tankers").Find("name").GetComponent<UILabel>().text);
        Assert.Equal(string.Empty, chat.transform.Find("chatObj/bottom/input").GetComponent<UIInput>().value);

        // Sending with the input now empty must give the "Type something first" tip instead of a
        // row.
        Assert.Null(Boot.Run("click " + window + "/chatObj/bottom/sendBtn"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"Type something first\""), 100));

        // tab1 is the team channel here; the world line "Hello tankers" must then be gone from the
        // table, since the table shows only the selected channel's lines.
        Assert.Null(Boot.Run("click " + window + "/chatObj/tabs/tab1"));
        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input Flank left"));
        Assert.Null(Boot.Run("submit " + window + "/chatObj/bottom/input"));
        Assert.True(Boot.FramesUntil(() => rowNamed(table, "word", "Flank left") != null, 300));
        Assert.Null(rowNamed(table, "word", "Hello tankers"));

        // "cheat" is in illegalWords, so this line is answered with a message box and never
        // reaches the table.
        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input you cheat"));
        Assert.Null(Boot.Run("submit " + window + "/chatObj/bottom/input"));
        GameObject box = null;
        Assert.True(Boot.FramesUntil(() => (box = GameObject.Find("UI/pre_ui_message_box(Clone)")) != null
            && box.activeInHierarchy && box.transform.Find("mes").GetComponent<UILabel>().text == "Words that are not allowed", 300));
        Assert.Null(rowNamed(table, "word", "you cheat"));
        // The box is dismissed through its btn0; the last wait checks it really went inactive.
        Assert.Null(Boot.Run("click " + pathOf(box.transform) + "/btn0"));

        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
        Transform mini = chat.transform.Find("minichat/middleView/middleViewTable");
        // With the main chat closed, the mini chat must still show the world line sent earlier.
        Assert.True(Boot.FramesUntil(() => mini.gameObject.activeInHierarchy && rowNamed(mini, "word", "Hello tankers") != null, 100));
        Assert.True(Boot.FramesUntil(() => !box.activeInHierarchy, 100));
    }

    [Fact]
    public void AMutedPlayersLineGetsATipWithTheMutesEnd()
    {
        string window = openChatTab(1);
        PlayerFile p = SharedGame.server.player;
        // A silenceEnd in the future mutes the player; the assertion matches only the start of the
        // tip, so the rest of the shown end time is not checked.
        p.silenceEnd = 1900000000;
        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input Hold fire"));
        Assert.Null(Boot.Run("submit " + window + "/chatObj/bottom/input"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"Muted until 2030-3-"), 300));
        // Set back to 0 so later tests on the shared player can chat.
        p.silenceEnd = 0;
        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
    }

    [Fact]
    public void TheChatsMailTabShowsAnIconPerMail()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        addMail(p);
        string window = openChatTab(4);
        Transform chat = UIManager.instance.chatUIMain.transform;
        Transform grid = chat.Find("chatObj/mailObj/mailView/mailGrid");
        MailUI ui = null;
        // The grid must hold one child per mail in the shared file, including one named icon100,
        // and opening the mail tab must also bring up an active MailUI.
        Assert.True(Boot.FramesUntil(() => grid.childCount == p.mails.Count && grid.Find("icon100") != null
            && (ui = Object.FindObjectOfType<MailUI>()) != null && ui.gameObject.activeInHierarchy, 300));
        // isNull stays hidden because the player has at least the mail added above.
        Assert.False(chat.Find("chatObj/mailObj/mailView/isNull").gameObject.activeSelf);

        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/closeBtn"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy && !chat.Find("chatObj").gameObject.activeSelf, 300));
    }

    [Fact]
    public void TheChatSettingsWindowTicksAChannelOffAndOnAgain()
    {
        SharedGame.toMainScreen();
        ChatUIMain chat = UIManager.instance.chatUIMain;
        string window = pathOf(chat.transform);
        Assert.Null(Boot.Run("click " + pathOf(UIManager.instance.mainUI.transform) + "/btn0"));
        Assert.True(Boot.FramesUntil(() => chat.transform.Find("chatObj").gameObject.activeInHierarchy, 100));
        Assert.Null(Boot.Run("click " + window + "/chatObj/settingBtn"));
        ChatSetting ui = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<ChatSetting>()) != null && ui.gameObject.activeInHierarchy, 300));
        GameObject mark = ui.transform.Find("Container/teamChannel/click").gameObject;
        // The team channel's tick mark is expected to start on.
        Assert.True(mark.activeSelf);

        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/Container/teamChannel"));
        // One click flips both the mark and the static ChatSetting.TEAMCHANNEL, while UNIONCHANNEL
        // is left on and a "Settings saved" tip appears.
        Assert.False(mark.activeSelf);
        Assert.False(ChatSetting.TEAMCHANNEL);
        Assert.True(ChatSetting.UNIONCHANNEL);
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"Settings saved\""), 100));
        // Clicking again turns the channel back on, so the static setting does not stay off for
        // later tests.
        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/Container/teamChannel"));
        Assert.True(mark.activeSelf);
        Assert.True(ChatSetting.TEAMCHANNEL);

        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/closeBtn"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy && !chat.transform.Find("chatObj").gameObject.activeSelf
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    [Fact]
    public void FiveUnansweredChatHeartbeatsLogInToTheChatServerAgain()
    {
        SharedGame.toMainScreen();
        bool relogin = false;
        // The send callback sees every outgoing proto; |= keeps relogin true once a 62 has gone
        // out, even if other protos follow.
        NetManager.HandlAllProtoDelegate sent = (id, data, proto) => relogin |= id == 62;
        Handlers.HandleDelegate answer = Handlers.handlers[61];
        // Swapping handler 61 for a no-op drops the heartbeat answers, so every heartbeat goes
        // unanswered until the handler is put back.
        Handlers.handlers[61] = (link, msg) => { };
        NetManager.instance.addAllSendCalBack(sent);
        try
        {
            // A heartbeat goes every 5 s, so the fifth one unanswered is 25 s on.
            Assert.True(Boot.FramesUntil(() => relogin, 30 * 30));
        }
        finally
        {
            // Restored in finally so a failed wait still leaves heartbeat handling and the send
            // callback list as the other tests expect them.
            Handlers.handlers[61] = answer;
            NetManager.instance.removeAllSendCalBack(sent);
        }
    }

    [Fact]
    public void AWhisperFromAFriendsProfileOpensThePrivateChannelWithHim()
    {
        SharedGame.toMainScreen();
        // Gunner is followed with state 1, so he appears in the friend list opened by btn1.
        addPlayer(41101, "Gunner", 1);
        ChatUIMain chat = UIManager.instance.chatUIMain;
        string window = pathOf(chat.transform);

        Assert.Null(Boot.Run("click " + pathOf(UIManager.instance.mainUI.transform) + "/btn1"));
        NewFriendUI friends = null;
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (friends = Object.FindObjectOfType<NewFriendUI>()) != null
            && (row = rowNamed(friends.transform.Find("Scroll View/Grid"), "fName", "Gunner")) != null, 300));
        // Clicking the friend's row opens his RoleInfoUI; the wait checks its name label to be
        // sure it is his profile.
        Assert.Null(Boot.Run("click " + pathOf(row)));
        RoleInfoUI profile = null;
        Assert.True(Boot.FramesUntil(() => (profile = Object.FindObjectOfType<RoleInfoUI>()) != null
            && profile.transform.Find("mainPage/mainObj/playerName").GetComponent<UILabel>().text == "Gunner", 300));
        Assert.Null(Boot.Run("click " + pathOf(profile.transform) + "/mainPage/mainObj/checkFrame/whisperBtn"));
        // The whisper button must open the chat window on its private part with the input bar
        // shown.
        Assert.True(Boot.FramesUntil(() => chat.transform.Find("chatObj/privateObj").gameObject.activeInHierarchy
            && chat.transform.Find("chatObj/bottom").gameObject.activeInHierarchy, 300));

        Assert.Null(Boot.Run("type " + window + "/chatObj/bottom/input Ready when you are"));
        Assert.Null(Boot.Run("click " + window + "/chatObj/bottom/sendBtn"));
        Transform table = chat.transform.Find("chatObj/chatView/middleView/middleViewTable");
        // After sending, the line shows in the table and Gunner appears in the private channel's
        // player grid.
        Assert.True(Boot.FramesUntil(() => rowNamed(table, "word", "Ready when you are") != null
            && rowNamed(chat.transform.Find("chatObj/privateObj/playerGrid"), "Name", "Gunner") != null, 300));

        Assert.Null(Boot.Run("click " + window + "/chatObj/closeBtn"));
        // Closing the chat must also leave the profile and friend windows inactive and the main UI
        // active.
        Assert.True(Boot.FramesUntil(() => !chat.transform.Find("chatObj").gameObject.activeSelf
            && !profile.gameObject.activeInHierarchy && !friends.gameObject.activeInHierarchy
            && UIManager.instance.mainUI.gameObject.activeInHierarchy, 300));
    }

    [Fact]
    public void AMailIsReadAndItsCoinsAndDiamondsTakenAndTheRedDotGoes()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        addMail(p);
        // Balances are read before taking the attachments so the expected labels are relative,
        // whatever earlier tests left.
        uint coin = p.coin;
        uint diamond = p.diamond;
        Transform main = UIManager.instance.mainUI.transform;
        GameObject dot = main.Find("rightTop/grid/btn22/Tip").gameObject;
        // Waits up to 600 frames for the red dot on btn22 to show that there is mail to deal with.
        Assert.True(Boot.FramesUntil(() => dot.activeSelf, 600));

        Assert.Null(Boot.Run("click " + pathOf(main) + "/rightTop/grid/btn22"));
        MailUI ui = null;
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (ui = Object.FindObjectOfType<MailUI>()) != null && ui.gameObject.activeInHierarchy
            && (row = rowNamed(ui.transform.Find("mailView/mailGrid"), "title", "Supplies")) != null, 300));
        // Before opening, the row's unread and attach markers must both be on.
        Assert.True(row.Find("unread").gameObject.activeSelf);
        Assert.True(row.Find("attach").gameObject.activeSelf);
        Assert.Null(Boot.Run("click " + pathOf(row)));
        Transform detail = ui.transform.Find("detail");
        Assert.True(Boot.FramesUntil(() => detail.gameObject.activeSelf
            && detail.Find("content").GetComponent<UILabel>().text == "For the road.", 300));
        Assert.False(row.Find("unread").gameObject.activeSelf);
        // Opening the mail turns off its unread marker and sets read on the server's copy.
        Assert.True(p.mails.Find(m => m.id == 901).read);

        Assert.Null(Boot.Run("click " + pathOf(detail) + "/getAttachBtn"));
        // Both top bar labels must show the old balances plus 500 coins and 20 diamonds before the
        // remaining checks run.
        Assert.True(Boot.FramesUntil(() => main.Find("rightTop/GoldDiamond/`coin/coinCount").GetComponent<UILabel>().text == (coin + 500).ToString()
            && main.Find("rightTop/GoldDiamond/`diamond/diamondCount").GetComponent<UILabel>().text == (diamond + 20).ToString(), 300));
        Assert.Equal(coin + 500, p.coin);
        Assert.False(detail.Find("getAttachBtn").gameObject.activeSelf);
        Assert.False(row.Find("attach").gameObject.activeSelf);
        // With the mail read and its attachments taken, the red dot must go out.
        Assert.True(Boot.FramesUntil(() => !dot.activeSelf, 300));

        Assert.Null(Boot.Run("click " + pathOf(ui.transform) + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => !ui.gameObject.activeInHierarchy && main.gameObject.activeInHierarchy, 300));
    }
}
