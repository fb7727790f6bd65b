/// <summary>
/// SkinConfig.type values; ConfigData keeps one dictionary per type, so each is below 10.
/// </summary>
public enum SkinTypeConfig
{
    Tail = 2,
    TankBody = 3,
}
