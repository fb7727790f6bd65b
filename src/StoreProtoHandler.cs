/*
 * Turns server skin messages into bag, store and role state, then refreshes the UI that shows
 * them. regist binds four message ids to the handlers. A full skin list replaces the skins in the
 * bag and recomputes the equipped tank skin, while a single-skin update changes one bag entry.
 * Failure messages only show a tooltip. Both data handlers finish by dispatching events and
 * refreshing the bag window if it is open.
 */
using System;
using UnityEngine;
using AutoProtoClass;

public class StoreProtoHandler
{
    /// <summary>
    /// Static fields keep the delegate instances handed to NetManager referenced for as long as the
    /// class is loaded.
    /// </summary>
    private static NetManager.HandlProtoDelegate2 _skinList;
    private static NetManager.HandlProtoDelegate2 _buyError;
    private static NetManager.HandlProtoDelegate2 _useError;
    private static NetManager.HandlProtoDelegate2 _updateSkin;

    public StoreProtoHandler()
    {
    }

    public static void regist()
    {
        _skinList = skinList;
        _buyError = buyError;
        _useError = useError;
        _updateSkin = updateSkin;

        NetManager.instance.registProtoCallback((uint)502, _skinList);
        NetManager.instance.registProtoCallback((uint)204, _buyError);
        NetManager.instance.registProtoCallback((uint)505, _useError);
        NetManager.instance.registProtoCallback((uint)504, _updateSkin);
    }

    private static void updateSkin(ProtoDataClass protoData)
    {
        Proto_MSG_SKIN_UPDATE_SKIN obj = (protoData as Proto_MSG_SKIN_UPDATE_SKIN);
        // Remaining time is the skin's end time minus the server clock, truncated toward zero: an
        // end 3.5 hours ahead gives residueHour 3. Unlike skinList, an end_time of 0 is not turned
        // into -1 here; only isForever marks it.
        TimeSpan timeSpane = DateUtil.ConvertIntDateTime(obj.end_time) - GameData.itn.serverTime;
        double hours = timeSpane.TotalHours;
        int residueHour = (int)hours;

        Goods good = GoodsFactory.createGood(2, (int)obj.skin_id, 1);
        good.curState = (int)obj.use;
        good.isForever = obj.end_time == 0;
        good.residueTime = residueHour;
        BagManager.instance.updateBagData(good);
        MvcEventDispatcher.instance.dispatch(new EventBase("factory_update_skin_list"));

        WindowBase wb = UIManager.instance.getWiondowBase("pre_ui_bag_ui");
        if (wb != null && wb.isOpen) {
            wb.updateByModle(1);
        }
    }

    private static void useError(ProtoDataClass protoData)
    {
        ToolTipManager.instance.showNormalMes("使用失败！");
    }

    private static void buyError(ProtoDataClass protoData)
    {
        ToolTipManager.instance.showNormalMes("购买失败！");
    }

    private static void skinList(ProtoDataClass protoData)
    {
        Proto_MSG_SKIN_LIST obj = protoData as Proto_MSG_SKIN_LIST;
        Proto_MSG_SKIN_LIST_count[] items = obj.count;
        // Clearing first makes the list a full replacement, so skins missing from the message are
        // not carried over.
        BagManager.instance.clear(RewardTypeNew.Skin);

        //根据皮肤设置使用的皮肤
        GameData.itn.mp.role.curTankSkin = 6;
        // Before the loop the equipped tank skin is reset to 6. A used skin of config type 3
        // overrides it, and if several qualify, the last one in the list wins.
        for (int i = 0; i < items.Length; i++)
        {
            TimeSpan timeSpane = DateUtil.ConvertIntDateTime(items[i].end_time) - GameData.itn.serverTime;
            double hours = timeSpane.TotalHours;
            // Permanent skins (end_time 0) get -1 hours. Expired ones are skipped entirely, so
            // they reach neither the store manager nor the bag and cannot set the equipped skin. A
            // skin ending 30 minutes ahead has 0.5 hours, is kept, and gets residueHour 0.
            if (items[i].end_time == 0)
                hours = -1;
            else if (hours < 0)
                continue;

            if (items[i].use == 1)
            {
                SkinConfig scs = GameData.itn.cfg.getSkinConfigByid((int)items[i].id);
                if (scs.type == 3)
                    GameData.itn.mp.role.curTankSkin = scs.tankId;
            }
            int residueHour = (int)hours;

            GameData.itn.mp.storeManager.updateGoods(items[i].id, items[i].use, residueHour);

            // 添加到背包
            Goods good = GoodsFactory.createGood(2, (int)items[i].id, 1);
            good.curState = (int)items[i].use;
            good.isForever = items[i].end_time == 0;
            good.residueTime = residueHour;
            BagManager.instance.addBagData(good);
        }
        MvcEventDispatcher.instance.dispatch(new EventBase("factory_update_skin_list"));

        // 刷新UI
        WindowBase wb = UIManager.instance.getWiondowBase("pre_ui_bag_ui");
        if (wb != null && wb.isOpen) {
            wb.updateByModle(1);
        }

        // The store is told to refresh only when its window is open; the role info event is sent
        // either way.
        WindowBase wbStore = UIManager.instance.getWiondowBase("pre_ui_store_ui");
        if (wbStore != null && wbStore.isOpen) {
            MvcEventDispatcher.instance.dispatch(new EventBase("store_update"));
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("update_mianui_role_info"));
    }
}
