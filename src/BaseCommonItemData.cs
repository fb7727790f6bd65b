public class BaseCommonItemData
{
    /// <summary>
    /// Kind of a gain entry; DIAMOND, ITEM, EQUIP and COIN share the Goods flags of GoodsFactory.
    /// </summary>
    public enum TYPE
    {
        DIAMOND = 1,
        TITLE = 3,
        ITEM = 9,
        EQUIP = 10,
        COIN = 11,
        EXP_HERO = 12,
        SKILL = 13,
        MATRIX_EXP = 14,
        HEART = 15,
        PET_EXP = 16,
        PET = 17,
        GEMSTONE_FRAG = 18,
        PET_FRAG = 19,
        HERO_SOUL = 20,
        HERO_ABILITY = 21,
        FRIENDSHIP = 22,
    }
}
