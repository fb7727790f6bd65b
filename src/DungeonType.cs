/// <summary>
/// Battle types; the values are the server's battle_type (1 is the free mode, see VisitorItem).
/// </summary>
public enum DungeonType
{
    NONE = 0,
    BATTLE_FREE = 1,
    TEAM_5V5 = 2,
    NEW_PLAYER_MODE = 3,
    MULITE_PC = 4,
}
