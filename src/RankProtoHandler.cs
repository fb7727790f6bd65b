/*
 * Handles two leaderboard messages. rankInfo rebuilds the shared GameData.itn.mp.rankData list
 * from a dynamic object and announces it, and warTeamRankInfo passes its typed payload straight on
 * as an event.
 */
using System;
using AutoProtoClass;


public class RankProtoHandler
{
    public RankProtoHandler()
	{
	}
    public static void regist()
    {
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_RANK_INFORM, rankInfo);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_RANK_MARINES_INFO, warTeamRankInfo);
    }
    //排行榜信息
    public static void rankInfo(DynamicObj obj)
    {
        // The list is emptied first so that it holds only the board just received.
        GameData.itn.mp.rankData.rankData.Clear();
        int type = Convert.ToInt32(obj["type"]);
        GameData.itn.mp.rankData.type = type;
        
        // The entries arrive under the "count" key as an array of dynamic objects.
        DynamicObj[] list = obj["count"] as DynamicObj[];
        RankConfig rankInfo = null;
        for (int i = 0; i < list.Length; i++)
        {
            rankInfo = new RankConfig();
            rankInfo.Uid = Convert.ToInt32(list[i]["uid"]);
            rankInfo.Roleid = Convert.ToInt32(list[i]["roleid"]);
            rankInfo.rValue = Convert.ToInt32(list[i]["value"]);
            rankInfo.Rank = Convert.ToInt32(list[i]["rank"]);
            rankInfo.Face = Convert.ToString(list[i]["face"]);
            // GameName keeps the raw name, while Name holds the calUserName form used for display.
            rankInfo.GameName = (list[i]["name"].ToString());
            string name = UIUtil.calUserName(list[i]["name"].ToString());
            rankInfo.Name = name;
            rankInfo.Lv = Convert.ToInt32(list[i]["lv"]);
            rankInfo.Power = Convert.ToInt32(list[i]["power"]);
            rankInfo.desc = list[i]["desc"].ToString();
            rankInfo.sex = Convert.ToInt32(list[i]["sex"]);
            // The dan star count is stored as a rank id through the technical rank config.
            rankInfo.technicalRankID = GameData.itn.cfg.getTechnicalRankConfigByStar(Convert.ToInt32(list[i]["dan"])).id;
            rankInfo.pictureID = Convert.ToInt32(list[i]["picture_id"]);
            GameData.itn.mp.rankData.rankData.Add(rankInfo);
        }

        // The event has no payload, so listeners read the rebuilt rankData.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("rank_info"));
    }


    public static void warTeamRankInfo(ProtoDataClass obj)
    {
        // If the cast fails, the event still fires, carrying null.
        Proto_MSG_RANK_MARINES_INFO proto = obj as Proto_MSG_RANK_MARINES_INFO;
        EventSimpleParam eventParam  = new EventSimpleParam("warTeam_rank_info", proto);
        MvcEventDispatcher.instance.dispatch(eventParam);
    }
}
