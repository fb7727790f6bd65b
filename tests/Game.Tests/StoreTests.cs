using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static SharedGame;

/// <summary>
/// The main screen with the game's own part table, which UiTests replaces with one of its own. The
/// skin table is never loaded twice: the factory finds its skins by the rows' identity, across two
/// lookups of the table, of which a second load renews only one.
/// </summary>
public static class StoreGame
{
    public static void toMainScreen()
    {
        SharedGame.toMainScreen();
        string tables = Path.Combine(Application.streamingAssetsPath, "config.assetbundle");
        GameData.itn.cfg.initItemElementConfig(null, File.ReadAllBytes(Path.Combine(tables, "ItemElementConfig_bin.bytes")));
    }
}

public class StoreTests
{
    /// <summary>
    /// The active goods row whose name label reads name.
    /// </summary>
    static Transform row(StoreUI store, string name)
    {
        foreach (Transform r in store.transform.Find("Scroll View/Grid"))
        {
            if (r.gameObject.activeInHierarchy && r.Find("nameLabel").GetComponent<UILabel>().text == name)
            {
                return r;
            }
        }
        return null;
    }

    static StoreUI openStore()
    {
        StoreGame.toMainScreen();
        click(UIManager.instance.mainUI.transform, "btn3");
        StoreUI store = null;
        Assert.True(Boot.FramesUntil(() => (store = Object.FindObjectOfType<StoreUI>()) != null && store.isOpen, 300));
        click(store.transform, "top/togGrid/goodsItem4");
        Assert.True(Boot.FramesUntil(() => row(store, "Forest skin") != null, 300));
        return store;
    }

    static void closeStore(StoreUI store)
    {
        click(store.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !store.isOpen, 300));
    }

    [Fact]
    public void BuyingASkinTakesItsDiamondsAndTheRowShowsItOwned()
    {
        PlayerFile player = SharedGame.server.player;
        player.skins.RemoveAll(s => s.id == 102);
        StoreUI store = openStore();
        Assert.True(Boot.FramesUntil(() => row(store, "Forest skin").Find("optBtn/btn").gameObject.activeSelf, 300));
        uint diamonds = player.diamond;
        UILabel count = store.transform.Find("zhuanshiShuliang").GetComponent<UILabel>();
        Assert.Equal(diamonds.ToString(), count.text);

        click(row(store, "Forest skin"), "optBtn/btn");
        click(store.transform, "infoBox/duihuanBtn");

        Assert.True(Boot.FramesUntil(() => count.text == (diamonds - 300).ToString(), 300));
        Assert.True(Boot.FramesUntil(() => row(store, "Forest skin").Find("optBtn/haveBuy").gameObject.activeSelf, 300));
        Assert.False(row(store, "Forest skin").Find("optBtn/btn").gameObject.activeSelf);
        Assert.Equal(diamonds - 300, player.diamond);
        Assert.Contains(player.skins, s => s.id == 102 && s.endTime == 0 && s.use == 0);
        closeStore(store);
    }

    [Fact]
    public void AGoodsDearerThanTheDiamondsIsRefusedWithTheReminderAndNothingIsSent()
    {
        StoreUI store = openStore();
        PlayerFile player = SharedGame.server.player;
        uint diamonds = player.diamond;

        click(row(store, "Gold skin"), "optBtn/btn");
        click(store.transform, "infoBox/duihuanBtn");
        Boot.Frames(10);

        Assert.True(store.transform.Find("reminder").gameObject.activeSelf);
        Assert.Equal("您的货币不足哦，去获取一些吧", store.transform.Find("reminder/messageLabel").GetComponent<UILabel>().text);
        Assert.Equal(diamonds, player.diamond);
        Assert.DoesNotContain(player.skins, s => s.id == 103);
        click(store.transform, "reminder/shieldBtn");
        closeStore(store);
    }

    /// <summary>
    /// The store's use button sends 503 with its buy body, the row's id; the row's skin is not
    /// owned (its row offers it), so the server refuses and the code shows its tip.
    /// </summary>
    [Fact]
    public void TheStoresUseOfASkinNotOwnedIsRefusedWithTheCodesTip()
    {
        PlayerFile player = SharedGame.server.player;
        player.skins.RemoveAll(s => s.id == 103);
        StoreUI store = openStore();
        Assert.True(Boot.FramesUntil(() => row(store, "Gold skin").Find("optBtn/btn").gameObject.activeSelf, 300));

        click(row(store, "Gold skin"), "optBtn/btn");
        click(store.transform, "infoBox/useBtn");

        Assert.True(Boot.FramesUntil(() => Boot.Run("screen").Contains("使用失败！"), 300));
        Assert.False(store.transform.Find("infoBox").gameObject.activeSelf);
        Assert.DoesNotContain(player.skins, s => s.id == 103);
        closeStore(store);
    }
}

public class BagTests
{
    static Transform child(Transform parent, string label, string labelPath)
    {
        foreach (Transform r in parent)
        {
            if (r.gameObject.activeInHierarchy && r.Find(labelPath).GetComponent<UILabel>().text == label)
            {
                return r;
            }
        }
        return null;
    }

    /// <summary>
    /// The bag's only way in is the store's bag button (StoreUI.cs:156), which the store shows for
    /// its type 3 only, a type none of its tabs picks: the bag is opened here as that button does.
    /// Five steel parts make the desert skin, which is then put on.
    /// </summary>
    [Fact]
    public void PartsMakeASkinThatIsThenPutOn()
    {
        StoreGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        player.skins.RemoveAll(s => s.id == 101);
        player.box.items.RemoveAll(i => i.id == 1);
        player.box.items.Add(new PlayerFile.BoxItem { id = 1, num = 7 });

        UIManager.instance.loadWindow("pre_ui_bag_ui", 4, null, null, true, true);
        BagUI bag = null;
        Assert.True(Boot.FramesUntil(() => (bag = Object.FindObjectOfType<BagUI>()) != null && bag.isOpen, 300));
        Transform make = bag.transform.Find("baoxiangPanel");
        Transform parts = make.Find("panelFirst/elementModel/Scroll ViewBase/baseElement");
        // The panel draws the parts it holds, then again when the parts' reply has come.
        Assert.True(Boot.FramesUntil(() => child(parts, "Steel part", "name") != null
            && child(parts, "Steel part", "name").Find("count").GetComponent<UILabel>().text == "7", 300));
        click(child(parts, "Steel part", "name"), "iconBtn");
        Transform element = bag.transform.Find("elementMessageModel");
        Assert.True(element.gameObject.activeSelf);
        Assert.Equal("Used for crafting", element.Find("message").GetComponent<UILabel>().text);
        Assert.Equal("From chests", element.Find("messageGet").GetComponent<UILabel>().text);
        click(element, "closetBtn");
        Assert.False(element.gameObject.activeSelf);

        click(make, "panelFirst/compoundModel/choiceSkinBtn");
        Transform choice = make.Find("panelSecond/choiceSkinModel/Scroll View/Grid");
        Boot.Frames(2);
        click(child(choice, "Desert skin", "name"), "choiceBtn");
        Boot.Frames(2);
        click(make, "panelFirst/compoundModel/compounBtn");

        Transform got = make.Find("panelSecond/getSkinModel");
        // The popup may still be up from a skin made in the factory, which the bag hears too.
        Assert.True(Boot.FramesUntil(() => player.skins.Exists(s => s.id == 101) && got.gameObject.activeInHierarchy, 300));
        Assert.Equal("Desert skin", got.Find("skin/name").GetComponent<UILabel>().text);
        Assert.Contains(player.skins, s => s.id == 101 && s.endTime == 0);
        Assert.Equal(2, player.box.items.Find(i => i.id == 1).num);
        Assert.True(Boot.FramesUntil(() => child(parts, "Steel part", "name").Find("count").GetComponent<UILabel>().text == "2", 300));

        click(got, "goEquipBtn");
        Transform grid = bag.transform.Find("Scroll View/Grid");
        Assert.True(Boot.FramesUntil(() => child(grid, "Desert skin", "nameLabel") != null, 300));
        click(child(grid, "Desert skin", "nameLabel"), "optBtn/equip");
        Assert.True(Boot.FramesUntil(() => child(grid, "Desert skin", "nameLabel").Find("optBtn/unEquip").gameObject.activeSelf, 300));
        Assert.Equal(1, player.skins.Find(s => s.id == 101).use);

        click(bag.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !bag.isOpen, 300));
    }
}

public class BagItemTests
{
    /// <summary>
    /// The profile's rename panel: name typed, the card used, the confirmation accepted.
    /// </summary>
    static void rename(Transform set, string name)
    {
        Assert.Null(Boot.Run("type " + pathOf(set) + "/Input " + name));
        click(set, "useCard");
        click(GameObject.Find("pre_ui_tip(Clone)").transform, "gameTipFrameHaveReturn/sure");
    }

    /// <summary>
    /// A rename card among the server's parts lies in the bag's items tab; using it closes the bag
    /// and opens the profile's rename panel with the cards held. The bag is opened as the store's
    /// bag button does (see BagTests). A rename spends a card; a name another player carries, or a
    /// rename the server holds no card for, is refused with its tip.
    /// </summary>
    [Fact]
    public void ARenameCardUsedFromTheBagOpensTheProfilesRenamePanelWhereARenameSpendsOne()
    {
        StoreGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        player.box.items.RemoveAll(i => i.id == 10);
        player.box.items.Add(new PlayerFile.BoxItem { id = 10, num = 2 });
        GameData.itn.mp.role.changeNameCard = 0;

        UIManager.instance.loadWindow("pre_ui_bag_ui", 4, null, null, true, true);
        BagUI bag = null;
        Assert.True(Boot.FramesUntil(() => (bag = Object.FindObjectOfType<BagUI>()) != null && bag.isOpen
            && GameData.itn.mp.role.changeNameCard == 2, 300));
        click(bag.transform, "top/togGrid/tog5");
        Transform card = bag.transform.Find("Scroll View/Grid").Cast<Transform>().First(r => r.gameObject.activeInHierarchy);
        Assert.Equal("Rename card", card.Find("nameLabel").GetComponent<UILabel>().text);
        Assert.Equal("2", card.Find("goodsCount").GetComponent<UILabel>().text);
        Assert.Equal("使用", card.Find("optBtn/equip/mes").GetComponent<UILabel>().text);

        click(card, "optBtn/equip");
        RoleInfoUI info = null;
        Assert.True(Boot.FramesUntil(() => (info = Object.FindObjectOfType<RoleInfoUI>()) != null && info.isOpen
            && info.transform.Find("mainPage/setPanel").gameObject.activeInHierarchy, 300));
        Assert.False(bag.isOpen);
        Transform set = info.transform.Find("mainPage/setPanel");
        Assert.Contains("2", set.Find("candCount/count").GetComponent<UILabel>().text);
        player.players.Add(new PlayerFile.OtherPlayer { uid = 40031, name = "Rook" });
        rename(set, "Rook");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("名字已被使用"), 300));
        rename(set, "Hunter");
        Assert.True(Boot.FramesUntil(() => set.Find("candCount/count").GetComponent<UILabel>().text.Contains("1"), 300));
        Assert.Equal("Hunter", player.name);
        Assert.Equal(1, player.box.items.Find(i => i.id == 10).num);
        player.box.items.RemoveAll(i => i.id == 10);
        rename(set, "Tanker");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("没有改名卡"), 300));
        Assert.Equal("Hunter", player.name);
        click(info.transform, "Anchor_TopRight/closeBtn");
        Assert.True(Boot.FramesUntil(() => !info.isOpen, 300));
        player.box.items.RemoveAll(i => i.id == 10);
    }

    /// <summary>
    /// A rename with no card held opens the store at its tab 4, which sells the card; a card bought
    /// there comes as a gain, and the rename then goes through.
    /// </summary>
    [Fact]
    public void ARenameWithNoCardOpensTheStoreWhereABoughtCardLetsItGoThrough()
    {
        StoreGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        player.box.items.RemoveAll(i => i.id == 10);
        GameData.itn.mp.role.changeNameCard = 0;
        uint diamonds = player.diamond;
        RoleInfoUI info = openProfile();
        click(info.transform, "mainPage/mainObj/setBtn");
        Transform set = info.transform.Find("mainPage/setPanel");
        rename(set, "Sapper");
        StoreUI store = null;
        Assert.True(Boot.FramesUntil(() => (store = Object.FindObjectOfType<StoreUI>()) != null && store.isOpen, 300));
        click(rowNamed(store.transform.Find("Scroll View/Grid"), "nameLabel", "Rename card"), "optBtn/btn");
        click(store.transform, "infoBox/duihuanBtn");
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.role.changeNameCard == 1, 300));
        Assert.Equal(diamonds - 100, player.diamond);
        click(store.transform, "closeBtn");
        rename(set, "Sapper");
        Assert.True(Boot.FramesUntil(() => player.name == "Sapper", 300));
        Assert.DoesNotContain(player.box.items, i => i.id == 10);
        click(info.transform, "Anchor_TopRight/closeBtn");
        Assert.True(Boot.FramesUntil(() => !info.isOpen, 300));
    }
}

public class ChestTests
{
    /// <summary>
    /// The chest strip's slot showing a chest, or null.
    /// </summary>
    static Transform slot(string state)
    {
        foreach (Transform s in UIManager.instance.mainUI.transform.Find("leftBottom/baoxiangUi/grid"))
        {
            if (s.gameObject.activeInHierarchy && s.Find("baoxiang").gameObject.activeSelf && s.Find("baoxiang/" + state).gameObject.activeSelf)
            {
                return s;
            }
        }
        return null;
    }

    /// <summary>
    /// A chest bought in the store lands on the main screen's strip; its research starts from its
    /// window, and once over the chest opens and its cards show what it gave. A waiting time chest
    /// opens the same way.
    /// </summary>
    [Fact]
    public void ABoughtChestIsResearchedThenOpenedForItsPartsAndCoinsAsIsATimeChest()
    {
        StoreGame.toMainScreen();
        PlayerFile player = SharedGame.server.player;
        player.box.research.Clear();
        uint coins = player.coin;
        click(UIManager.instance.mainUI.transform, "btn3");
        StoreUI store = null;
        Assert.True(Boot.FramesUntil(() => (store = Object.FindObjectOfType<StoreUI>()) != null && store.isOpen, 300));
        click(store.transform, "top/togGrid/goodsItem3");
        Transform row = null;
        Assert.True(Boot.FramesUntil(() => (row = store.transform.Find("Scroll View/Grid").Cast<Transform>().FirstOrDefault(
            r => r.gameObject.activeInHierarchy && r.Find("nameLabel").GetComponent<UILabel>().text == "Wooden chest")) != null, 300));
        click(row, "optBtn/btn");
        click(store.transform, "infoBox/duihuanBtn");
        click(store.transform, "closeBtn");

        Assert.True(Boot.FramesUntil(() => slot("weijiesuo") != null, 300));
        Assert.Single(player.box.research);
        click(slot("weijiesuo"), "baoxiang/icon");
        Transform window = UIManager.instance.mainUI.transform.Find("baoxiangtMesageModel");
        Assert.True(Boot.FramesUntil(() => window.gameObject.activeInHierarchy, 100));
        click(window, "stateChange/lijijiesuo/jiesuoBtn");
        Assert.True(Boot.FramesUntil(() => player.box.research[0].researching, 100));

        Assert.True(Boot.FramesUntil(() => slot("yijingjiesuo") != null, 300));
        player.box.timeBoxCount = 1;
        click(slot("yijingjiesuo"), "baoxiang/icon");
        Assert.True(Boot.FramesUntil(() => window.gameObject.activeInHierarchy
            && window.Find("stateChange/yijingjiesuo/cont").GetComponent<UILabel>().text == "2", 300));
        Assert.Empty(player.box.research);
        Assert.Equal(coins + 50, player.coin);
        Assert.True(Boot.FramesUntil(() => UIManager.instance.mainUI.transform.Find("rightTop/GoldDiamond/`coin/coinCount")
            .GetComponent<UILabel>().text == (coins + 50).ToString(), 100));

        // Each click on the chest turns a card; one more lays them all out, and the last closes.
        for (int i = 0; i < 2; i++)
        {
            click(window, "ion");
            Boot.Frames(40);
            // The Light shell's card, its exp past the upgrade's (player.json), reads so; the coins' not.
            Assert.Equal(i == 0, Boot.Screen().Contains("canupdate \"Can upgrade\""));
        }
        click(window, "ion");
        Assert.True(Boot.FramesUntil(() => window.Find("gainTip").gameObject.activeSelf, 100));
        List<string> cards = window.Find("grid").Cast<Transform>().Select(c => c.Find("lastShow/name2").GetComponent<UILabel>().text).ToList();
        Assert.Equal(new List<string> { "Light shell", "金币" }, cards);
        Boot.Frames(60);
        Assert.All(window.Find("grid").Cast<Transform>(), c => Assert.True(c.gameObject.activeSelf, c.name));
        click(window, "ion");
        Assert.True(Boot.FramesUntil(() => !window.gameObject.activeInHierarchy, 100));
        Assert.True(Boot.FramesUntil(() => BoxSystemManager.instance.baoxiangLst.Count == 0, 100));

        // The replies after the opening bring the time chest waiting; it opens the same way.
        Transform timeBox = UIManager.instance.mainUI.transform.Find("leftBottom/baoxiangUi/timeBox");
        Assert.True(Boot.FramesUntil(() => timeBox.Find("baoxiang/yijingjiesuo").gameObject.activeInHierarchy, 100));
        click(timeBox, "baoxiang/icon");
        Assert.True(Boot.FramesUntil(() => window.gameObject.activeInHierarchy
            && window.Find("stateChange/yijingjiesuo/cont").GetComponent<UILabel>().text == "3"
            && UIManager.instance.mainUI.transform.Find("rightTop/GoldDiamond/`coin/coinCount").GetComponent<UILabel>().text == (coins + 150).ToString(), 300));
        Assert.Equal(0, player.box.timeBoxCount);
        Assert.Equal(coins + 150, player.coin);
        for (int i = 0; i < 5; i++)
        {
            click(window, "ion");
            Boot.Frames(60);
        }
        Assert.True(Boot.FramesUntil(() => !window.gameObject.activeInHierarchy, 100));
        Assert.True(Boot.FramesUntil(() => timeBox.Find("baoxiang/zhengzaijiesuo").gameObject.activeInHierarchy, 100));
    }
}

public class ChargeTests
{
    static Transform find(Transform tf, string name)
    {
        if (tf.name == name)
        {
            return tf;
        }
        foreach (Transform c in tf)
        {
            Transform found = find(c, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// The top-up window (pre_ui_Charge_ui) is opened only by the mall view, which nothing opens,
    /// and no code calls the SDK's payment: the store's diamond button is the way to diamonds, and
    /// it sends the player to the achievements. Nothing is credited on the way.
    /// </summary>
    [Fact]
    public void TheStoresDiamondButtonSendsThePlayerToTheAchievements()
    {
        StoreGame.toMainScreen();
        uint diamonds = SharedGame.server.player.diamond;
        UICamera.Click(UIManager.instance.mainUI.transform.Find("btn3").gameObject);
        StoreUI store = null;
        Assert.True(Boot.FramesUntil(() => (store = Object.FindObjectOfType<StoreUI>()) != null && store.isOpen, 300));
        UICamera.Click(store.transform.Find("zhuanshiBtn").gameObject);

        Transform tip = find(GameObject.Find("UI").transform, "gameTipFrameHaveReturn");
        Assert.True(tip.gameObject.activeInHierarchy);
        Assert.Equal("目前钻石只能通过成就系统获取哦", tip.Find("message").GetComponent<UILabel>().text);
        Assert.Equal("获取", tip.Find("sure/mes").GetComponent<UILabel>().text);
        UICamera.Click(tip.Find("sure").gameObject);

        AchievementUI achievements = null;
        Assert.True(Boot.FramesUntil(() => (achievements = Object.FindObjectOfType<AchievementUI>()) != null && achievements.isOpen, 300));
        Assert.False(store.isOpen);
        Assert.Equal(diamonds, SharedGame.server.player.diamond);
        UICamera.Click(achievements.transform.Find("closeBtn").gameObject);
        Assert.True(Boot.FramesUntil(() => !achievements.isOpen, 300));
    }
}
