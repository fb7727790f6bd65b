/// <summary>
/// Switch for showing gained items, set like MessageBoxManager's mode (2 on the main map). The
/// gained items themselves are shown by ToolTipManager's gain tip.
/// </summary>
public class GainItemManager
{
	private static GainItemManager _instance;

	public static GainItemManager instance
	{
		get {
			if (_instance == null) {
				_instance = new GainItemManager();
			}
			return _instance;
		}
	}

	public int mode;

	/// <summary>
	/// Called once the UI root is ready, after the config tables. No caller in the game queues
	/// items here, so there is no view of its own to build.
	/// </summary>
	public void initUI()
	{
	}
}
