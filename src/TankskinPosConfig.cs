/// <summary>
/// Skin binding whose ids default to 1, holding TankskinPosPaoConfig entries that each have
/// three-element pos and euler arrays.
/// </summary>
public class TankskinPosConfig
{
	public int					bindid = 1;
	public int 					skinid = 1;
	public TankskinPosPaoConfig[]	paos = new TankskinPosPaoConfig[0];
}

public class TankskinPosPaoConfig
{
	public int			x;
	public int			y;
	public int			e;
	public float[]		pos = new float[3];
	public float[]		euler = new float[3];
}
