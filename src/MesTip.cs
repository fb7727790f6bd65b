public class MesTip
{
	public int type;

	public bool show;

	public string message;

	public int state;

	/// <summary>
	/// Leaves message null, with type and state zero and show false.
	/// </summary>
	public MesTip()
	{
		this.type = 0;
		this.show = false;
		this.state = 0;
	}
}
