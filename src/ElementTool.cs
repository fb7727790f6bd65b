/// <summary>
/// Defines element type ids 1 to 6 and scales damage by per-mille attack and defense bonuses looked
/// up for those types.
/// </summary>
public class ElementTool
{
	public const int TypeNormal = 1;

	public const int TypeElectron = 2;

	public const int TypeFir = 3;

	public const int TypeIce = 4;

	public const int TypePoison = 5;

    public const int TypeMagnet = 6;

	public const int DefaultType = 1;

    public const int MaxTypeLen = 6;

    public static int[] zeroEmtArr
	{
		get
		{
			// Returns a fresh zero array each time, so callers may modify it freely.
			return new int[6];
		}
	}

	public static int calHurt(int hurt, int elementTypeShooter, int defTypeOther, int[] elementTypeShooterAttArr, int[] elementTypeDefendOtherArr, int addHurtPercent)
	{
		// The attack array is indexed by defTypeOther minus one, and the defend array uses
		// elementTypeShooter minus one.
		int attackBonus = ((defTypeOther <= 0 || elementTypeShooterAttArr == null || elementTypeShooterAttArr.Length <= 0) ? 0 : elementTypeShooterAttArr[defTypeOther - 1]);
		// A type of zero or below, or a null or empty array, contributes no bonus.
		int defendBonus = ((elementTypeShooter <= 0 || elementTypeDefendOtherArr == null || elementTypeDefendOtherArr.Length <= 0) ? 0 : elementTypeDefendOtherArr[elementTypeShooter - 1]);
		if (attackBonus - defendBonus + addHurtPercent == 0)
		{
			return hurt;
		}
		// Values are per-mille and integer division truncates. For example, hurt 500 with attack
		// 200, defend 50 and add 0 gives 500*1150/1000 = 575.
		int result = hurt * (1000 + attackBonus - defendBonus + addHurtPercent) / 1000;
		return result;
	}
}
