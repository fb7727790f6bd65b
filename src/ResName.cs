/// <summary>
/// Resource names of config tables.
/// </summary>
public class ResName
{
    /// <summary>
    /// Each value is the table name plus a _bin suffix; tankUnlockConfig alone starts its constant
    /// name, but not its value, in lower case.
    /// </summary>
    public const string KillShowConfig = "KillShowConfig_bin";
    public const string TankEquipConfig = "TankEquipConfig_bin";
    public const string TankEquipAttributeConfig = "TankEquipAttributeConfig_bin";
    public const string TankEquipConstConfig = "TankEquipConstConfig_bin";
    public const string tankUnlockConfig = "TankUnlockConfig_bin";
}
