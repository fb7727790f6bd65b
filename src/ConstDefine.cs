/// <summary>
/// Holds constant groups; ITEM_ARMOUR_TYPE gives WEAPON the value 0 and BACK 1.
/// </summary>
public class ConstDefine
{
    public enum ITEM_ARMOUR_TYPE
    {
        WEAPON = 0,
        BACK = 1,
    }
}
