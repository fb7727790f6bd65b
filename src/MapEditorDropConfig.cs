/// <summary>
/// Drop entry: an id and a position that defaults to three zeros.
/// </summary>
public class MapEditorDropConfig
{
	public int				dropid;
	public float[]			pos = new float[3];
}
