/// <summary>
/// Cube entry whose position starts as three zeros and whose size defaults to 10 by 10.
/// </summary>
public class MapEditorCubeConfig
{
	public int				cubeid;
	public float[]			pos = new float[3];
	public float			width	= 10;
	public float			height	= 10;
}
