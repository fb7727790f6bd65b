/// <summary>
/// Game info settings read from StreamingAssets at start: the server list and notice addresses,
/// and the start options (for example "-debugui").
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class GameInfo
{
	public string svrUrl;
	public string noticeUrl;
	public string[] option;
}
