/// <summary>
/// SkinConfig.type of a skin that sets the tank model (the same type PlayerSNSInfo.calSelfData reads).
/// </summary>
public enum TankSkinType
{
    main = 3,
}
