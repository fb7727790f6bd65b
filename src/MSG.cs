/// <summary>
/// Ids of the messages kept for the main screen, as in ProtoDataUtil's table.
/// </summary>
public enum MSG
{
    MSG_MAKE_GIVES = 556,
}
