/// <summary>
/// A war team member's state as the server sends it.
/// </summary>
public enum WarTeamIdenState
{
    TEAMLEADER = 1,
    VICETEAMLEADER = 2,
    FORMALMEMBER = 3,
    ALTERNATEMEMBER = 4,
}
