/// <summary>
/// Ids of the war team member messages, as in ProtoDataUtil's table.
/// </summary>
public enum Message
{
    MSG_MARINES_KICK_PLAYER = 412,
    MSG_MARINES_CHANGE_LEADER = 421,
    MSG_MARINES_REQUEST_SEND_MEMBER = 433,
    MSG_MARINES_APPOINT_ASSISTANT = 452,
}
