/*
 * End-to-end tests of the main screen in the running game, covering its player info, role and tank
 * models, chest strip, mail dot, music settings, daily sign-in and activation codes. Commands go
 * through Boot with paths built from the main UI, and the expected values come from the shared
 * server's PlayerFile and from GameData's config, so they follow the data instead of being fixed
 * in the tests. State the tests change, such as read flags on mail, the music volume and added
 * sign-in days or codes, stays on the shared player; the mail test restores the read flags it
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static SharedGame;

public class MainScreenTests
{
    static string main
    {
        get { return pathOf(UIManager.instance.mainUI.transform); }
    }

    /// <summary>
    /// Polls up to 300 frames for an active instance of T, assigned inside the lambda, and returns
    /// it for the test to use.
    /// </summary>
    static T waitWindow<T>() where T : Component
    {
        T window = null;
        Assert.True(Boot.FramesUntil(() => (window = UnityEngine.Object.FindObjectOfType<T>()) != null
            && window.gameObject.activeInHierarchy, 300));
        return window;
    }

    static string label(Transform tf, string path)
    {
        return tf.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheMainScreenShowsThePlayersRanksRoleTankAndChestsAndTheMailDotFollowsTheUnreadPoll()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Transform ui = UIManager.instance.mainUI.transform;
        Assert.True(Boot.FramesUntil(() => label(ui, "leftTop/baseInfo/userName") == p.name, 100));
        // The rank label must match the military rank config for the player's score, and the
        // technical rank name the config for star 0.
        Assert.Equal(GameData.itn.cfg.getMilitaryRankConfigByScore((int)p.score).rank, label(ui, "leftTop/baseInfo/lv/lv"));
        Assert.Equal(GameData.itn.cfg.getTechnicalRankConfigByStar(0).name, label(ui, "leftTop/baseInfo/technicalRank/name"));
        // guide 2 is done in the player file: the buttons it holds back are shown
        Assert.True(ui.Find("btn1").gameObject.activeSelf);
        Assert.True(ui.Find("rightTop/grid/btn22").gameObject.activeSelf);
        Assert.False(ui.Find("btn11/lockSp").gameObject.activeSelf);

        // the role of the player's sex and the tank MainUI shows (tank 1), its hull model
        string role = "roleObj/roleObj/model_role_" + (p.sex == 1 ? 1 : 2) + "(Clone)";
        // The tank shown is built as a clone, so the test checks that the first child's name
        // starts with the hull prefix and the first tankMdole entry of tank 1.
        string hull = "model_tank_cheshen" + GameData.itn.cfg.getTankConfigByID(1).tankMdole[0];
        Transform tank = ui.Find("roleObj/tankObj");
        Assert.True(Boot.FramesUntil(() => ui.Find(role) != null && tank.childCount > 0 && tank.GetChild(0).name.StartsWith(hull), 100));

        // the chest strip: a slot for each research index, full where the server holds a box
        Transform strip = ui.Find("leftBottom/baoxiangUi/grid");
        Assert.True(Boot.FramesUntil(() => strip.Find("item(Clone)") != null, 100));
        int slot = 0;
        // Only active slots are counted, numbered from 1. Slot n must show its chest exactly when
        // research holds a box with index n, and exactly 4 slots must be active.
        for (int i = 0; i < strip.childCount; i++)
        {
            Transform item = strip.GetChild(i);
            if (item.gameObject.activeSelf)
            {
                slot++;
                Assert.Equal(p.box.research.Exists(b => b.index == slot), item.Find("baoxiang").gameObject.activeSelf);
            }
        }
        Assert.Equal(4, slot);

        // the red dot shows while the 5-second poll counts unread mail
        GameObject dot = ui.Find("rightTop/grid/btn22/Tip").gameObject;
        // Every unread mail is marked read so the dot goes out. A new mail is unread by default,
        // so the dot comes back; once it is read, the dot goes out again. The mail is then removed
        // and the earlier unread flags restored for the mail tests.
        List<PlayerFile.Mail> unread = p.mails.FindAll(m => !m.read);
        unread.ForEach(m => m.read = true);
        Assert.True(Boot.FramesUntil(() => !dot.activeSelf, 400));
        PlayerFile.Mail mail = new PlayerFile.Mail();
        mail.id = 11001;
        mail.title = "Poll";
        p.mails.Add(mail);
        Assert.True(Boot.FramesUntil(() => dot.activeSelf, 400));
        mail.read = true;
        Assert.True(Boot.FramesUntil(() => !dot.activeSelf, 400));
        p.mails.Remove(mail);
        unread.ForEach(m => m.read = false);
    }

    [Fact]
    public void SettingsMuteTheMusicAndBringItBackSavedAndApplied()
    {
        SharedGame.toMainScreen();
        Assert.Null(Boot.Run("click " + main + "/btn23"));
        UISetGameConfig set = waitWindow<UISetGameConfig>();
        string toggle = pathOf(set.transform) + "/musicSet/blackMusic/Toggle";
        SoundController sound = SoundController.instance;
        // If the music is already muted, it is turned on first, so the drags below change a live
        // volume.
        if (sound.bgVolum == 0)
        {
            Assert.Null(Boot.Run("click " + toggle));
        }
        // the bar follows the finger, held above 0; the volume dragged to is kept for after a mute
        string bar = pathOf(set.transform) + "/musicSet/blackMusic/Bar/bot";
        // Dragging far down holds the remembered volume at 0.01, not 0; from there, a drag of 150
        // lands at 0.51.
        Assert.Null(Boot.Run("drag " + bar + " -300 0 1"));
        Assert.Equal(0.01f, set.LastbgVolum);
        Assert.Null(Boot.Run("drag " + bar + " 150 0 1"));
        Assert.Equal(0.51f, sound.bgVolum, 3);

        // the row's toggle that is on shows its mark, the other's is hidden
        string row = "Label \"Music\"\n        Toggle\n          clo";
        // Muting sets 0 in every place: the volume, the saved "sound_bg" pref, the audio source
        // and the slider. The second click takes the kept 0.51 back into the volume and the pref.
        Assert.Null(Boot.Run("click " + toggle));
        Assert.Equal(0f, sound.bgVolum);
        Assert.Contains(row + " [off]\n          open\n", Boot.Screen());
        Assert.Equal(0f, PlayerPrefs.GetFloat("sound_bg", -1));
        Assert.Equal(0f, sound._bgSource.volume);
        Assert.Equal(0f, set.transform.Find("musicSet/blackMusic/Bar").GetComponent<UISlider>().value);

        Assert.Null(Boot.Run("click " + toggle));
        Assert.Equal(0.51f, set.LastbgVolum, 3);
        Assert.Contains(row + "\n          open [on]\n", Boot.Screen());
        Assert.Equal(set.LastbgVolum, sound.bgVolum);
        Assert.Equal(sound.bgVolum, PlayerPrefs.GetFloat("sound_bg", -1));
        Assert.True(sound._bgSource.volume > 0);

        Assert.Null(Boot.Run("click " + pathOf(set.transform) + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => set == null || !set.gameObject.activeInHierarchy, 30));
    }

    [Fact]
    public void SigningInMarksTodayOnceWithItsRewardAndTheButtonThenRefuses()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        // Today's day of the month must not yet be signed, so the test can pass only once per day
        // on the shared player.
        int today = DateTime.Now.Day;
        Assert.DoesNotContain(today, p.signIn.days);
        // seven other days signed this month, and the 7-day reward (id 2) taken before the 3-day one
        p.signIn.days.AddRange(Enumerable.Range(1, 8).Where(d => d != today).Take(7));
        p.signIn.acc = 2;
        int signed = p.signIn.days.Count;
        // The first reward entry of today's config: type 1 adds its third value to diamonds and
        // type 11 to coins, so [11, x, 300] means 300 more coins and no change to diamonds.
        int[] reward = GameData.itn.cfg.getDailySignInAwardConfigByid(today).reward[0];
        uint diamond = p.diamond + (uint)(reward[0] == 1 ? reward[2] : 0);
        uint coin = p.coin + (uint)(reward[0] == 11 ? reward[2] : 0);

        Assert.Null(Boot.Run("click " + main + "/btn7"));
        SigninAwardUI signin = waitWindow<SigninAwardUI>();
        Transform tf = signin.transform;
        Assert.True(Boot.FramesUntil(() => label(tf, "label/signINCountLabel") == signed.ToString(), 100));
        Assert.False(tf.Find("signinBtn/cg").gameObject.activeSelf);
        // the 3-day reward can still be claimed
        Assert.Null(Boot.Run("click " + pathOf(tf) + "/rightScroll/Grid/AccumulateSignPre(Clone)#0/btn"));
        Assert.False(tf.Find("awardPanel/lingquBtn/cg").gameObject.activeSelf);
        Assert.Null(Boot.Run("click " + pathOf(tf) + "/awardPanel/shieldBtn"));

        Assert.Null(Boot.Run("click " + pathOf(tf) + "/signinBtn"));
        Assert.True(Boot.FramesUntil(() => label(tf, "label/signINCountLabel") == (signed + 1).ToString(), 100));
        Assert.Contains(today, p.signIn.days);
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"操作成功\""), 100));
        // The left grid has one cell per day, so child today - 1 is today's cell, with its signed
        // mark now shown.
        Assert.True(tf.Find("leftScroll/Grid").GetChild(today - 1).Find("haveSignin").gameObject.activeSelf);
        Assert.True(tf.Find("signinBtn/cg").gameObject.activeSelf);
        // the day's reward, on the main screen too
        Transform mainUI = UIManager.instance.mainUI.transform;
        Assert.True(Boot.FramesUntil(() => label(mainUI, "rightTop/GoldDiamond/`diamond/diamondCount") == diamond.ToString()
            && label(mainUI, "rightTop/GoldDiamond/`coin/coinCount") == coin.ToString(), 100));

        // A second sign-in must change nothing: after 10 frames the count is still the one-day
        // increase.
        Assert.Null(Boot.Run("click " + pathOf(tf) + "/signinBtn"));
        Boot.Frames(10);
        Assert.Equal(signed + 1, p.signIn.days.Count);

        Assert.Null(Boot.Run("click " + pathOf(tf) + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => signin == null || !signin.gameObject.activeInHierarchy, 30));
    }

    [Fact]
    public void AWrongActivationCodeIsRefusedAndAGoodOneGivesItsDiamonds()
    {
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Assert.Null(Boot.Run("click " + main + "/btn8"));
        GameObject share = null;
        Assert.True(Boot.FramesUntil(() => (share = GameObject.Find("UI/pre_ui_share_ui(Clone)")) != null, 300));
        string window = pathOf(share.transform);
        // The share window's banner text must come from common config 54.
        Assert.Equal(GameData.itn.cfg.getCommonConfig(54).p4, label(share.transform, "content1/Sprite/banMes"));

        Assert.Null(Boot.Run("click " + window + "/tabObj/tab1"));
        Assert.True(share.transform.Find("content1").gameObject.activeSelf);
        Assert.Null(Boot.Run("type " + window + "/content1/c1CodeInput NOSUCHCODE"));
        Assert.Null(Boot.Run("click " + window + "/content1/c1getBtn"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"无效激活码\""), 100));

        // The code is added to the server's list with 50 diamonds. Using it marks it used and
        // raises the diamond label by 50; a second use only shows a tip.
        PlayerFile.ActiveCode code = new PlayerFile.ActiveCode();
        code.code = "MAINTEST50";
        code.kind = 11001;
        code.diamond = 50;
        p.activeCodes.Add(code);
        uint diamond = p.diamond + code.diamond;
        Assert.Null(Boot.Run("type " + window + "/content1/c1CodeInput MAINTEST50"));
        Assert.Null(Boot.Run("click " + window + "/content1/c1getBtn"));
        Transform mainUI = UIManager.instance.mainUI.transform;
        Assert.True(Boot.FramesUntil(() => label(mainUI, "rightTop/GoldDiamond/`diamond/diamondCount") == diamond.ToString(), 100));
        Assert.True(code.used);

        Assert.Null(Boot.Run("click " + window + "/content1/c1getBtn"));
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("\"该激活码用过了\""), 100));

        Assert.Null(Boot.Run("click " + window + "/closeBtn"));
        Assert.True(Boot.FramesUntil(() => share == null || !share.activeInHierarchy, 30));
    }
}
