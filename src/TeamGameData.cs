/*
 * Keeps invite paging and room leader values for team play, and sends team requests through
 * NetManager, each under a fixed message id with its proto body. None of these methods waits for
 * or reads a reply; any response arrives through other handlers.
 */
using AutoProtoClass;
//3v3
public class TeamGameData
{
    private int _roomLeader;
    /// <summary>
    /// Paging starts at page 1 of 1.
    /// </summary>
    private int _curInvitePage = 1;
    private int _invitePageCount = 1;
    
    public int roomLeader
    {
        get { return _roomLeader; }
        set { _roomLeader = value; }
    }

    public int curInvitePage
    {
        get { return _curInvitePage; }
        set { _curInvitePage = value; }
    }

    public int invitePageCount
    {
        get { return _invitePageCount; }
        set { _invitePageCount = value; }
    }


    //邀请
    public void sendInvite(int targetID)
    {
        // The target id is cast to uint, so a negative id wraps to a large unsigned value.
        Proto_MSG_TEAM_INVITE msg = new Proto_MSG_TEAM_INVITE((uint)targetID);
        NetManager.instance.sendProto(807, msg);
    }

    public void refuseInvite(int targetID)
    {

    }

    public void agreeInvite(int targetID)
    {
        Proto_MSG_TEAM_INVITE msg = new Proto_MSG_TEAM_INVITE((uint)targetID);
        // Uses the same body type as sendInvite; only the message id differs.
        NetManager.instance.sendProto(809, msg);
    }

    //退出
    public void leaveTeam()
    {
        Proto_MSG_TEAM_EXIT msg = new Proto_MSG_TEAM_EXIT();
        NetManager.instance.sendProto(815, msg);
    }

    //匹配中取消
    public void cancleMatching()
    {
        Proto_MSG_TEAM_CANCEL_MATCH msg = new Proto_MSG_TEAM_CANCEL_MATCH();
        NetManager.instance.sendProto(821, msg);
    }

    //开始匹配
    public void startMatching()
    {
        // The tip appears only for the room leader, but the match request is sent either way.
        if (GameData.itn.mp.teamMan.isRoomLeader())
        {
            ToolTipManager.instance.showNormalMes("你开启了匹配！");
        }
        Proto_MSG_TEAM_MATCH msg = new Proto_MSG_TEAM_MATCH();
        NetManager.instance.sendProto(819, msg);
    }

    //获得队伍列表
    public void inviteViewUI()
    {
        Proto_MSG_TEAM_GET_LIST msg = new Proto_MSG_TEAM_GET_LIST();
        NetManager.instance.sendProto(801, msg);
    }

    //获得可邀请列表
    public void pOpenInviteFriendUI(int proto, int page = 1, bool change = true)
    {
        string page1 = change ? "1" : "0";
        Proto_MSG_TEAM_GET_CAN_INVITE msg = new Proto_MSG_TEAM_GET_CAN_INVITE();
        // Sends an empty request body, so the server decides which players appear in the list.
        NetManager.instance.sendProto(805, msg);
    }

    public void clear()
    {
    }

}
