/// <summary>
/// Negative integer identifiers for four war-system panel views.
/// </summary>
public class EWarSystemView 
{
    public const int InviteViewPanel = -7;
    public const int WarTeamDetailPanel = -8;
    public const int DetailMainPanel = -9;
    public const int DetailMainApplyPanel = -1;
}
