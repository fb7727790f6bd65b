using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// The chests of a player file of its own: a wooden chest researched, a time chest and a star chest
/// waiting. A game of its own, booted in this class's process.
/// </summary>
public class ChestRuleTests
{
    const string player = "{\"uid\":20025,\"name\":\"Crate\",\"sex\":1,\"coin\":1000,\"diamond\":10,"
        + "\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}],\"equips\":[{\"equipId\":1,\"lv\":1,\"exp\":5}],"
        + "\"box\":{\"research\":[{\"index\":1,\"id\":5,\"finishTime\":1,\"researching\":true}],"
        + "\"timeBoxCount\":1,\"starBoxCount\":1,\"star\":10,\"needStar\":10}}";

    static Transform strip
    {
        get { return UIManager.instance.mainUI.transform.Find("leftBottom/baoxiangUi"); }
    }

    static Transform researched
    {
        get { return strip.Find("grid").Cast<Transform>().FirstOrDefault(s => s.Find("baoxiang/yijingjiesuo").gameObject.activeInHierarchy); }
    }

    static Transform window
    {
        get { return UIManager.instance.mainUI.transform.Find("baoxiangtMesageModel"); }
    }

    /// <summary>
    /// Opens the chest whose icon is under box, turns its cards once they and its coins have come, and
    /// closes it: the cards' names.
    /// </summary>
    static List<string> open(Transform box, int cards, int coins)
    {
        string coin = (SharedGame.server.player.coin + coins).ToString();
        click(box, "baoxiang/icon");
        Assert.True(Boot.FramesUntil(() => window.gameObject.activeInHierarchy
            && window.Find("stateChange/yijingjiesuo/cont").GetComponent<UILabel>().text == cards.ToString()
            && UIManager.instance.mainUI.transform.Find("rightTop/GoldDiamond/`coin/coinCount").GetComponent<UILabel>().text == coin, 300));
        for (int i = 0; i <= cards; i++)
        {
            click(window, "ion");
            Boot.Frames(40);
        }
        Assert.True(Boot.FramesUntil(() => window.Find("gainTip").gameObject.activeSelf, 100));
        List<string> names = window.Find("grid").Cast<Transform>().Select(c => c.Find("lastShow/name2").GetComponent<UILabel>().text).ToList();
        Boot.Frames(60);
        click(window, "ion");
        Assert.True(Boot.FramesUntil(() => !window.gameObject.activeInHierarchy, 100));
        return names;
    }

    /// <summary>
    /// A chest deals the number of cards its window shows, numberRate: the wooden chest's row gives one
    /// piece of equipment (equipCount of equipOut) and its coins, the time chest's a part too. A time
    /// chest opened leaves the next one's time running on the strip, a star chest the day's end; when
    /// they come the chests are there again.
    /// </summary>
    [Fact]
    public void AChestDealsItsRowsCardsAndTheTimeAndStarChestsComeAgain()
    {
        SharedGame.start(false, player);
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Assert.True(Boot.FramesUntil(() => researched != null, 300));

        Assert.Equal(new List<string> { "Light shell", "金币" }, open(researched, 2, 50));
        Assert.Equal(6, p.equips.Find(e => e.equipId == 1).exp);

        Assert.Equal(new List<string> { "Light shell", "Steel part", "金币" }, open(strip.Find("timeBox"), 3, 100));
        Transform time = strip.Find("timeBox/baoxiang/zhengzaijiesuo");
        Assert.True(Boot.FramesUntil(() => time.gameObject.activeInHierarchy, 100));
        Assert.InRange(p.box.timeBoxNextTime - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 4 * 3600 - 60, 4 * 3600);
        Assert.StartsWith("3小时", time.Find("time").GetComponent<UILabel>().text);

        p.box.timeBoxNextTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Assert.True(Boot.FramesUntil(() => strip.Find("timeBox/baoxiang/yijingjiesuo").gameObject.activeInHierarchy, 300));
        Assert.Equal(1, p.box.timeBoxCount);

        // The star chest of the day opened, the strip counts down to the day's end; then it is there
        // again.
        open(strip.Find("scoreBox"), 3, 100);
        Assert.True(Boot.FramesUntil(() => strip.Find("scoreBox/noBaoxiang").gameObject.activeInHierarchy, 100));
        Assert.Equal((uint)new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds(), p.box.starBoxNextTime);
        p.box.starBoxNextTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Assert.True(Boot.FramesUntil(() => strip.Find("scoreBox/baoxiang/weijiesuo").gameObject.activeInHierarchy, 300));
        Assert.Equal("0 / 10", strip.Find("scoreBox/baoxiang/weijiesuo/time").GetComponent<UILabel>().text);
    }
}
