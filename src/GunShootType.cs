/// <summary>
/// Gun firing modes: Auto is 0 and Manual is 1.
/// </summary>
public enum GunShootType
{
    Auto = 0,
    Manual = 1,
}
