/*
 * Drives the tank factory through clicks against the in-process game and its server file, then
 * checks both the widgets and SharedGame.server.player. Helpers open and close the factory, find
 * grid cards by the sprite or label they show, and fetch the shared confirmation frame;
 * openAfterTheStore goes through the store first so the bag holds the server's skins. Each test
 * edits the player file, acts through buttons, waits frames for the reply with Boot.FramesUntil,
 * and closes the factory so the next test starts from the main screen. Diamonds, skins and equips
 * are changed in place, so later tests in the process see those changes.
 */
using UnityEngine;
using Xunit;
using static SharedGame;

public class TankFactoryTests
{
    /// <summary>
    /// The factory builds its skin and tail cards once, from the skin table loaded when it first
    /// opens: the game's own, which other tests replace with tables of their own.
    /// </summary>
    static TankFactoryUI open()
    {
        // From the main screen btn13 opens the factory; the wait needs the singleton to exist,
        // report open and be active, and fails the test after 300 frames; 30 more frames pass
        // before the instance is handed back for lookups.
        StoreGame.toMainScreen();
        click(UIManager.instance.mainUI.transform, "btn13");
        Assert.True(Boot.FramesUntil(() => TankFactoryUI.instance != null && TankFactoryUI.instance.isOpen
            && TankFactoryUI.instance.gameObject.activeInHierarchy, 300));
        Boot.Frames(30);
        return TankFactoryUI.instance;
    }

    static void close(TankFactoryUI ui)
    {
        // Waits up to 300 frames for isOpen to drop, so the next test's open starts from a closed
        // factory.
        click(ui.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !ui.isOpen, 300));
    }

    /// <summary>
    /// The active child of grid whose child at path shows the sprite or label text.
    /// </summary>
    static Transform itemShowing(Transform grid, string path, string shown)
    {
        // Only active cards with an active child at path are compared, so hidden cards in the grid
        // never match; the first card whose UISprite name or UILabel text equals shown is
        // returned, and null when none does, which callers use to assert that a card has left the
        // grid.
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
        // Bag cards are matched by their icon sprite, so a sprite name such as pic_equip_4 picks
        // the equipment.
        return itemShowing(ui.transform.Find("equipPanel/right/view/grid"), "iconParent/icon", icon);
    }

    static Transform treeItem(TankFactoryUI ui, string name)
    {
        // Tank tree cards are matched by their name label.
        return itemShowing(ui.transform.Find("tankTreeView/tankTreeGrid"), "name", name);
    }

    /// <summary>
    /// The confirmation frame of ToolTipManager.showGameTipFrameHaveReturn.
    /// </summary>
    static Transform tipFrame()
    {
        // GameObject.Find only finds active objects, so the tip root must already be up; callers
        // look the frame up before clicking the button that shows it and read its message
        // afterwards.
        return GameObject.Find("pre_ui_tip(Clone)").transform.Find("gameTipFrameHaveReturn");
    }

    static string screen()
    {
        // Boot's text of what is on screen, which the tests search for the tip a refusal shows.
        return Boot.Run("screen");
    }

    /// <summary>
    /// The factory with the server's skins in the bag. Nothing on the way to the factory asks for the
    /// skin list (501): the store does when it opens, so a player who wants the owned skins to show
    /// goes through it first.
    /// </summary>
    static TankFactoryUI openAfterTheStore(int panel)
    {
        StoreGame.toMainScreen();
        // The number of skins in the server file is what the bag must hold once the store's reply
        // arrives; with an empty list the wait below passes at once.
        int owned = SharedGame.server.player.skins.Count;
        // Emptied here so that only the store's reply fills it.
        BagManager.instance.clear(RewardTypeNew.Skin);
        click(UIManager.instance.mainUI.transform, "btn3");
        StoreUI store = null;
        // The store is looked up every frame until it exists and reports open.
        Assert.True(Boot.FramesUntil(() => (store = Object.FindObjectOfType<StoreUI>()) != null && store.isOpen, 300));
        // Body skins (type 3) and tails together must reach the server count, e.g. 2 in the first
        // test, which adds skins 102 and 101.
        Assert.True(Boot.FramesUntil(() => BagManager.instance.getDataBySkinType(3).Count + BagManager.instance.getDataBySkinType(SkinType.Tail).Count == owned, 300));
        // The store is closed before the factory opens, so only one window is up.
        click(store.transform, "closeBtn");
        Assert.True(Boot.FramesUntil(() => !store.isOpen, 300));
        TankFactoryUI ui = open();
        // The panel toggle is chosen by index: the tests use 2 for the skin panel and 3 for the
        // tail panel.
        click(ui.transform, "mainTogGrid/-mainTog (" + panel + ")");
        return ui;
    }

    static PlayerFile.Skin skin(int id, int use)
    {
        return new PlayerFile.Skin { id = id, use = use };
    }

    [Fact]
    public void TheSkinPanelShowsTheOwnedSkinsAndPuttingOneOnMovesTheInUseMarkToIt()
    {
        PlayerFile player = SharedGame.server.player;
        // Skin 102 is owned but not in use and 101 is in use; the Gold skin is not in the file at
        // all.
        player.skins.Clear();
        player.skins.Add(skin(102, 0));
        player.skins.Add(skin(101, 1));
        TankFactoryUI ui = openAfterTheStore(2);
        Transform grid = ui.transform.Find("skinPanel/`skinView/skinGrid");
        Transform forest = itemShowing(grid, "name", "Forest skin");
        // Forest is skin 102: owned, so no shield, and not in use.
        Assert.False(forest.Find("_shield").gameObject.activeSelf);
        Assert.False(forest.Find("using").gameObject.activeSelf);
        Assert.True(itemShowing(grid, "name", "Desert skin").Find("using").gameObject.activeSelf);
        // The shield covers a skin the player does not own.
        Assert.True(itemShowing(grid, "name", "Gold skin").Find("_shield").gameObject.activeSelf);

        // The card's btn opens its button list, from which puton sends the request.
        click(forest, "btn");
        click(forest, "btnLst/grid/puton");
        // The in-use mark moves only once the reply arrives; the file then has 102 on and 101 off,
        // so one body skin is on at a time.
        Assert.True(Boot.FramesUntil(() => itemShowing(grid, "name", "Forest skin").Find("using").gameObject.activeSelf, 300));
        Assert.False(itemShowing(grid, "name", "Desert skin").Find("using").gameObject.activeSelf);
        Assert.Equal(1, player.skins.Find(s => s.id == 102).use);
        Assert.Equal(0, player.skins.Find(s => s.id == 101).use);
        close(ui);
    }

    [Fact]
    public void ASkinIsMadeInTheSkinPanelFromItsPartsWhichTheServerTakes()
    {
        PlayerFile player = SharedGame.server.player;
        player.skins.Clear();
        player.box.items.Clear();
        // Six pieces of box item 1; the Desert skin's recipe takes 5 of them, as the count label
        // below shows.
        player.box.items.Add(new PlayerFile.BoxItem { id = 1, num = 6 });
        // The parts, asked for as the main screen does when it shows (MainUI.requireProto).
        BoxSystemManager.instance.sendGetItemProto();
        // Waits until the client's box holds all 6 pieces.
        Assert.True(Boot.FramesUntil(() => BoxSystemManager.instance.getElementByID(1) != null && BoxSystemManager.instance.getElementByID(1).count == 6, 300));
        TankFactoryUI ui = openAfterTheStore(2);
        Transform grid = ui.transform.Find("skinPanel/`skinView/skinGrid");
        Transform compound = ui.transform.Find("skinPanel/_skinCompound");
        // Not owned but its parts are in the box: the craftable lock.
        Assert.Equal("pic_lock_2", itemShowing(grid, "name", "Desert skin").Find("lock").GetComponent<UISprite>().spriteName);
        click(itemShowing(grid, "name", "Desert skin"), "btn");
        Assert.True(compound.gameObject.activeSelf);
        // The material slot shows pieces held over pieces needed, here 6 over 5.
        UILabel count = compound.Find("-material (1)/count").GetComponent<UILabel>();
        Assert.True(count.gameObject.activeInHierarchy);
        Assert.Equal("6 / 5", count.text);

        // Crafting adds 101 to the server file with endTime 0 and leaves 6 − 5 = 1 piece in the
        // box; the got-skin window opens and the compound panel closes.
        click(compound, "compoundBtn");
        Transform got = ui.transform.Find("skinPanel/_getSkinModel");
        Assert.True(Boot.FramesUntil(() => got.gameObject.activeSelf, 300));
        Assert.Equal("Desert skin", got.Find("skin/name").GetComponent<UILabel>().text);
        Assert.False(compound.gameObject.activeSelf);
        Assert.Contains(player.skins, s => s.id == 101 && s.endTime == 0);
        Assert.Equal(1, player.box.items.Find(i => i.id == 1).num);

        click(got, "closeBtn");
        // Once the got-skin window is closed, the Desert card drops its shield as an owned skin.
        Assert.True(Boot.FramesUntil(() => !itemShowing(grid, "name", "Desert skin").Find("_shield").gameObject.activeSelf, 300));
        close(ui);
    }

    [Fact]
    public void ATailIsBoughtWithDiamondsInTheTailPanelAndThenPutOn()
    {
        PlayerFile player = SharedGame.server.player;
        // With no skins the Flame tail is unowned and shielded.
        player.skins.Clear();
        uint diamond = player.diamond;
        TankFactoryUI ui = openAfterTheStore(3);
        Transform grid = ui.transform.Find("tailPanel/`tialView/tailGrid");
        Transform unlock = ui.transform.Find("tailPanel/unlock");
        Transform tail = itemShowing(grid, "name", "Flame tail");
        Assert.True(tail.Find("_shield").gameObject.activeSelf);
        click(tail, "btn");
        Assert.True(unlock.gameObject.activeSelf);
        // The unlock panel shows the tail's price of 50 diamonds.
        Assert.Equal("50", unlock.Find("diamondCost").GetComponent<UILabel>().text);

        // Looked up before the click, while the tip root is active.
        Transform frame = tipFrame();
        click(unlock, "_unlockBtn");
        Assert.Equal("确定花费50解锁Flame tail？", frame.Find("message").GetComponent<UILabel>().text);
        // sure sends the purchase; the shield and the unlock panel go only after the reply.
        click(frame, "sure");
        Assert.True(Boot.FramesUntil(() => !unlock.gameObject.activeSelf && !tail.Find("_shield").gameObject.activeSelf, 300));
        Assert.Equal(diamond - 50, player.diamond);
        // The bought tail, 201, has an endTime above zero, unlike the crafted skin's 0.
        Assert.Contains(player.skins, s => s.id == 201 && s.endTime > 0);
        // The factory's diamond label catches up some frames later, to the starting count less 50.
        Assert.True(Boot.FramesUntil(() => ui.transform.Find("coinDiamondView/`diamond/diamondCount").GetComponent<UILabel>().text == (diamond - 50).ToString(), 300));

        // Putting the tail on works as for body skins and leaves 201 with use 1.
        click(tail, "btn");
        click(tail, "btnLst/grid/puton");
        Assert.True(Boot.FramesUntil(() => tail.Find("using").gameObject.activeSelf, 300));
        Assert.Equal(1, player.skins.Find(s => s.id == 201).use);
        close(ui);
    }

    [Fact]
    public void TheFactoryShowsTheTreeLockedByTheServersListAndPutsOnBagEquipmentSwappingTheSlot()
    {
        TankFactoryUI ui = open();
        PlayerFile player = SharedGame.server.player;
        // Locks follow the server's unlock list: Scout open, Lancer locked.
        Assert.False(treeItem(ui, "Scout").Find("lock").gameObject.activeSelf);
        Assert.True(treeItem(ui, "Lancer").Find("lock").gameObject.activeSelf);
        // Slot 1's icon, checked after each put-on.
        UISprite slot = ui.transform.Find("equipPanel/left/-slot (1)/iconParent/icon").GetComponent<UISprite>();

        Transform blue = bagItem(ui, "pic_equip_4");
        click(blue, "btn");
        click(blue, "btnLst/grid/puton");
        // An equipped item leaves the bag grid, so the wait is on its card going.
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_4") == null, 300));
        Assert.Equal(1, player.equips.Find(e => e.equipId == 4).pos);
        Assert.Equal("pic_equip_4", slot.spriteName);

        // A second item put into the same slot swaps them: 4 returns to the bag with pos 0 and 1
        // takes pos 1.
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
        // Equip 6 starts with 150 exp against a need of 100.
        PlayerFile.Equip purple = player.equips.Find(e => e.equipId == 6);
        uint coin = player.coin;
        Transform info = ui.transform.Find("equipPanel/-equipInfo");
        UILabel coinCount = ui.transform.Find("coinDiamondView/`coin/coinCount").GetComponent<UILabel>();
        // The coin label's own value is the baseline, so the check holds whatever the label showed
        // at open.
        int shown = int.Parse(coinCount.text);

        Transform item = bagItem(ui, "pic_equip_6");
        Assert.Equal("150 / 100", item.Find("expLabel").GetComponent<UILabel>().text);
        click(item, "btn");
        // upgrade in the button list opens the info panel, whose own upgrade button sends the
        // request.
        click(item, "btnLst/grid/upgrade");
        Assert.True(info.gameObject.activeSelf);
        // The info panel's price shows the 100 coins the upgrade takes.
        Assert.Equal("100", info.Find("diamond").GetComponent<UILabel>().text);
        click(info, "upgrade");
        // 150 − 100 leaves 50 exp at level 2, and 100 coins are gone from the file.
        Assert.True(Boot.FramesUntil(() => purple.lv == 2, 300));
        Assert.Equal(50, purple.exp);
        Assert.Equal(coin - 100, player.coin);
        Assert.True(Boot.FramesUntil(() => coinCount.text == (shown - 100).ToString(), 300));
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_6").Find("iconParent/level").GetComponent<UILabel>().text == "2级", 300));
        // The bag item's bar plays from the old exp to the new.
        Assert.True(Boot.FramesUntil(() => bagItem(ui, "pic_equip_6").Find("ExpBar").GetComponent<UIProgressBar>().value == 0.5f, 100));
        click(info, "closeBtn");

        // Equip 4 lacks the exp, so its list hides upgrade; the info panel is opened through info
        // instead, and its upgrade button still sends.
        PlayerFile.Equip blue = player.equips.Find(e => e.equipId == 4);
        item = bagItem(ui, "pic_equip_4");
        click(item, "btn");
        Assert.False(item.Find("btnLst/grid/upgrade").gameObject.activeSelf);
        click(item, "btnLst/grid/info");
        click(info, "upgrade");
        // The server refuses with the tip; 30 more frames let any late reply land before level 1
        // and the coins, still 100 below the start, are checked.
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
        // Bulwark costs 300 diamonds.
        Assert.Equal("300", unlock.Find("conditions/diamondCost").GetComponent<UILabel>().text);

        Transform frame = tipFrame();
        click(unlock, "_unlockTankTreeBtn");
        Assert.Equal("确定花费300钻石进行解锁吗？", frame.Find("message").GetComponent<UILabel>().text);
        // Closing the frame cancels: 30 frames later tank 3 is not unlocked and no diamonds are
        // gone.
        click(frame, "sprite/closetBtn");
        Boot.Frames(30);
        Assert.DoesNotContain(3, player.tankUnlocks);
        Assert.Equal(diamond, player.diamond);

        click(unlock, "_unlockTankTreeBtn");
        // Confirming sends the unlock; the lock goes, 3 joins the unlock list and 300 diamonds are
        // taken.
        click(frame, "sure");
        Assert.True(Boot.FramesUntil(() => !tank.Find("lock").gameObject.activeSelf, 300));
        Assert.Contains(3, player.tankUnlocks);
        Assert.Equal(diamond - 300, player.diamond);
        Assert.False(unlock.gameObject.activeSelf);

        TankUnlockUI card = null;
        // The unlock card opens without a click and names the tank.
        Assert.True(Boot.FramesUntil(() => (card = Object.FindObjectOfType<TankUnlockUI>()) != null && card.isOpen, 300));
        Assert.Equal("Bulwark", card.transform.Find("tankitem/tankName").GetComponent<UILabel>().text);
        // 100 frames pass before its click button is pressed.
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
        // Lancer is above the player's level, so its button carries the grey sprite.
        Assert.Equal("3级解锁", unlock.Find("conditions/levelCondition").GetComponent<UILabel>().text);
        UIButton button = unlock.Find("_unlockTankTreeBtn").GetComponent<UIButton>();
        Assert.Equal("btn_Style1Gray", button.normalSprite);

        // Clicking the grey button shows no frame and changes neither the unlock list nor the
        // diamonds.
        UICamera.Click(button.gameObject);
        Boot.Frames(30);
        Assert.False(tipFrame().gameObject.activeSelf);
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
        // Warden is tank 5 in the unlock list.
        Transform tank = treeItem(ui, "Warden");
        Transform unlock = ui.transform.Find("unlock");
        click(tank, "btn");
        Transform frame = tipFrame();
        click(unlock, "_unlockTankTreeBtn");
        // The diamonds went elsewhere after the panel was drawn.
        player.diamond = 99;
        // The server checks the file's 99 diamonds and refuses with the tip.
        click(frame, "sure");
        Assert.True(Boot.FramesUntil(() => screen().Contains("钻石不足"), 300));
        Assert.DoesNotContain(5, player.tankUnlocks);
        Assert.Equal(99u, player.diamond);
        // The refusal leaves the card locked and the unlock panel open.
        Assert.True(tank.Find("lock").gameObject.activeSelf);
        Assert.True(unlock.gameObject.activeSelf);
        // The balance is put back for the tests that follow.
        player.diamond = diamond;
        close(ui);
    }
}
