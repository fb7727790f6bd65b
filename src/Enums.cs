/// <summary>
/// Ids of the tutorial messages.
/// </summary>
public class Enums
{
    /// <summary>
    /// _MSG_GUIDE_DONE is MSG_SYS_SET_GUID_STEP (7), sent with the finished guide id, as
    /// GuidControl.checkIsFirstDie sends 7; the server answers 8 or 13. Of the rest only
    /// _MSG_BATTLE_FINISH_GUIDE_STEP is in ProtoDataUtil's table; the others have ids of their own
    /// that no other message uses, only compared with the ids passing the tutorial's taps.
    /// </summary>
    public enum MSGID
    {
        _MSG_GUIDE_DONE = 7,
        _MSG_ATTACK = 1734,
        _MSG_BATTLE_GET_TRUST_TRANSFER = 1735,
        _MSG_BATTLE_REP_CANGET_WEAPON = 1736,
        _MSG_CACTUS_WEAPON = 1737,
        _MSG_BATTLE_ROLE_COMMON_ATTACK = 1738,
        _MSG_BATTLE_FINISH_GUIDE_STEP = 1797,
    }
}
