/// <summary>
/// Tag name strings kept as constants so every use shares one spelling.
/// </summary>
public class TagConstants
{

    public const string PLAYER = "Player";
    public const string ENEMY = "enemy";
    public const string TERRAIN = "terrain";
    
}
