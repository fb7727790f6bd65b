// Stand-in for the game server (stubs/GameServer): not the game's server. Store, bag, crafting and
// chest handlers: buying from the store (prices and goods from the game's own StoreConfig table),
// putting skins on and off, opening chests, starting research and making skins from parts. Prices,
// chest contents and recipes come from the config tables in StreamingAssets, read with the game's
// DataUtil, so the server and the client agree on them.
using System;
using System.Collections.Generic;
using System.IO;
using AutoProtoClass;
using UnityEngine;

public static partial class Handlers
{
    /// <summary>
    /// Reward and cost kinds, as GoodsFactory names them.
    /// </summary>
    const int kindDiamond = 1;
    const int kindSkin = 2;
    const int kindBox = 8;
    const int kindItem = 9;
    const int kindEquip = 10;
    const int kindCoin = 11;

    /// <summary>
    /// Reasons of MAKE_GIVES, as CommandAfterFightToMain shows them.
    /// </summary>
    const int givesReasonGain = 1;
    const int givesReasonBox = 2;
    const int givesReasonSkin = 3;

    const int researchSlots = 4;

    static Dictionary<Type, object> _tables = new Dictionary<Type, object>();

    /// <summary>
    /// 503 comes from the bag and the factory as (id, use), and from the store's use button with its
    /// MALL_BUY body, the store row's id alone (StoreUI.cs:129): each body is read with its sender's
    /// class. Set up with the handler table, before the first request is read.
    /// </summary>
    static readonly bool _skinUseFromStore = readSkinUseFromStore();

    static bool readSkinUseFromStore()
    {
        ProtoDataUtil.protoCreateArr[503] = (br) => br.BaseStream.Length - br.BaseStream.Position > 4
            ? new Proto_MSG_SKIN_USE(br) : (ProtoDataClass)new Proto_MSG_MALL_BUY(br);
        return true;
    }

    /// <summary>
    /// A config table of the client's config bundle, read once.
    /// </summary>
    static T[] table<T>(string name)
    {
        object rows;
        if (!_tables.TryGetValue(typeof(T), out rows))
        {
            string file = Path.Combine(Application.streamingAssetsPath, "config.assetbundle", name + ".bytes");
            using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
            {
                rows = DataUtil.readObjFromType(typeof(T[]), br);
            }
            _tables[typeof(T)] = rows;
        }
        return rows as T[];
    }

    static StoreConfig storeConfig(int id)
    {
        return Array.Find(table<StoreConfig>("StoreConfig_bin"), c => c.id == id);
    }

    static SkinConfig skinConfig(int id)
    {
        return Array.Find(table<SkinConfig>("SkinConfig_bin"), c => c.id == id);
    }

    static BoxConfig boxConfig(int id)
    {
        return Array.Find(table<BoxConfig>("BoxConfig_bin"), c => c.id == id);
    }

    /// <summary>
    /// Takes a price of kind 1 (diamonds) or 11 (coins); false, and nothing taken, when there is not
    /// enough.
    /// </summary>
    static bool pay(PlayerFile p, int kind, int amount)
    {
        if (kind == kindDiamond && p.diamond >= amount)
        {
            p.diamond -= (uint)amount;
            return true;
        }
        if (kind == kindCoin && p.coin >= amount)
        {
            p.coin -= (uint)amount;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The new money: diamonds by their own message, coins by the base info, whose handler tells
    /// the coin view.
    /// </summary>
    static void sendMoney(ClientLink link, int kind)
    {
        if (kind == kindDiamond)
        {
            link.send(new Proto_MSG_PLAYER_DIAMOND(link.player.diamond));
        }
        else if (kind == kindCoin)
        {
            getBaseInfo(link, new Proto_MSG_PLAYER_GET_BASE_INFO(link.player.uid));
        }
    }

    /// <summary>
    /// Hours 0 is a skin for ever; a timed skin already owned gets the hours added to what is left.
    /// </summary>
    static void addSkin(PlayerFile p, int id, int hours)
    {
        PlayerFile.Skin skin = p.skins.Find(s => s.id == id);
        if (skin == null)
        {
            skin = new PlayerFile.Skin();
            skin.id = id;
            skin.endTime = hours == 0 ? 0 : now();
            p.skins.Add(skin);
        }
        if (hours == 0)
        {
            skin.endTime = 0;
        }
        else if (skin.endTime != 0)
        {
            skin.endTime = Math.Max(skin.endTime, now()) + (uint)hours * 3600;
        }
    }

    static void addItem(PlayerFile p, int id, int num)
    {
        PlayerFile.BoxItem item = p.box.items.Find(i => i.id == id);
        if (item == null)
        {
            item = new PlayerFile.BoxItem();
            item.id = id;
            p.box.items.Add(item);
        }
        item.num += num;
    }

    /// <summary>
    /// A chest goes to the first free research slot; false when all four are taken.
    /// </summary>
    static bool addBox(PlayerFile p, int id)
    {
        for (int index = 1; index <= researchSlots; index++)
        {
            if (!p.box.research.Exists(b => b.index == index))
            {
                PlayerFile.ResearchBox box = new PlayerFile.ResearchBox();
                box.index = index;
                box.id = id;
                p.box.research.Add(box);
                return true;
            }
        }
        return false;
    }

    static bool ownsSkin(PlayerFile.Skin skin)
    {
        return skin != null && (skin.endTime == 0 || skin.endTime > now());
    }

    /// <summary>
    /// 203: the price of the store row from diamonds or coins, then its goods. Not enough money, an
    /// unknown row or no free slot for a chest: MALL_BUY_ERROR and nothing changes.
    /// </summary>
    static void mallBuy(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MALL_BUY req = msg as Proto_MSG_MALL_BUY;
        PlayerFile p = link.player;
        StoreConfig config = storeConfig(req.id);
        if (config == null)
        {
            link.send(new Proto_MSG_MALL_BUY_ERROR());
            return;
        }
        int[] cost = config.cost[0];
        int[] reward = config.reward[0];
        if (reward[0] == kindBox && p.box.research.Count >= researchSlots)
        {
            link.send(new Proto_MSG_MALL_BUY_ERROR());
            return;
        }
        if (!pay(p, cost[0], cost[2]))
        {
            link.send(new Proto_MSG_MALL_BUY_ERROR());
            return;
        }
        sendMoney(link, cost[0]);
        switch (reward[0])
        {
            case kindSkin:
                addSkin(p, reward[1], reward[2]);
                getSkinList(link, null);
                break;
            case kindBox:
                addBox(p, reward[1]);
                link.send(new Proto_MSG_MAKE_GIVES(givesReasonGain, new Proto_MSG_MAKE_GIVES_count[] {
                    new Proto_MSG_MAKE_GIVES_count(kindBox, reward[1], 1) }));
                break;
            case kindItem:
                addItem(p, reward[1], reward[2]);
                link.send(new Proto_MSG_MAKE_GIVES(givesReasonGain, new Proto_MSG_MAKE_GIVES_count[] {
                    new Proto_MSG_MAKE_GIVES_count(kindItem, reward[1], reward[2]) }));
                break;
        }
    }

    /// <summary>
    /// The store's use: the skin its row gives, put on (0, no skin, when the row gives none).
    /// </summary>
    static Proto_MSG_SKIN_USE storeSkinUse(Proto_MSG_MALL_BUY req)
    {
        StoreConfig config = storeConfig(req.id);
        return new Proto_MSG_SKIN_USE(config != null && config.reward[0][0] == kindSkin ? config.reward[0][1] : 0, 1);
    }

    /// <summary>
    /// 503: puts an owned skin on (use 1) or takes it off (0); putting one on takes off the others
    /// of its type. A skin not owned: SKIN_USE_ERROR.
    /// </summary>
    static void skinUse(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SKIN_USE req = msg as Proto_MSG_SKIN_USE ?? storeSkinUse(msg as Proto_MSG_MALL_BUY);
        PlayerFile p = link.player;
        PlayerFile.Skin skin = p.skins.Find(s => s.id == req.id);
        SkinConfig config = skinConfig(req.id);
        if (!ownsSkin(skin) || config == null)
        {
            link.send(new Proto_MSG_SKIN_USE_ERROR());
            return;
        }
        if (req.use != 0)
        {
            foreach (PlayerFile.Skin other in p.skins)
            {
                SkinConfig otherConfig = skinConfig(other.id);
                if (other.use != 0 && otherConfig != null && otherConfig.type == config.type)
                {
                    other.use = 0;
                }
            }
        }
        skin.use = req.use != 0 ? 1 : 0;
        link.send(new Proto_MSG_SKIN_UPDATE_SKIN((uint)skin.id, skin.use, skin.endTime));
    }

    /// <summary>
    /// What a chest holds, as numberRate cards (the count its window shows before it opens): first
    /// equipCount pieces of equipment of equipOut, taken in turn (a piece owned gains a point of
    /// exp, a new one comes at exp 0, and the client hears of it before the cards), then parts of
    /// its elements in turn, and last its coins (coinOut), each a card.
    /// </summary>
    static Proto_MSG_MAKE_GIVES giveBox(ClientLink link, BoxConfig config)
    {
        PlayerFile p = link.player;
        List<Proto_MSG_MAKE_GIVES_count> gives = new List<Proto_MSG_MAKE_GIVES_count>();
        int cards = config.coinOut > 0 ? config.numberRate - 1 : config.numberRate;
        for (int i = 0; i < cards; i++)
        {
            if (i < config.equipCount)
            {
                int id = config.equipOut[i % config.equipOut.Length];
                PlayerFile.Equip equip = p.equips.Find(e => e.equipId == id);
                if (equip == null)
                {
                    equip = new PlayerFile.Equip();
                    equip.equipId = id;
                    equip.lv = 1;
                    p.equips.Add(equip);
                }
                else
                {
                    equip.exp++;
                }
                sendEquip(link, equip);
                gives.Add(new Proto_MSG_MAKE_GIVES_count(kindEquip, id, 1));
                continue;
            }
            int element = config.elements[(i - config.equipCount) % config.elements.Length];
            addItem(p, element, 1);
            gives.Add(new Proto_MSG_MAKE_GIVES_count(kindItem, element, 1));
        }
        if (config.coinOut > 0 && config.numberRate > 0)
        {
            p.coin += (uint)config.coinOut;
            gives.Add(new Proto_MSG_MAKE_GIVES_count(kindCoin, 0, config.coinOut));
        }
        return new Proto_MSG_MAKE_GIVES(givesReasonBox, gives.ToArray());
    }

    /// <summary>
    /// 555: a research chest whose research is over opens and leaves its slot.
    /// </summary>
    static void openBox(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MAKE_OPEN_BOX req = msg as Proto_MSG_MAKE_OPEN_BOX;
        PlayerFile p = link.player;
        PlayerFile.ResearchBox box = p.box.research.Find(b => b.index == req.index);
        if (box == null || !box.researching || box.finishTime > now() || boxConfig(box.id) == null)
        {
            getResearchInfo(link, null);
            return;
        }
        p.box.research.Remove(box);
        link.send(giveBox(link, boxConfig(box.id)));
        sendMoney(link, kindCoin);
    }

    /// <summary>
    /// 560: one chest researches at a time, for its openTime seconds.
    /// </summary>
    static void beginResearch(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MAKE_BEGIN_RESEARCH req = msg as Proto_MSG_MAKE_BEGIN_RESEARCH;
        PlayerFile p = link.player;
        PlayerFile.ResearchBox box = p.box.research.Find(b => b.index == req.index);
        BoxConfig config = box == null ? null : boxConfig(box.id);
        if (config != null && !box.researching && !p.box.research.Exists(b => b.researching && b.finishTime > now()))
        {
            box.researching = true;
            box.finishTime = now() + (uint)config.openTime;
        }
        getResearchInfo(link, null);
    }

    /// <summary>
    /// 563: one of the time chests waiting, if any.
    /// </summary>
    static void openTimeBox(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        if (p.box.timeBoxCount > 0)
        {
            p.box.timeBoxCount--;
            link.send(giveBox(link, boxConfig(BoxSystemManager.TIME_BOX_CONFIG_ID)));
            sendMoney(link, kindCoin);
        }
        getTimeBoxInfo(link, null);
    }

    /// <summary>
    /// 567: one of the star chests left (starBoxCount), once the stars needed are reached; they are
    /// spent.
    /// </summary>
    static void openStarBox(ClientLink link, ProtoDataClass msg)
    {
        PlayerFile p = link.player;
        if (p.box.starBoxCount > 0 && p.box.star >= p.box.needStar)
        {
            p.box.starBoxCount--;
            p.box.star -= p.box.needStar;
            link.send(giveBox(link, boxConfig(BoxSystemManager.STAR_BOX_CONFIG_ID)));
            sendMoney(link, kindCoin);
        }
        getStarBoxInfo(link, null);
    }

    /// <summary>
    /// 557: a skin for ever from the parts of its compoundCost ([kind, part, count] rows); without
    /// all the parts, or with the skin already owned for ever, MAKE_MAKE_ERROR.
    /// </summary>
    static void makeSkin(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_MAKE_MAKE_SKIN req = msg as Proto_MSG_MAKE_MAKE_SKIN;
        PlayerFile p = link.player;
        SkinConfig config = skinConfig(req.skin_id);
        PlayerFile.Skin owned = p.skins.Find(s => s.id == req.skin_id);
        bool can = config != null && !(owned != null && owned.endTime == 0);
        if (can)
        {
            foreach (int[] cost in config.compoundCost)
            {
                PlayerFile.BoxItem item = p.box.items.Find(i => i.id == cost[1]);
                can = can && item != null && item.num >= cost[2];
            }
        }
        if (!can)
        {
            link.send(new Proto_MSG_MAKE_MAKE_ERROR());
            return;
        }
        foreach (int[] cost in config.compoundCost)
        {
            p.box.items.Find(i => i.id == cost[1]).num -= cost[2];
        }
        p.box.items.RemoveAll(i => i.num <= 0);
        addSkin(p, config.id, 0);
        link.send(new Proto_MSG_MAKE_GIVES(givesReasonSkin, new Proto_MSG_MAKE_GIVES_count[] {
            new Proto_MSG_MAKE_GIVES_count(kindSkin, config.id, 1) }));
    }
}
