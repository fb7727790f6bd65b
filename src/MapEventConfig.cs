/// <summary>
/// Links a position to a jagged array of events; both fields start out null.
/// </summary>
public class MapEventConfig
{
	public float[]			pos;
	public int[][]			eventArr;
}
