/*
 * Holds the player's team view state: the team list being browsed, the current and previous team
 * info, and invite data. A team_id of 0 marks no team, and getNullTeamInfo builds such an all-zero
 * record. setCurInfo keeps one step of history by moving the current info into lastTeamInfo.
 */
using UnityEngine;
using AutoProtoClass;

public class PlayerTeamDataMan
{
    public const int TeamPlayerMaxNum = 5;

    //我在查看的队伍列表信息
    public Proto_MSG_TEAM_LIST curTeamList = new Proto_MSG_TEAM_LIST(new Proto_MSG_TEAM_LIST_count[] { });
    public PlayerTeamDataInfo myTeamInfo = new PlayerTeamDataInfo();
    public Proto_MSG_TEAM_CAN_INVITE canInviteInfo;

    public bool shouldShowTeamList;
    public bool shouldShowTeamInfo = true;

    public bool isRoomLeader()
    {
        // True only when the player is in a team and the captain_id matches this player.
        return myTeamInfo.curTeamInfo.team_id != 0 && GameData.itn.isMeUid((int)myTeamInfo.curTeamInfo.captain_id);
    }

    public bool inRoom()
    {
        return (myTeamInfo.curTeamInfo.team_id != 0);
    }
}

public class PlayerTeamDataInfo
{
    public Proto_MSG_TEAM_INFO curTeamInfo;
    public Proto_MSG_TEAM_INFO lastTeamInfo;

    public PlayerTeamDataInfo()
    {
        curTeamInfo = getNullTeamInfo();
        lastTeamInfo = getNullTeamInfo();
    }

    public void setCurInfo(Proto_MSG_TEAM_INFO mInfo)
    {
        // The previous current info is kept, so lastTeamInfo allows comparing the team before and
        // after a change.
        lastTeamInfo = curTeamInfo;
        curTeamInfo = mInfo;
    }

    public void setCurNone()
    {
        setCurInfo(getNullTeamInfo());
    }

    public static Proto_MSG_TEAM_INFO getNullTeamInfo()
    {
        return new Proto_MSG_TEAM_INFO(0, 0, 0, new Proto_MSG_TEAM_INFO_count[0], 0);
    }
}
