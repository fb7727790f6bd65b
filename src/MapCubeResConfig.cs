/// <summary>
/// Pairs a position array, which starts out null, with a resource name.
/// </summary>
public class MapCubeResConfig
{
	public float[]			pos;
	public string			resName;
}
