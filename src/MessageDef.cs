/// <summary>
/// Ids of the spectator and battle messages, as in ProtoDataUtil's table. MSG_LEAVE_DUNGEON has no
/// entry there: it has an id of its own, and its value (the player id) goes out as a u32.
/// </summary>
public enum MessageDef
{
    MSG_PLAYER_LIKE = 160,
    MSG_LEAVE_DUNGEON = 1717,
    MSG_PVP_WATCH_JOIN_BATTLE = 1818,
    MSG_PVP_WATCH_EXIT = 1820,
    MSG_PVP_WATCH_SEND_MSG = 1822,
}
