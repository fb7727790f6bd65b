/// <summary>
/// Reward kinds; Skin and BoxElement share the Goods flags of GoodsFactory (2 skin, 9 box element).
/// </summary>
public enum RewardTypeNew
{
    Skin = 2,
    Equipment = 3,
    Title = 4,
    Partner = 5,
    AirwingItem = 6,
    BoxElement = 9,
}
