/*
 * Checks the bag and box managers directly, and in a second class boots a game for a new player to
 * check that toggles of one choice show one mark at a time. UiTests builds config rows and owned
 * goods with small helpers and hands them straight to the managers, with no clicks or server round
 * trips; ToggleTests drives role creation, rename, profile and team invite windows by clicks and
 * waits frames for the replies.
 */
using System.Collections.Generic;
using System.IO;
using AutoProtoClass;
using UnityEngine;
using Xunit;

public class UiTests
{
    static byte[] table(object rows)
    {
        // Serializes the rows with DataUtil into the byte form initItemElementConfig reads.
        MemoryStream ms = new MemoryStream();
        DataUtil.writeObjFromType(new BinaryWriter(ms), rows);
        return ms.ToArray();
    }

    static SkinConfig skin(int id, int type, int[][] cost)
    {
        // Each compoundCost row holds a type, a part id and a count; the type 9 matches the one
        // part gives its configs.
        return new SkinConfig { id = id, type = type, goodsName = "skin" + id, iconName = string.Empty, compoundCost = cost, des = string.Empty };
    }

    static ItemElementConfig part(int id)
    {
        return new ItemElementConfig { id = id, elementName = "part" + id, typeDesc = string.Empty, iconName = string.Empty, messageGet = string.Empty, des = string.Empty, type = 9 };
    }

    static Goods owned(int skinId, int curState)
    {
        // A skin good of count 1 whose curState is 1 when in use and 0 when not.
        Goods g = GoodsFactory.createGood(2, skinId, 1);
        g.curState = curState;
        return g;
    }

    /// <summary>
    /// With the game's skins: 101 and 102 are body skins (type 3), 201 a tail (type 2).
    /// </summary>
    [Fact]
    public void APutOnSkinTakesOffTheOtherOfItsTypeOnly()
    {
        SharedGame.toMainScreen();
        BagManager bag = BagManager.instance;
        // The bag's skins are emptied so that only these three are there.
        bag.clear(RewardTypeNew.Skin);
        bag.addBagData(owned(101, 1));
        bag.addBagData(owned(102, 0));
        bag.addBagData(owned(201, 1));

        // The server's 504 reply for the skin put on.
        bag.updateBagData(owned(102, 1));

        // The put-on replaces 102's entry rather than adding one, so there are still 2 body skins,
        // and only 101, of the same type, is taken off; tail 201 stays on and no skin lands among
        // the other goods.
        List<Goods> body = bag.getDataBySkinType(3);
        Assert.Equal(2, body.Count);
        Assert.Equal(0, body.Find(g => g.id == 101).curState);
        Assert.Equal(1, body.Find(g => g.id == 102).curState);
        Assert.Equal(1, bag.getDataBySkinType(SkinType.Tail)[0].curState);
        Assert.Empty(bag.getOtherGoods());
    }

    [Fact]
    public void ASkinCompoundsOnlyWithEveryPartInFull()
    {
        GameData.itn.cfg.initItemElementConfig(null, table(new ItemElementConfig[] { part(8201), part(8202) }));
        // Parts 8201 and 8202 are needed 3 and 2 times.
        SkinConfig config = skin(8200, 3, new int[][] { new int[] { 9, 8201, 3 }, new int[] { 9, 8202, 2 } });

        // Five of the first part do not make up for the missing second one.
        BoxSystemManager.instance.initElementData(new Proto_MSG_MAKE_ITEMS_INFO { count = new Proto_MSG_MAKE_ITEMS_INFO_count[] {
            new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8201, num = 5 }, new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8202, num = 1 } } });
        Assert.False(BagManager.instance.chekcSkinCanCompound(config));

        // Exactly 3 and 2 are enough.
        BoxSystemManager.instance.initElementData(new Proto_MSG_MAKE_ITEMS_INFO { count = new Proto_MSG_MAKE_ITEMS_INFO_count[] {
            new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8201, num = 3 }, new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8202, num = 2 } } });
        Assert.True(BagManager.instance.chekcSkinCanCompound(config));
    }
}

/// <summary>
/// A player file with no role yet: a game of its own, booted in this class's process.
/// </summary>
public class ToggleTests
{
    /// <summary>
    /// A mark counts as shown by its sprite's alpha, not by its object being active.
    /// </summary>
    static bool marked(Transform toggle)
    {
        return toggle.Find("mark").GetComponent<UISprite>().alpha > 0f;
    }

    /// <summary>
    /// At role creation the chosen sex alone shows its mark; with a sex set, the forced rename's mark
    /// stays where it was. The profile's pair and the team invite's tabs have one on at a time.
    /// </summary>
    [Fact]
    public void TogglesOfOneChoiceShowOneOnAtATime()
    {
        // A new player with an empty name, sex 0 and the first two guide steps done; role creation
        // shows on the main screen.
        SharedGame.start(false, "{\"uid\":20041,\"name\":\"\",\"sex\":0,\"guide\":[{\"step\":1,\"time\":0},{\"step\":2,\"time\":0}]}");
        SharedGame.toMainScreen();
        PlayerFile p = SharedGame.server.player;
        Transform create = null;
        Assert.True(Boot.FramesUntil(() => (create = GuideTests.shown("pre_ui_role_create")) != null, 300));
        // Neither sex is marked before a choice.
        Assert.False(marked(create.Find("container/toggle1")) || marked(create.Find("container/toggle2")));
        SharedGame.click(create, "container/toggle2");
        Assert.False(marked(create.Find("container/toggle1")));
        Assert.True(marked(create.Find("container/toggle2")));
        Assert.Null(Boot.Run("type " + SharedGame.pathOf(create) + "/container/input Scout"));
        // The commit is confirmed in the tip frame; toggle2 gives sex 2.
        SharedGame.click(create, "container/commitBtn");
        SharedGame.click(GameObject.Find("pre_ui_tip(Clone)").transform, "gameTipFrameHaveReturn/sure");
        Assert.True(Boot.FramesUntil(() => p.sex == 2 && p.name == "Scout" && GuideTests.shown("pre_ui_role_create") == null, 300));

        UIManager.instance.loadWindow("pre_ui_reset_numName", null);
        Transform reset = null;
        Assert.True(Boot.FramesUntil(() => (reset = GuideTests.shown("pre_ui_reset_numName")) != null, 300));
        // With the sex already set, the rename window refuses the change with a tip, and toggle2's
        // mark stays.
        SharedGame.click(reset, "container/toggle1");
        Assert.True(Boot.FramesUntil(() => Boot.Screen().Contains("你已经设置了性别，不可再设置"), 100));
        Assert.False(marked(reset.Find("container/toggle1")));
        Assert.True(marked(reset.Find("container/toggle2")));

        Transform mainUI = UIManager.instance.mainUI.transform;
        RoleInfoUI info = SharedGame.openProfile();
        SharedGame.click(info.transform, "mainPage/mainObj/setBtn");
        UIToggle boy = info.transform.Find("mainPage/setPanel/ToggleNan").GetComponent<UIToggle>();
        UIToggle girl = info.transform.Find("mainPage/setPanel/Togglenv").GetComponent<UIToggle>();
        // The profile's pair starts on the girl toggle from sex 2, and each click moves the single
        // value.
        Assert.True(!boy.value && girl.value);
        UICamera.Click(boy.gameObject);
        Assert.True(boy.value && !girl.value);
        UICamera.Click(girl.gameObject);
        Assert.True(!boy.value && girl.value);
        SharedGame.click(info.transform, "Anchor_TopRight/closeBtn");

        Transform team = mainUI.Find("pre_ui_mainui_invite/gameInvite");
        // btn11 makes the player a room leader, whose invite panel opens on the friends tab.
        SharedGame.click(mainUI, "btn11");
        Assert.True(Boot.FramesUntil(() => GameData.itn.mp.teamMan.isRoomLeader(), 100));
        SharedGame.click(team, "teamPanel/inviteFriendBtn");
        UIToggle friends = team.Find("inviteFriend/top/togGrid/goodsItem1").GetComponent<UIToggle>();
        UIToggle back = team.Find("inviteFriend/top/togGrid/goodsItem2").GetComponent<UIToggle>();
        Assert.True(Boot.FramesUntil(() => friends.value, 300));
        UICamera.Click(back.gameObject);
        Assert.True(!friends.value && back.value);
        UICamera.Click(friends.gameObject);
        Assert.True(friends.value && !back.value);
    }
}
