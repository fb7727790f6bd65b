/// <summary>
/// Drama dungeon modes; only NONE, valued 0, is declared.
/// </summary>
public enum DramaDungeonMode
{
    NONE = 0,
}
