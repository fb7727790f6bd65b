/// <summary>
/// MVC event names; WarTeamProtoHandler dispatches the same strings.
/// </summary>
public class EventDefine
{
    /// <summary>
    /// Each value is its constant's name in lower case; listeners and dispatchers are matched by
    /// these exact strings, so a change to a value must reach both sides.
    /// </summary>
    public const string CHAT_OPEN = "chat_open";
    public const string REFRESH_VIEW_AFTER_GET_WARTEAM_MEMBER = "refresh_view_after_get_warteam_member";
    public const string REFRESH_VIEW_AFTER_KICK_PLAYER_SUCCESS = "refresh_view_after_kick_player_success";
    public const string REFRESH_VIEW_AFTER_CHANGE_LEADER = "refresh_view_after_change_leader";
    public const string REFRESH_VIEW_AFTER_APPOINT_JOB = "refresh_view_after_appoint_job";
    public const string REFRESH_VIEW_AFTER_APPOINT_NOTICE = "refresh_view_after_appoint_notice";
}
