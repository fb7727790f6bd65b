/*
 * Routes crafting and box-system server replies to BoxSystemManager and the UI. Item info,
 * research info, star boxes and time boxes each set manager state and then raise an update event.
 * Item info also requests research info, so the two arrive as a chain. Opening a box defers the
 * full reply until play returns to the main scene, asks the server for fresh item info, and
 * records each received item as chat data.
 */
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;
public class MakeSystemProtoHandler
{
    public MakeSystemProtoHandler()
    {
    }

    private static NetManager.HandlProtoDelegate2 itemsInfoHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.makeItemsInfo);
    private static NetManager.HandlProtoDelegate2 researchInfoHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.makeResearchInfo);
    private static NetManager.HandlProtoDelegate2 starBoxInfoHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.makeStarBoxInfo);
    private static NetManager.HandlProtoDelegate2 timeBoxInfoHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.makeTimeBoxInfo);
    private static NetManager.HandlProtoDelegate2 openBoxHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.openBoxRet);
    private static NetManager.HandlProtoDelegate2 makeErrHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.makeErr);
    private static NetManager.HandlProtoDelegate2 addSkinHandler = new NetManager.HandlProtoDelegate2(MakeSystemProtoHandler.addSkin);

    public static void regist()
    {
        NetManager.instance.registProtoCallback(552u, MakeSystemProtoHandler.itemsInfoHandler);
        NetManager.instance.registProtoCallback(554u, MakeSystemProtoHandler.researchInfoHandler);
        NetManager.instance.registProtoCallback(566u, MakeSystemProtoHandler.starBoxInfoHandler);
        NetManager.instance.registProtoCallback(562u, MakeSystemProtoHandler.timeBoxInfoHandler);
        NetManager.instance.registProtoCallback(556u, MakeSystemProtoHandler.openBoxHandler);
        NetManager.instance.registProtoCallback(558u, MakeSystemProtoHandler.makeErrHandler);
        NetManager.instance.registProtoCallback(559u, MakeSystemProtoHandler.addSkinHandler);
    }

    private static void addSkin(ProtoDataClass protoData)
    {
        
    }

    private static void makeErr(ProtoDataClass protoData)
    {
        ToolTipManager.instance.showNormalMes("合成失败，稍后重试");
    }

    private static void openBoxRet(ProtoDataClass protoData)
    {
        // Queues the whole reply to run when play returns to the main scene; the item refresh and
        // chat entries below still happen at once.
        CommandAfterFightToMain.instance.addCommand(new CommandBase("proto_cmd_at_main", protoData, null));
        List<PlayerChatData> chatList = new List<PlayerChatData>();
        Proto_MSG_MAKE_GIVES gives = protoData as Proto_MSG_MAKE_GIVES;
        // Requests fresh item info with an empty request message after every box opening.
        NetManager.instance.sendProto(551, new Proto_MSG_MAKE_GET_ITEMS_INFO(), true);
        for (int i = 0; i < gives.count.Length; i++)
        {
            // Every entry shares the message's reason, while type, id and num are read per entry.
            PlayerChatData item = new PlayerChatData(gives.reason, gives.count[i].type, gives.count[i].id, gives.count[i].num);
            chatList.Add(item);
        }
        // An empty gives list adds nothing to the chat manager.
        if (chatList.Count > 0)
        {
            GameData.itn.mp.playChatMan.addPlayerChatData(chatList);
        }
    }

    private static void makeResearchInfo(ProtoDataClass protoData)
    {
        Proto_MSG_MAKE_RESEARCH_INFO researchInfo = protoData as Proto_MSG_MAKE_RESEARCH_INFO;
        // Manager state is set before the event, so listeners read the new box list.
        BoxSystemManager.instance.initBoxData(researchInfo);
        MvcEventDispatcher.instance.dispatch(new EventBase("makesystem_udpate_normal_box_list"));
    }

    private static void makeTimeBoxInfo(ProtoDataClass protoData)
    {
        Proto_MSG_MAKE_TIME_BOX_INFO timeBoxInfo = protoData as Proto_MSG_MAKE_TIME_BOX_INFO;
        BoxSystemManager.instance.initTimeBoxData(timeBoxInfo);
        MvcEventDispatcher.instance.dispatch(new EventBase("makesystem_update_timebox"));
    }

    private static void makeStarBoxInfo(ProtoDataClass protoData)
    {
        Proto_MSG_MAKE_STARBOX_INFO starBoxInfo = protoData as Proto_MSG_MAKE_STARBOX_INFO;
        BoxSystemManager.instance.initStarBoxData(starBoxInfo);
        MvcEventDispatcher.instance.dispatch(new EventBase("makesystem_update_starbox"));
    }

    private static void makeItemsInfo(ProtoDataClass protoData)
    {
        Proto_MSG_MAKE_ITEMS_INFO itemsInfo = protoData as Proto_MSG_MAKE_ITEMS_INFO;
        BoxSystemManager.instance.initElementData(itemsInfo);
        // Chains the next request: element data is stored first, then research info is requested.
        BoxSystemManager.instance.sendGetResearchInfoProto();
    }
}
