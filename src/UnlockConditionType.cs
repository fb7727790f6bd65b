/// <summary>
/// First value of each TankUnlockConfig.unlockCondition row.
/// </summary>
public enum UnlockConditionType
{
    PLAYER_LEVEL = 1,
    TANK_RANK = 2,
    DIAMOND_COST = 3,
}
