using UnityEngine;
using Xunit;
using static SharedGame;

public class TankFactoryTests
{
    static TankFactoryUI open()
    {
        SharedGame.toMainScreen();
        click(UIManager.instance.mainUI.transform, "btn13");
        Assert.True(Boot.FramesUntil(() => TankFactoryUI.instance != null && TankFactoryUI.instance.isOpen
            && TankFactoryUI.instance.gameObject.activeInHierarchy, 300));
        Boot.Frames(30);
        return TankFactoryUI.instance;
    }

    static void close(TankFactoryUI ui)
    {
        click(ui.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !ui.isOpen, 300));
    }

    /// <summary>
    /// The active child of grid whose child at path shows the sprite or label text.
    /// </summary>
    static Transform itemShowing(Transform grid, string path, string shown)
    {
        foreach (Transform item in grid)
        {
            Transform tf = item.Find(path);
            if (!item.gameObject.activeInHierarchy || tf == null || !tf.gameObject.activeInHierarchy)
            {
                continue;
            }
            UISprite sprite = tf.GetComponent<UISprite>();
            UILabel label = tf.GetComponent<UILabel>();
            if ((sprite != null && sprite.spriteName == shown) || (label != null && label.text == shown))
            {
                return item;
            }
        }
        return null;
    }

    static Transform bagItem(TankFactoryUI ui, string icon)
    {
        return itemShowing(ui.transform.Find("equipPanel/right/view/grid"), "iconParent/icon", icon);
    }

    static Transform treeItem(TankFactoryUI ui, string name)
    {
        return itemShowing(ui.transform.Find("tankTreeView/tankTreeGrid"), "name", name);
    }

    static string screen()
    {
        return Boot.Run("screen");
    }

    [Fact]
    public void TheFactoryShowsTheTreeLockedByTheServersListAndPutsOnBagEquipmentSwappingTheSlot()
    {
        TankFactoryUI ui = open();
        PlayerFile player = SharedGame.server.player;
        Assert.False(treeItem(ui, "Scout").Find("lock").gameObject.activeSelf);
        Assert.True(treeItem(ui, "Lancer").Find("lock").gameObject.activeSelf);
        UISprite slot = ui.transform.Find("equipPanel/left/-slot (1)/iconParent/icon").GetComponent<UISprite>();

        Transform blue = bagItem(ui, "pic_equip_4");
        click(blue, "btn");
        click(blue, "btnLst/grid/puton");
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_4") == null, 300));
        Assert.Equal(1, player.equips.Find(e => e.equipId == 4).pos);
        Assert.Equal("pic_equip_4", slot.spriteName);

        Transform light = bagItem(ui, "pic_equip_1");
        click(light, "btn");
        click(light, "btnLst/grid/puton");
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_4") != null && bagItem(ui, "pic_equip_1") == null, 300));
        Assert.Equal("pic_equip_1", slot.spriteName);
        Assert.Equal(1, player.equips.Find(e => e.equipId == 1).pos);
        Assert.Equal(0, player.equips.Find(e => e.equipId == 4).pos);
        close(ui);
    }

    [Fact]
    public void AnUpgradeTakesItsCoinsAndExpWhileOneWithoutTheExpIsRefusedWithTheCodesTip()
    {
        TankFactoryUI ui = open();
        PlayerFile player = SharedGame.server.player;
        PlayerFile.Equip purple = player.equips.Find(e => e.equipId == 6);
        uint coin = player.coin;
        Transform info = ui.transform.Find("equipPanel/-equipInfo");
        UILabel coinCount = ui.transform.Find("coinDiamondView/`coin/coinCount").GetComponent<UILabel>();
        int shown = int.Parse(coinCount.text);

        Transform item = bagItem(ui, "pic_equip_6");
        Assert.Equal("150 / 100", item.Find("expLabel").GetComponent<UILabel>().text);
        click(item, "btn");
        click(item, "btnLst/grid/upgrade");
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("100", info.Find("diamond").GetComponent<UILabel>().text);
        click(info, "upgrade");
        Assert.True(Boot.FramesUntil(() => purple.lv == 2, 300));
        Assert.Equal(50, purple.exp);
        Assert.Equal(coin - 100, player.coin);
        Assert.True(Boot.FramesUntil(() => coinCount.text == (shown - 100).ToString(), 300));
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_6").Find("iconParent/level").GetComponent<UILabel>().text == "2级", 300));
        click(info, "closeBtn");

        PlayerFile.Equip blue = player.equips.Find(e => e.equipId == 4);
        item = bagItem(ui, "pic_equip_4");
        click(item, "btn");
        Assert.False(item.Find("btnLst/grid/upgrade").gameObject.activeSelf);
        click(item, "btnLst/grid/info");
        click(info, "upgrade");
        Assert.True(Boot.FramesUntil(() => screen().Contains("装备经验不足"), 100));
        Boot.Frames(30);
        Assert.Equal(1, blue.lv);
        Assert.Equal(coin - 100, player.coin);
        click(info, "closeBtn");
        close(ui);
    }

    [Fact]
    public void ATankBoughtWithDiamondsUnlocksOnlyWhenConfirmedAndItsCardOpensByItself()
    {
        TankFactoryUI ui = open();
        // The tanks seen are kept on the device; this one has seen none.
        LocalDataMan.Instance.deletePlayerData(GameData.itn.mp.id, LocalDataMan.DataType.TankNewLst);
        PlayerFile player = SharedGame.server.player;
        uint diamond = player.diamond;
        Transform tank = treeItem(ui, "Bulwark");
        Transform unlock = ui.transform.Find("unlock");
        click(tank, "btn");
        Assert.True(unlock.gameObject.activeSelf);
        Assert.Equal("300", unlock.Find("conditions/diamondCost").GetComponent<UILabel>().text);

        Transform frame = GameObject.Find("pre_ui_tip(Clone)").transform.Find("gameTipFrameHaveReturn");
        click(unlock, "_unlockTankTreeBtn");
        Assert.Equal("确定花费300钻石进行解锁吗？", frame.Find("message").GetComponent<UILabel>().text);
        click(frame, "sprite/closetBtn");
        Boot.Frames(30);
        Assert.DoesNotContain(3, player.tankUnlocks);
        Assert.Equal(diamond, player.diamond);

        click(unlock, "_unlockTankTreeBtn");
        click(frame, "sure");
        Assert.True(Boot.FramesUntil(() => !tank.Find("lock").gameObject.activeSelf, 300));
        Assert.Contains(3, player.tankUnlocks);
        Assert.Equal(diamond - 300, player.diamond);
        Assert.False(unlock.gameObject.activeSelf);

        TankUnlockUI card = null;
        Assert.True(Boot.FramesUntil(() => (card = Object.FindObjectOfType<TankUnlockUI>()) != null && card.isOpen, 300));
        Assert.Equal("Bulwark", card.transform.Find("tankitem/tankName").GetComponent<UILabel>().text);
        Boot.Frames(100);
        click(card.transform, "clickBtn");
        Assert.True(Boot.FramesUntil(() => !card.isOpen, 300));
        close(ui);
    }

    [Fact]
    public void ATankBelowItsLevelShowsAGreyButtonThatSendsNothing()
    {
        TankFactoryUI ui = open();
        PlayerFile player = SharedGame.server.player;
        uint diamond = player.diamond;
        Transform unlock = ui.transform.Find("unlock");
        click(treeItem(ui, "Lancer"), "btn");
        Assert.Equal("3级解锁", unlock.Find("conditions/levelCondition").GetComponent<UILabel>().text);
        UIButton button = unlock.Find("_unlockTankTreeBtn").GetComponent<UIButton>();
        Assert.Equal("btn_Style1Gray", button.normalSprite);

        UICamera.Click(button.gameObject);
        Boot.Frames(30);
        Assert.False(GameObject.Find("pre_ui_tip(Clone)").transform.Find("gameTipFrameHaveReturn").gameObject.activeSelf);
        Assert.DoesNotContain(4, player.tankUnlocks);
        Assert.Equal(diamond, player.diamond);
        close(ui);
    }
    [Fact]
    public void AnUnlockTheServerFindsShortOfDiamondsIsRefusedWithTheCodesTip()
    {
        TankFactoryUI ui = open();
        PlayerFile player = SharedGame.server.player;
        uint diamond = player.diamond;
        Transform tank = treeItem(ui, "Warden");
        Transform unlock = ui.transform.Find("unlock");
        click(tank, "btn");
        Transform frame = GameObject.Find("pre_ui_tip(Clone)").transform.Find("gameTipFrameHaveReturn");
        click(unlock, "_unlockTankTreeBtn");
        // The diamonds went elsewhere after the panel was drawn.
        player.diamond = 99;
        click(frame, "sure");
        Assert.True(Boot.FramesUntil(() => screen().Contains("钻石不足"), 300));
        Assert.DoesNotContain(5, player.tankUnlocks);
        Assert.Equal(99u, player.diamond);
        Assert.True(tank.Find("lock").gameObject.activeSelf);
        Assert.True(unlock.gameObject.activeSelf);
        player.diamond = diamond;
        close(ui);
    }
}
