using System.Collections.Generic;
using System.IO;
using AutoProtoClass;
using Xunit;

public class UiTests
{
    static byte[] table(object rows)
    {
        MemoryStream ms = new MemoryStream();
        DataUtil.writeObjFromType(new BinaryWriter(ms), rows);
        return ms.ToArray();
    }

    static SkinConfig skin(int id, int type, int[][] cost)
    {
        return new SkinConfig { id = id, type = type, goodsName = "skin" + id, iconName = string.Empty, compoundCost = cost, des = string.Empty };
    }

    static ItemElementConfig part(int id)
    {
        return new ItemElementConfig { id = id, elementName = "part" + id, typeDesc = string.Empty, iconName = string.Empty, messageGet = string.Empty, des = string.Empty, type = 9 };
    }

    static Goods owned(int skinId, int curState)
    {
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
        bag.clear(RewardTypeNew.Skin);
        bag.addBagData(owned(101, 1));
        bag.addBagData(owned(102, 0));
        bag.addBagData(owned(201, 1));

        // The server's 504 reply for the skin put on.
        bag.updateBagData(owned(102, 1));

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
        SkinConfig config = skin(8200, 3, new int[][] { new int[] { 9, 8201, 3 }, new int[] { 9, 8202, 2 } });

        // Five of the first part do not make up for the missing second one.
        BoxSystemManager.instance.initElementData(new Proto_MSG_MAKE_ITEMS_INFO { count = new Proto_MSG_MAKE_ITEMS_INFO_count[] {
            new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8201, num = 5 }, new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8202, num = 1 } } });
        Assert.False(BagManager.instance.chekcSkinCanCompound(config));

        BoxSystemManager.instance.initElementData(new Proto_MSG_MAKE_ITEMS_INFO { count = new Proto_MSG_MAKE_ITEMS_INFO_count[] {
            new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8201, num = 3 }, new Proto_MSG_MAKE_ITEMS_INFO_count { id = 8202, num = 2 } } });
        Assert.True(BagManager.instance.chekcSkinCanCompound(config));
    }
}
