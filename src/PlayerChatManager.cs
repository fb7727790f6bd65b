public class PlayerChatManager
{
    /// <summary>
    /// Keys of the battle chat lists in PlayerChatMan (the chat view reads 4 and 5 in a battle).
    /// </summary>
    public enum PlayerChatType
    {
        CampConcern = 4,
        Team = 5,
    }
}
